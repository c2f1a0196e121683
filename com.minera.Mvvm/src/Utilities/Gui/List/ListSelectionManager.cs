using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

using com.minera.Mvvm.Common;

namespace com.minera.Mvvm.Utilities.Gui.List
{
    /// <summary>
    /// Keeps each item's IsSelected flag in step with its membership in the selection list. T must
    /// implement the nested ISelectable.
    /// </summary>
    public class ListSelectionManager<T> : BaseViewModel where T : ListSelectionManager<T>.ISelectable
    {
        #region Public functions

        /// <summary>
        /// All items from which the selection is made.
        /// </summary>
        private ObservableCollection<T> _AllItems = null;

        /// <summary>
        /// List with all selection items.
        /// </summary>
        List<ISelectable> _SelectedItems = new List<ISelectable>();

        /// <summary>
        /// The collection is held by reference, so positions passed to ToggleSelection index into
        /// it as it stands at call time.
        /// </summary>
        public ListSelectionManager(ObservableCollection<T> allItems)
        {
            _AllItems = allItems;
        }

        /// <summary>
        /// Number of selected items.
        /// </summary>
        public int SelectedCount
        {
            get
            {
                return _SelectedItems.Count;
            }
        }

        /// <summary>
        /// Clear selection.
        /// </summary>
        public void Clear()
        {
            // Only items this manager selected are reset. An IsSelected flag set on an item from
            // outside stays as it is.
            foreach (ISelectable Selectable in _SelectedItems)
            {
                Selectable.IsSelected = false;
            }

            _SelectedItems.Clear();

            NotifyPropertyChanged(() => SelectedCount);
        }

        /// <summary>
        /// Clear list, and select single item.
        /// </summary>
        /// <param name="pos"></param>
        public void SetSingleSelection(int pos)
        {
            // Clearing first means the toggle below selects pos, unless its flag was set outside
            // this manager.
            Clear();
            ToggleSelection(pos);
        }

        /// <summary>
        /// Toggle selection of a item.
        /// </summary>
        /// <param name="pos"></param>
        /// <remarks>This is the method that should be called by the UI.</remarks>
        public void ToggleSelection(int pos)
        {
            // The item's own flag decides the direction, not membership in _SelectedItems. An
            // out-of-range pos throws here, before any state changes.
            if (_AllItems[pos].IsSelected)
            {
                _AllItems[pos].IsSelected = false;
                _SelectedItems.Remove(_AllItems[pos]);
            }
            else
            {
                _AllItems[pos].IsSelected = true;
                _SelectedItems.Add(_AllItems[pos]);
            }

            NotifyPropertyChanged(() => SelectedCount);
        }

        /// <summary>
        /// Interface that need to be implemented by any items that want to use the ListSelectionManager.
        /// </summary>
        public interface ISelectable
        {
            /// <summary>
            /// Get or set if this item is selected or not.
            /// </summary>
            bool IsSelected { get; set; }
        }
        #endregion
    }
}
