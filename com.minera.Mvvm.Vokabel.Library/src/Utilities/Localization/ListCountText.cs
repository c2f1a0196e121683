/*
 * Keeps a CountText's Count in step with a collection that raises change notifications and also
 * implements IList. On every CollectionChanged event, Count is set to the list's current size.
 */
using com.minera.Mvvm.Vokabel.Library.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;

namespace com.minera.Mvvm.Vokabel.Library.Utilities.Localization
{
    public class ListCountText : CountText
    {
        private readonly IList Collection;

        public ListCountText(int zeroid, int oneid, int multiid, INotifyCollectionChanged collection)
            : base(zeroid, oneid, multiid)
        {
            Collection = collection as IList;
            // If the collection is not an IList, this breaks into the debugger and returns without
            // subscribing, so Count stays 0.
            if (Collection == null)
            {
                Debugger.Break();
                return;
            }

            collection.CollectionChanged += collection_CollectionChanged;

            // Initial sync, so items already in the list are counted before any change event
            // arrives.
            UpdateCount();
        }

        void collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateCount();
        }

        protected void UpdateCount()
        {
            if (Collection != null)
            {
                Count = Collection.Count;
            }
        }
    }
}
