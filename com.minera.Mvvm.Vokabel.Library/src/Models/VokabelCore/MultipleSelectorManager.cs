/*
 * Tracks which of a fixed number of positions are selected, using a bool array plus a running
 * count so the count can be read without a scan. Setting and clearing a single position both go
 * through toggleSelection, which changes the count by exactly one, so the count stays equal to the
 * number of true entries. Out-of-range positions are ignored. Every single-position mutator
 * reports whether anything is still selected afterwards.
 */
namespace com.minera.Mvvm.Vokabel.Library.Models.VokabelCore
{
    public class MultipleSelectorManager
    {
        /// <summary>
        /// Number of true entries in mSelectionStatus; only toggleSelection and selectAll change
        /// it.
        /// </summary>
        protected int mSelectedCount;

        protected bool[] mSelectionStatus;

        /// <summary>
        /// The array size is fixed here: positions 0 to count-1 are valid and all of them start
        /// unselected. A negative count throws when the array is allocated.
        /// </summary>
        public MultipleSelectorManager(int count)
        {
            mSelectionStatus = new bool[count];

            mSelectedCount = 0;
        }

        public bool isSelected(int pos)
        {
            if (!isValidPos(pos))
            {
                return false;
            }

            return mSelectionStatus[pos];
        }

        /// <summary>
        /// Toggles only when the position is not yet selected, so calling it twice does not count
        /// the position twice. It returns whether any position is selected, even when pos is
        /// invalid.
        /// </summary>
        public bool setSelection(int pos)
        {
            if (isValidPos(pos))
            {
                if (!mSelectionStatus[pos])
                {
                    return toggleSelection(pos);
                }
            }

            return hasSelections();
        }

        /// <summary>
        /// Mirror of setSelection: toggles only a position that is currently selected.
        /// </summary>
        public bool clearSelection(int pos)
        {
            if (isValidPos(pos))
            {
                if (mSelectionStatus[pos])
                {
                    return toggleSelection(pos);
                }
            }

            return hasSelections();
        }

        /// <summary>
        /// Flips the entry and moves the count one step in the matching direction. An invalid pos
        /// leaves the state untouched but still reports hasSelections.
        /// </summary>
        public bool toggleSelection(int pos)
        {
            if (isValidPos(pos))
            {
                mSelectionStatus[pos] = !mSelectionStatus[pos];
                if (mSelectionStatus[pos])
                {
                    mSelectedCount++;
                }
                else
                {
                    mSelectedCount--;
                }
            }

            return hasSelections();
        }

        private bool hasSelections()
        {
            return mSelectedCount > 0;
        }

        public int getSelectedCount()
        {
            return mSelectedCount;
        }

        protected bool isValidPos(int pos)
        {
            if ((pos >= 0) && (pos < mSelectionStatus.Length))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares the count with the array length, so a zero-length manager counts as all
        /// selected.
        /// </summary>
        public bool isAllSelected()
        {
            return mSelectedCount == mSelectionStatus.Length;
        }

        /// <summary>
        /// Sets the count directly instead of incrementing it, because some entries may already be
        /// true.
        /// </summary>
        public void selectAll()
        {
            for (int i = 0; i < mSelectionStatus.Length; i++)
            {
                mSelectionStatus[i] = true;
            }

            mSelectedCount = mSelectionStatus.Length;
        }

        /// <summary>
        /// Scans forward and returns -1 when nothing is selected.
        /// </summary>
        public int getFirstSelectedPos()
        {
            for (int i = 0; i < mSelectionStatus.Length; i++)
            {
                if (mSelectionStatus[i])
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Scans backward from the end and returns -1 when nothing is selected.
        /// </summary>
        public int getLastSelectedPos()
        {
            for (int i = mSelectionStatus.Length - 1; i >= 0; i--)
            {
                if (mSelectionStatus[i])
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
