using com.minera.Mvvm.Interfaces;
using System;
using System.Collections;
using System.Windows.Controls;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Editor
{
    /// <summary>
    /// ISelectionManager over the selected items of a ListView, so the view model reads the
    /// selection the user made in the list.
    /// </summary>
    public class ListViewSelectionManager : ISelectionManager
    {
        /// <summary>
        /// Read live on every access. No copy of the selection is kept, so answers always match the
        /// list at call time.
        /// </summary>
        private readonly ListView _ListView;

        public ListViewSelectionManager(ListView listView)
        {
            _ListView = listView;
            // The ListView's event arguments are dropped; listeners get EventArgs.Empty and read
            // the selection back through this manager.
            _ListView.SelectionChanged += (sender, e) =>
            {
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        public event com.minera.Mvvm.Interfaces.SelectionChangedEventHandler SelectionChanged;

        public bool HasSelection
        {
            get { return _ListView.SelectedItems.Count > 0; }
        }

        public int SelectionCount
        {
            get { return _ListView.SelectedItems.Count; }
        }

        public Object this[int pos]
        {
            get { return _ListView.SelectedItems[pos]; }
        }

        public bool Contains(Object obj)
        {
            return _ListView.SelectedItems.Contains(obj);
        }

        public IEnumerator GetEnumerator()
        {
            return _ListView.SelectedItems.GetEnumerator();
        }
    }
}
