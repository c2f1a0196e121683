using System.Collections.ObjectModel;

namespace com.minera.Mvvm.Utilities.Collection
{
    /// <summary>
    /// An ObservableCollection that can be emptied with one change notification.
    /// </summary>
    public class PrestoObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Removes all items and raises one reset notification once they are gone.
        /// </summary>
        public void ClearItemsAndNotifyChangeOnlyWhenDone()
        {
            this.ClearItems();
        }
    }
}
