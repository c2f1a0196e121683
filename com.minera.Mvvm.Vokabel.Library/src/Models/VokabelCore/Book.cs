/*
 * Holds a two-language vocabulary list with its header data, and reads and writes it as a
 * line-based text file. Every editing method locks the instance, records one reversible entry on a
 * bounded undo stack, changes Words, then clears the saved flag so IsDirty turns true. Undo and
 * redo pop those entries, replay them in the other direction and return a word index the caller
 * can bring into view. Bulk edits store a copy of the whole previous list and swap it with the
 * live one on each undo or redo. Reading detects the format from the first line, fills the header
 * fields, then appends words with one of two line parsers; ReadHeaderAsync runs that parse through
 * the resolved file manager to build a summary.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Services.File;
using com.minera.Mvvm.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace com.minera.Mvvm.Vokabel.Library.Models.VokabelCore
{
    /// <summary>
    /// Extends BaseViewModel so the property setters go through SetPropertyValue and raise change
    /// notifications; the public arrays and lists below are plain fields and raise none when
    /// written directly.
    /// </summary>
    public class Book : BaseViewModel
    {
        /// <summary>
        /// Marks the book unsaved only when SetPropertyValue reports a real change, so assigning
        /// the same text leaves IsSaved alone.
        /// </summary>
        public string Author
        {
            get
            {
                return _Author;
            }
            set
            {
                if (SetPropertyValue(ref _Author, value))
                {
                    clearSavedFlag();
                }
            }
        }

        /// <summary>
        /// Same change-only rule as Author; setHeader and the file reader both write through this
        /// setter, so they also raise its notification.
        /// </summary>
        public string Comment
        {
            get
            {
                return _Comment;
            }
            set
            {
                if (SetPropertyValue(ref _Comment, value))
                {
                    clearSavedFlag();
                }
            }
        }

        /// <summary>
        /// Exposes slot 0 of the Language array as a bindable property, passing the array element
        /// by ref so SetPropertyValue updates it in place. On a real change it marks the book
        /// unsaved and then raises OnLanguageSettingChanged; writes that go straight to
        /// Language[0], as setHeader and the reader do, raise neither.
        /// </summary>
        public string Language0
        {
            get
            {
                return Language[0];
            }

            set
            {
                if (SetPropertyValue(ref Language[0], value))
                {
                    clearSavedFlag();
                    OnLanguageSettingChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Mirror of Language0 for slot 1 of the Language array, with the same notification and
        /// event order.
        /// </summary>
        public string Language1
        {
            get
            {
                return Language[1];
            }

            set
            {
                if (SetPropertyValue(ref Language[1], value))
                {
                    clearSavedFlag();
                    OnLanguageSettingChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raised after either language name changes through Language0 or Language1; the arguments
        /// carry no details, so listeners read the properties again.
        /// </summary>
        public event EventHandler OnLanguageSettingChanged;

        private string _Author = "";
        private string _Comment = "";

        /// <summary>
        /// Index 0 and 1 of these three arrays pair with word side 0 and 1; save writes Language,
        /// then UseQuestion and Question side by side, in that order.
        /// </summary>
        public string[] Language = new string[2];
        public string[] Question = new string[2];
        public bool[] UseQuestion = new bool[2];
        /// <summary>
        /// Live word list. Bulk edits and their undo or redo replace this reference with another
        /// list object, so callers must not hold on to it across edits.
        /// </summary>
        public List<Word> Words = new List<Word>();

        protected bool mIsSaved = true;
        /// <summary>
        /// The newest undo entry is last; undo moves an entry to the end of mRedoStack and redo
        /// moves it back, so the two lists together keep each recorded change until a new edit
        /// clears the redo list.
        /// </summary>
        public List<ChangeEvent> mUndoStack = new List<ChangeEvent>();
        public List<ChangeEvent> mRedoStack = new List<ChangeEvent>();

        /// <summary>
        /// Cap used by addToUndoStack: because it trims while Count + 1 &gt;= 25, the stack holds
        /// at most 24 entries after an add.
        /// </summary>
        public static readonly int MaxUndoSteps = 25;

        /// <summary>
        /// Returned by undo, redo and the move methods when there is no position to show, and
        /// stored as the visible index of a sort.
        /// </summary>
        public static readonly int UnknownUndoPos = -1;

        /// <summary>
        /// Replaces the default nulls in the string arrays with empty strings, so a new book has
        /// empty rather than null language and question texts.
        /// </summary>
        public Book()
        {
            Language[0] = Language[1] = "";
            Question[0] = Question[1] = "";
            UseQuestion[0] = UseQuestion[1] = false;
        }

        private bool _IsSaved = true;

        /// <summary>
        /// Raising the IsDirty notification here keeps bindings to both properties in step, since
        /// IsDirty has no field of its own.
        /// </summary>
        public bool IsSaved
        {
            get
            {
                return _IsSaved;
            }
            set
            {
                if (SetPropertyValue(ref _IsSaved, value))
                {
                    NotifyPropertyChanged(() => IsDirty);
                }
            }
        }

        /// <summary>
        /// Inverse view of IsSaved; setting it goes through the IsSaved setter so the notifications
        /// fire from one place.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return !_IsSaved;
            }
            set
            {
                IsSaved = !value;
            }
        }

        /// <summary>
        /// Called after each successful edit, undo and redo; it only ever sets the flag to false,
        /// and it is set back by ReadFile, by clone(true) or by a caller assigning IsSaved or
        /// IsDirty.
        /// </summary>
        private void clearSavedFlag()
        {
            IsSaved = false;
        }

        /// <summary>
        /// Every caller already holds the instance lock; locking again works because Monitor is
        /// re-entrant on the same thread. Any new edit empties the redo list, so undone steps can
        /// no longer be redone. Example: with 24 entries the loop sees 25 &gt;= 25 and drops the
        /// oldest, leaving 23, then the add brings it back to 24.
        /// </summary>
        private void addToUndoStack(ChangeEvent ev)
        {
            lock (this)
            {
                while ((mUndoStack.Count + 1) >= MaxUndoSteps)
                {
                    mUndoStack.RemoveAt(0);
                }

                mRedoStack.Clear();
                mUndoStack.Add(ev);
            }
        }

        /// <summary>
        /// canUndo and canRedo lock so they can be called from outside; popUndoEvent and
        /// popRedoEvent reuse them under the lock their caller already holds.
        /// </summary>
        public bool canUndo()
        {
            lock (this)
            {
                return mUndoStack.Count > 0;
            }
        }

        public bool canRedo()
        {
            lock (this)
            {
                return mRedoStack.Count > 0;
            }
        }

        /// <summary>
        /// Moves the newest undo entry to the top of the redo list before it is applied, so the
        /// same object is replayed in the other direction by the next redo. Returns null when there
        /// is nothing to undo.
        /// </summary>
        private ChangeEvent popUndoEvent()
        {
            if (canUndo())
            {
                int i = mUndoStack.Count - 1;
                ChangeEvent ev = mUndoStack[i];

                mUndoStack.RemoveAt(i);
                mRedoStack.Add(ev);

                return ev;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reverse of popUndoEvent: moves the newest redo entry back onto the undo list without
        /// going through addToUndoStack, so redoing neither trims the undo list nor clears the
        /// remaining redo entries.
        /// </summary>
        private ChangeEvent popRedoEvent()
        {
            if (canRedo())
            {
                int i = mRedoStack.Count - 1;
                ChangeEvent ev = mRedoStack[i];

                mRedoStack.RemoveAt(i);
                mUndoStack.Add(ev);

                return ev;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Applies the inverse of the popped entry and returns the index the view should scroll to,
        /// or UnknownUndoPos when the undo list was empty. Each subtype is tested with is; an entry
        /// of any other subtype is still moved to the redo list and yields UnknownUndoPos.
        /// </summary>
        public int undo()
        {
            lock (this)
            {
                ChangeEvent ev = popUndoEvent();

                if (ev == null)
                {
                    return UnknownUndoPos;
                }

                clearSavedFlag();

                if (ev is AddChangeEvent)
                {
                    AddChangeEvent ae = (AddChangeEvent)ev;
                    // An add is undone by removing at the stored position; this relies on every
                    // later edit having been undone first, so the word is still at that index.
                    Words.RemoveAt(ae.AddPosition);

                    return ae.AddPosition;
                }
                else if (ev is DeleteChangeEvent)
                {
                    DeleteChangeEvent de = (DeleteChangeEvent)ev;
                    // Reinserts the saved Word object itself, so a later redo removes that same
                    // entry at that position.
                    Words.Insert(de.DeletePosition, de.DeletedWord);

                    return de.DeletePosition;
                }
                else if (ev is MultipleChangeEvent)
                {
                    MultipleChangeEvent mc = (MultipleChangeEvent)ev;

                    // Swap lists
                    List<Word> list = Words;
                    // After the swap the event holds the list as it was before this undo, which is
                    // exactly what the next redo swaps back in.
                    Words = mc.Words;
                    mc.Words = list;

                    // May be UnknownUndoPos, as after undoing a sort, or -1 when an addWords
                    // started from an empty book.
                    return mc.VisibleOnUndo;
                }
                else if (ev is UpdateChangeEvent)
                {
                    UpdateChangeEvent ue = (UpdateChangeEvent)ev;
                    Words[ue.Position] = ue.OldWord;

                    return ue.Position;
                }
                else if (ev is MultiFlagToggleEvent)
                {
                    MultiFlagToggleEvent flagEvent = (MultiFlagToggleEvent)ev;
                    // Toggling the same positions a second time restores the original flags, so
                    // undo and redo call the same helper.
                    doMultiToggleFlag(flagEvent.WordPositions, flagEvent.Language);

                    // WordPositions is not empty here, because multiToggleFlag records an entry
                    // only after doMultiToggleFlag accepted a non-empty array.
                    return flagEvent.WordPositions[0];
                }

                return UnknownUndoPos;
            }
        }

        /// <summary>
        /// Replays the popped entry forward and returns the index to show, or UnknownUndoPos when
        /// the redo list was empty.
        /// </summary>
        public int redo()
        {
            lock (this)
            {
                ChangeEvent ev = popRedoEvent();

                if (ev == null)
                {
                    return UnknownUndoPos;
                }

                clearSavedFlag();

                if (ev is AddChangeEvent)
                {
                    AddChangeEvent ae = (AddChangeEvent)ev;
                    // Reinserts the stored AddedWord at the position where addWord first put it.
                    Words.Insert(ae.AddPosition, ae.AddedWord);

                    return ae.AddPosition;
                }
                else if (ev is DeleteChangeEvent)
                {
                    DeleteChangeEvent de = (DeleteChangeEvent)ev;
                    Words.RemoveAt(de.DeletePosition);

                    return de.DeletePosition;
                }
                else if (ev is MultipleChangeEvent)
                {
                    MultipleChangeEvent mc = (MultipleChangeEvent)ev;

                    // Swap lists
                    List<Word> list = Words;
                    Words = mc.Words;
                    mc.Words = list;

                    // An empty list has no index to show. Otherwise a negative visible index, as
                    // stored by sort, is raised to 0: with VisibleOnRedo -1 and three words, redo
                    // returns 0.
                    if (Words.Count == 0)
                    {
                        return UnknownUndoPos;
                    }

                    return Math.Max(0, mc.VisibleOnRedo);
                }
                else if (ev is UpdateChangeEvent)
                {
                    UpdateChangeEvent ue = (UpdateChangeEvent)ev;
                    Words[ue.Position] = ue.NewWord;

                    return ue.Position;
                }
                else if (ev is MultiFlagToggleEvent)
                {
                    MultiFlagToggleEvent flagEvent = (MultiFlagToggleEvent)ev;
                    doMultiToggleFlag(flagEvent.WordPositions, flagEvent.Language);

                    return flagEvent.WordPositions[0];
                }

                return UnknownUndoPos;
            }
        }

        /// <summary>
        /// Drops both histories without touching Words or the saved flag.
        /// </summary>
        public void clearUndoRedoHistory()
        {
            lock (this)
            {
                mUndoStack.Clear();
                mRedoStack.Clear();
            }
        }

        public void addWord(String word1, String word2, bool word1flagged, bool word2flagged, String comment)
        {
            lock (this)
            {
                // Appends at the end by passing the current Count as the position; the nested lock
                // is re-entered by the same thread.
                addWord(word1, word2, word1flagged, word2flagged, comment, Words.Count);
            }
        }

        /// <summary>
        /// Records the add before inserting; the entry keeps the Word instance, so undo removes by
        /// position and redo reinserts that object. pos must lie in 0..Words.Count, as List.Insert
        /// requires.
        /// </summary>
        public void addWord(String word1, String word2, bool word1flagged, bool word2flagged, String comment, int pos)
        {
            lock (this)
            {
                Word newword = new Word(word1, word2, word1flagged, word2flagged, comment);

                addToUndoStack(new AddChangeEvent(pos, newword));

                Words.Insert(pos, newword);

                clearSavedFlag();

            }
        }

        /// <summary>
        /// Appends a batch as one undoable step by snapshotting the old list; null or empty input
        /// returns before anything is recorded. Example: with 5 words and 3 added, the entry stores
        /// 4 as the index to show on undo and 7 on redo, the last word before and after the append.
        /// </summary>
        public void addWords(List<Word> wordsToAdd, bool removeFlags)
        {
            lock (this)
            {
                if (wordsToAdd == null || wordsToAdd.Count <= 0)
                {
                    return;
                }

                List<Word> orgList = new List<Word>();
                orgList.AddRange(Words);

                // Only entries with a flag on either side are rebuilt, and the rebuilt Word
                // replaces the element in wordsToAdd itself, so the caller's list is changed as
                // well.
                if (removeFlags)
                {
                    for (int i = 0; i < wordsToAdd.Count; i++)
                    {
                        Word word = wordsToAdd[i];

                        if (word.Words[0].Flagged || word.Words[1].Flagged)
                        {
                            WordUnit u1 = word.Words[0];
                            WordUnit u2 = word.Words[1];

                            wordsToAdd[i] = new Word(
                                new WordUnit(u1, u1.Flagged),
                                new WordUnit(u2, u2.Flagged),
                                word.Comment);
                        }
                    }
                }

                int visibleOnUndo = Words.Count;
                Words.AddRange(wordsToAdd);

                int visibleOnRedo = Words.Count;

                addToUndoStack(new MultipleChangeEvent(orgList, visibleOnUndo - 1, visibleOnRedo - 1));

                clearSavedFlag();
            }
        }

        /// <summary>
        /// Out-of-range positions, including negative ones, are ignored with no undo entry. Unlike
        /// addWord, the entry is recorded after the removal; both happen under the same lock.
        /// </summary>
        public void deleteWord(int pos)
        {
            lock (this)
            {
                if (pos >= 0 && pos < Words.Count)
                {
                    Word deletedWord = Words[pos];
                    Words.RemoveAt(pos);

                    addToUndoStack(new DeleteChangeEvent(pos, deletedWord));

                    clearSavedFlag();
                }
            }
        }

        /// <summary>
        /// Walks from the last index down so removing an item does not shift the indexes still to
        /// be tested, since selections is read by original index. minPos ends as the lowest deleted
        /// index and is stored for both undo and redo. With nothing selected it returns before
        /// recording, leaving IsSaved as it was.
        /// </summary>
        public void deleteWords(MultipleSelectorManager selections)
        {
            lock (this)
            {
                if (selections != null)
                {
                    List<Word> orgList = new List<Word>();
                    orgList.AddRange(Words);

                    int minPos = -1;
                    for (int i = Words.Count - 1; i >= 0; i--)
                    {
                        if (selections.isSelected(i))
                        {
                            Words.RemoveAt(i);
                            minPos = i;
                        }
                    }

                    if (minPos < 0)
                    {
                        return;
                    }

                    addToUndoStack(new MultipleChangeEvent(orgList, minPos, minPos));

                    clearSavedFlag();
                }
            }
        }

        /// <summary>
        /// Sorts in place with WordComparer on the given side, then compares each slot with the
        /// snapshot; when none differs it returns false and records nothing. List.Sort is not
        /// stable, so equal words may change order. A real change is stored as a whole-list entry
        /// with no index, so undo returns UnknownUndoPos and redo returns 0 unless the list is
        /// empty.
        /// </summary>
        public bool sort(int language)
        {
            lock (this)
            {
                List<Word> orgList = new List<Word>();
                orgList.AddRange(Words);

                Words.Sort(new WordComparer(language));

                // Check if it was really sorted.
                bool changed = false;
                for (int i = 0; i < Words.Count; i++)
                {
                    if (Words[i] != orgList[i])
                    {
                        changed = true;
                        break;
                    }
                }

                if (!changed)
                {
                    return false;
                }

                addToUndoStack(new MultipleChangeEvent(orgList, UnknownUndoPos, UnknownUndoPos));

                clearSavedFlag();

                return true;
            }
        }

        /// <summary>
        /// Exchanges the two sides of each selected word by building a new Word from its units in
        /// reverse order, keeping the comment; the header's language names and questions stay as
        /// they are. Returns false, recording nothing, when selections is null or selects no index.
        /// </summary>
        public bool swapLanguageData(MultipleSelectorManager selections)
        {
            lock (this)
            {
                if (selections != null)
                {
                    List<Word> orgList = new List<Word>();
                    orgList.AddRange(Words);

                    int minPos = -1;
                    for (int i = Words.Count - 1; i >= 0; i--)
                    {
                        if (selections.isSelected(i))
                        {
                            Word word = Words[i];
                            Word newWord = new Word(word.Words[1], word.Words[0], word.Comment);
                            Words[i] = newWord;

                            minPos = i;
                        }
                    }

                    if (minPos < 0)
                    {
                        return false;
                    }

                    addToUndoStack(new MultipleChangeEvent(orgList, minPos, minPos));

                    clearSavedFlag();

                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Rejects a language outside 0..1 before touching anything. Only selected words whose flag
        /// on that side differs from value are replaced, so when all of them already match, minPos
        /// stays -1 and nothing is recorded.
        /// </summary>
        public bool setStars(MultipleSelectorManager selections, int language, bool value)
        {
            lock (this)
            {
                if (language < 0 || language > 1)
                {
                    return false;
                }

                if (selections != null)
                {
                    List<Word> orgList = new List<Word>();
                    orgList.AddRange(Words);

                    int minPos = -1;
                    for (int i = Words.Count - 1; i >= 0; i--)
                    {
                        if (selections.isSelected(i))
                        {
                            Word word = Words[i];

                            if (word.Words[language].Flagged != value)
                            {
                                // The Word(word, language) copy is used here because it flips that
                                // side's flag; toggleFlag and setFlag rely on it the same way.
                                Word newWord = new Word(word, language);
                                Words[i] = newWord;
                                minPos = i;
                            }
                        }
                    }

                    if (minPos < 0)
                    {
                        return false;
                    }

                    addToUndoStack(new MultipleChangeEvent(orgList, minPos, minPos));

                    clearSavedFlag();

                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Moves each selected word one place up past an unselected neighbour, keeping guiWords and
        /// the selection in step with Words. Toggling both selection bits after a swap lets a block
        /// move as a unit: with 2 and 3 selected, i=2 swaps 1 and 2 and the selection becomes 1 and
        /// 3, then i=3 sees 2 unselected and swaps, ending with 1 and 2. A block touching index 0
        /// stays put.
        /// </summary>
        public int moveWordsUp(MultipleSelectorManager selections, ObservableCollection<ViewModels.VokabelDocument.WordViewModel> guiWords)
        {
            lock (this)
            {
                if (selections != null)
                {
                    List<Word> orgList = new List<Word>();
                    orgList.AddRange(Words);

                    int minPos = UnknownUndoPos;
                    int maxPos = UnknownUndoPos;
                    for (int i = 1; i < Words.Count; i++)
                    {
                        if (selections.isSelected(i) &&
                            !selections.isSelected(i - 1))
                        {
                            Word word = Words[i];
                            Words[i] = Words[i - 1];
                            Words[i - 1] = word;

                            // guiWords must hold one view model per word in the same order; moving
                            // the upper item down one place is the same swap done on the
                            // observable collection, raising remove and insert notifications.
                            ViewModels.VokabelDocument.WordViewModel tmpvm = guiWords[i - 1];
                            guiWords.RemoveAt(i - 1);
                            guiWords.Insert(i, tmpvm);

                            selections.toggleSelection(i - 1);
                            selections.toggleSelection(i);

                            if (minPos < 0)
                            {
                                minPos = i;
                            }
                            maxPos = i;
                        }
                    }

                    if (minPos >= 0)
                    {
                        // minPos and maxPos are the lowest and highest original indexes that
                        // moved; the returned minPos is the original index of the first moved
                        // word, which now sits one place higher.
                        addToUndoStack(new MultipleChangeEvent(orgList, maxPos, minPos));

                        clearSavedFlag();
                        return minPos;
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// Mirror of moveWordsUp: scans from the second-to-last index downward, so a selected block
        /// at the end stays and any other block moves down as a unit through the same paired
        /// selection toggles.
        /// </summary>
        public int moveWordsDown(MultipleSelectorManager selections, ObservableCollection<ViewModels.VokabelDocument.WordViewModel> guiWords)
        {
            lock (this)
            {
                if (selections != null)
                {
                    List<Word> orgList = new List<Word>();
                    orgList.AddRange(Words);

                    int minPos = UnknownUndoPos;
                    int maxPos = UnknownUndoPos;

                    for (int i = Words.Count - 2; i >= 0; i--)
                    {
                        if (selections.isSelected(i) && !selections.isSelected(i + 1))
                        {
                            Word word = Words[i];
                            Words[i] = Words[i + 1];
                            Words[i + 1] = word;

                            // Takes the item below index i and puts it above, the same swap done
                            // on the observable collection.
                            ViewModels.VokabelDocument.WordViewModel tmpvm = guiWords[i + 1];
                            guiWords.RemoveAt(i + 1);
                            guiWords.Insert(i, tmpvm);

                            selections.toggleSelection(i + 1);
                            selections.toggleSelection(i);

                            // Because the scan runs downward, the first hit is the highest index
                            // and the last hit the lowest, so maxPos is set once and minPos on
                            // every hit.
                            if (maxPos < 0)
                            {
                                maxPos = i;
                            }

                            minPos = i;
                        }
                    }

                    if (minPos >= 0)
                    {
                        addToUndoStack(new MultipleChangeEvent(orgList, minPos, maxPos));

                        clearSavedFlag();

                        return minPos;
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// newOrder[i] names the original index whose word goes to slot i. Example: with three
        /// words and [2, 0, 1], slot 0 gets old word 2, slot 1 old word 0, slot 2 old word 1; all
        /// three differ from their index, so minPos 0 and maxPos 2 are recorded and 0 is returned.
        /// A null array or a length other than Words.Count returns -1; an identity order rewrites
        /// the same words and records nothing.
        /// </summary>
        public int setNewWordOrder(int[] newOrder)
        {
            lock (this)
            {
                if (newOrder != null && newOrder.Length == Words.Count)
                {
                    List<Word> orgList = new List<Word>();
                    orgList.AddRange(Words);

                    int minPos = UnknownUndoPos;
                    int maxPos = UnknownUndoPos;
                    for (int i = 0; i < newOrder.Length; i++)
                    {
                        if (i != newOrder[i])
                        {
                            if (minPos == UnknownUndoPos)
                            {
                                minPos = i;
                            }
                            maxPos = i;
                        }
                        // Reads from the snapshot rather than Words, so slots overwritten earlier
                        // in the loop do not feed later ones; each value must lie in 0..Count-1 or
                        // the indexer throws partway through.
                        Words[i] = orgList[newOrder[i]];
                    }

                    if (minPos >= 0)
                    {
                        addToUndoStack(new MultipleChangeEvent(orgList, minPos, maxPos));

                        clearSavedFlag();

                        return minPos;
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// Builds the replacement first and compares it with Equals, so an edit that changes
        /// nothing adds no undo entry and keeps IsSaved. pos is not range-checked here; the list
        /// indexer throws for a bad index before any change.
        /// </summary>
        public void updateWord(int pos, String word1, String word2, bool word1flagged, bool word2flagged, String comment)
        {
            lock (this)
            {
                Word newWord = new Word(word1, word2, word1flagged, word2flagged, comment);
                Word oldWord = Words[pos];

                if (!newWord.Equals(oldWord))
                {
                    addToUndoStack(new UpdateChangeEvent(pos, oldWord, newWord));

                    Words[pos] = newWord;
                    clearSavedFlag();
                }
            }
        }

        /// <summary>
        /// Records a single-position update with both Word objects, so undo and redo put a stored
        /// object back rather than toggling again. Unlike updateWord there is no equality check:
        /// every call adds an entry.
        /// </summary>
        public void toggleFlag(int pos, int language)
        {
            lock (this)
            {
                Word orgWord = Words[pos];
                Word newWord = new Word(orgWord, language);

                addToUndoStack(new UpdateChangeEvent(pos, orgWord, newWord));

                Words[pos] = newWord;
                clearSavedFlag();
            }
        }

        /// <summary>
        /// Records the toggle only when doMultiToggleFlag accepted the array; the entry keeps the
        /// caller's own array, so changing it afterwards changes what undo and redo toggle.
        /// </summary>
        public bool multiToggleFlag(int[] positions, int language)
        {
            lock (this)
            {
                if (doMultiToggleFlag(positions, language))
                {
                    addToUndoStack(new MultiFlagToggleEvent(positions, language));
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Takes no lock of its own; multiToggleFlag, undo and redo call it while holding the
        /// instance lock. Null or empty positions change nothing and return false. A position
        /// listed twice is toggled twice and ends as it started.
        /// </summary>
        private bool doMultiToggleFlag(int[] positions, int language)
        {
            if (positions != null && positions.Length > 0)
            {
                for (int i = 0; i < positions.Length; i++)
                {
                    Word orgWord = Words[positions[i]];
                    Word newWord = new Word(orgWord, language);

                    Words[positions[i]] = newWord;
                }

                clearSavedFlag();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Turns into a toggle only when the flag differs, so asking for the current state adds no
        /// undo entry; otherwise it records through toggleFlag.
        /// </summary>
        public void setFlag(int pos, int language, bool flag)
        {
            lock (this)
            {
                Word selWord = Words[pos];
                if (selWord.Words[language].Flagged == flag)
                {
                    return;   // Already done
                }
                toggleFlag(pos, language);
            }
        }

        /// <summary>
        /// Gathers each index whose flag on that side differs from the target and toggles them all
        /// as one MultiFlagToggleEvent, so a single undo reverts the whole change. When every word
        /// already matches, including in an empty book, nothing is recorded.
        /// </summary>
        public void setAllFlag(int language, bool flag)
        {
            lock (this)
            {
                List<int> changedPositions = new List<int>();
                for (int i = 0; i < Words.Count; i++)
                {
                    if (Words[i].Words[language].Flagged != flag)
                    {
                        changedPositions.Add(i);
                    }
                }

                if (changedPositions.Count > 0)
                {
                    int n = changedPositions.Count;
                    int[] changed = new int[n];
                    for (int i = 0; i < n; i++)
                    {
                        changed[i] = changedPositions[i];
                    }
                    multiToggleFlag(changed, language);
                }
            }
        }

        /// <summary>
        /// All four arguments must be non-null, since Equals is called on them. The language names
        /// are written straight into the array, so only the Author and Comment setters raise
        /// notifications; Language0, Language1 and OnLanguageSettingChanged are not triggered.
        /// Header changes get no undo entry.
        /// </summary>
        public void setHeader(String language1, String language2, String author, String comment)
        {
            lock (this)
            {
                if (!language1.Equals(Language[0]) ||
                        !language2.Equals(Language[1]) ||
                        !author.Equals(Author) ||
                        !comment.Equals(Comment))
                {
                    Language[0] = language1;
                    Language[1] = language2;
                    Author = author;
                    Comment = comment;

                    clearSavedFlag();
                }
            }
        }

        /// <summary>
        /// Copies the header arrays and a new list holding the same Word objects, so list edits on
        /// the copy leave this book alone while the words themselves are shared. The copy starts
        /// with empty undo and redo lists. Its IsSaved reflects only whether setting Author or
        /// Comment on the fresh Book changed a value, unless setSavedFlag forces it to true.
        /// </summary>
        public Book clone(bool setSavedFlag)
        {
            lock (this)
            {
                Book book = new Book();

                book.Author = Author;
                book.Comment = Comment;
                book.Language = (string[])Language.Clone();
                book.Question = (string[])Question.Clone();
                book.UseQuestion = (bool[])UseQuestion.Clone();
                book.mIsSaved = mIsSaved;
                book.Words = new List<Word>(Words);

                if (setSavedFlag)
                {
                    book.IsSaved = true;
                }

                return book;
            }
        }

        /// <summary>
        /// Resolves IFileManager from IoC and hands it readHeader as the callback that parses the
        /// opened stream; the token comes from a local source this method never cancels. Any
        /// exception from opening or parsing returns null, as does a result that is not a
        /// BookHeader.
        /// </summary>
        public static async Task<BookHeader> ReadHeaderAsync(IFileReference filereference)
        {
            CancellationTokenSource cancelObject = new CancellationTokenSource();

            Task<object> readingTask = IoC.Resolve<IFileManager>().ReadFileAsync(filereference, readHeader, cancelObject.Token);

            try
            {
                await readingTask;

                BookHeader header = readingTask.Result as BookHeader;

                return header;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Parses the whole file into a throwaway Book and copies its header fields and counts into
        /// a BookHeader. A file with no lines, or one whose first line does not start with the
        /// Vokabel header text, yields null.
        /// </summary>
        public static BookHeader readHeader(IFileReference filereference, Stream fileStream, CancellationToken cancelToken)
        {
            Book book = new Book();
            int result = book.ReadFile(fileStream, cancelToken);

            if (result == BadFile || result == TextFile)
            {
                return null;
            }
            else
            {
                BookHeader header = new BookHeader();

                header.Creator = book.Author;
                header.Language0 = book.Language0;
                header.Language1 = book.Language1;
                header.Note = book.Comment;

                header.NumberOfWords = book.Words.Count;
                header.StarCount0 = book.GetFlagCount(0);
                header.StarCount1 = book.GetFlagCount(1);

                return header;
            }
        }

        /// <summary>
        /// Always writes the 2.3 layout: header line, author, comment, both language names, word
        /// count, then per side a 1 or 0 for UseQuestion and the question text, one blank line, and
        /// four lines per word: both flags as in "1 0", side 0 text, side 1 text, comment. The
        /// writer is flushed but not disposed, so the caller's stream stays open. IsSaved is left
        /// unchanged.
        /// </summary>
        public bool save(IFileReference filereference, Stream fileStream, CancellationToken cancelToken)
        {
            lock (this)
            {
                bool ok = true;

                StreamWriter writeStream = new StreamWriter(fileStream, Encoding.UTF8);
                writeStream.WriteLine(VokabelHeader_2_3);
                writeStream.WriteLine(Author);
                writeStream.WriteLine(Comment);
                writeStream.WriteLine(Language[0]);
                writeStream.WriteLine(Language[1]);
                writeStream.WriteLine("" + Words.Count);

                for (int lang = 0; lang < 2; lang++)
                {
                    writeStream.WriteLine(UseQuestion[lang] ? "1" : "0");
                    writeStream.WriteLine(Question[lang]);
                }

                writeStream.WriteLine();

                for (int i = 0; i < Words.Count; i++)
                {
                    // Cancellation throws between words, leaving the lines written so far in the
                    // stream.
                    cancelToken.ThrowIfCancellationRequested();

                    Word word = Words[i];
                    writeStream.WriteLine((word.Words[0].Flagged ? "1 " : "0 ") + (word.Words[1].Flagged ? "1" : "0"));
                    writeStream.WriteLine(word.Words[0].ToString());
                    writeStream.WriteLine(word.Words[1].ToString());
                    writeStream.WriteLine(word.Comment);
                }

                writeStream.Flush();

                return ok;
            }
        }

        /// <summary>
        /// LINQ Count on the list gives the same value as Words.Count.
        /// </summary>
        public int GetWordCount()
        {
            return Words.Count();
        }

        /// <summary>
        /// Takes no lock; language selects word side 0 or 1.
        /// </summary>
        public int GetFlagCount(int language)
        {
            int flagcount = 0;

            for (int i = 0; i < Words.Count; i++)
            {
                if (Words[i].Words[language].Flagged)
                {
                    flagcount++;
                }
            }

            return flagcount;
        }

        /// <summary>
        /// Compared case-insensitively by ReadFileLines; the exact headers are tested first and
        /// this shared prefix last, catching any other header that starts with it.
        /// </summary>
        private static readonly String VokabelHeader_Unknown_Init = "Vokabel";
        private static readonly String VokabelHeader_2_3_Mini = "Vokabel 2.3-mini";
        private static readonly String VokabelHeader_2_3_Micro = "Vokabel 2.3-micro";
        private static readonly String VokabelHeader_2_3 = "Vokabel 2.3";
        private static readonly String VokabelHeader_2_0 = "Vokabel 2.0";
        private static readonly String VokabelHeader_1_2 = "Vokabel 1.2";
        private static readonly String VokabelHeader_1 = "Vokabel 1";

        /// <summary>
        /// Return codes of ReadFile: the negative values and TextFile mark a cancelled, unreadable
        /// or headerless file, the rest name the detected header; Vokabel2x is read with the 2.3
        /// layout.
        /// </summary>
        public static readonly int ReadingCancelled = -2;
        public static readonly int BadFile = -1;
        public static readonly int TextFile = 0;
        public static readonly int Vokabel10 = 10;
        public static readonly int Vokabel12 = 12;
        public static readonly int Vokabel20 = 20;
        public static readonly int Vokabel23 = 2300;
        public static readonly int Vokabel23mini = 2301;
        public static readonly int Vokabel23micro = 2302;
        public static readonly int Vokabel2x = 2999;

        /// <summary>
        /// Empty base for undo entries; undo and redo dispatch on the concrete subtype.
        /// </summary>
        public class ChangeEvent
        {
            public ChangeEvent()
            {
            }
        }

        /// <summary>
        /// Records one inserted word and its index; undo removes at that index and redo reinserts
        /// the same object.
        /// </summary>
        public class AddChangeEvent : ChangeEvent
        {
            public readonly int AddPosition;
            public readonly Word AddedWord;

            public AddChangeEvent(int position, Word word)
            {
                this.AddPosition = position;
                this.AddedWord = word;
            }
        }

        /// <summary>
        /// Keeps the removed Word and its former index, so undo can reinsert it where it was.
        /// </summary>
        public class DeleteChangeEvent : ChangeEvent
        {
            public readonly int DeletePosition;
            public readonly Word DeletedWord;

            public DeleteChangeEvent(int position, Word word)
            {
                this.DeletePosition = position;
                this.DeletedWord = word;
            }
        }

        /// <summary>
        /// Whole-list entry used by bulk edits: Words starts as the snapshot taken before the edit
        /// and is exchanged with Book.Words on every undo and redo, so it always holds the list
        /// from the other side of the step. VisibleOnUndo and VisibleOnRedo are the indexes
        /// returned after each direction.
        /// </summary>
        public class MultipleChangeEvent : ChangeEvent
        {
            public readonly int VisibleOnUndo;
            public readonly int VisibleOnRedo;
            public List<Word> Words;    // This is swapped with the correct one

            public MultipleChangeEvent(List<Word> orgList, int visibleOnUndo, int visibleOnRedo)
            {
                this.Words = orgList;
                this.VisibleOnUndo = visibleOnUndo;
                this.VisibleOnRedo = visibleOnRedo;
            }
        }

        /// <summary>
        /// Keeps both the replaced and the replacing Word, so undo and redo write a stored object
        /// back rather than recomputing it.
        /// </summary>
        public class UpdateChangeEvent : ChangeEvent
        {
            public readonly int Position;
            public readonly Word OldWord;
            public readonly Word NewWord;

            public UpdateChangeEvent(int position, Word oldWord, Word newWord)
            {
                this.Position = position;
                this.OldWord = oldWord;
                this.NewWord = newWord;
            }
        }

        /// <summary>
        /// Names the positions and side of a multi-position flag toggle; replaying the toggle in
        /// either direction reverts or repeats it.
        /// </summary>
        public class MultiFlagToggleEvent : ChangeEvent
        {
            public readonly int[] WordPositions;
            public readonly int Language;

            public MultiFlagToggleEvent(int[] wordPositions, int language)
            {
                this.WordPositions = wordPositions;
                this.Language = language;
            }
        }

        /// <summary>
        /// Callback contract taking the number of words read so far and the number announced in the
        /// file header.
        /// </summary>
        public interface StopReadInterface
        {
            bool stopRead(int wordsRead, int expectedNumberOfWords);
        }

        /// <summary>
        /// Reads from an in-memory copy of the bytes with a default token, which cannot be
        /// cancelled.
        /// </summary>
        public int ReadFile(byte[] filedata)
        {
            using (MemoryStream stream = new MemoryStream(filedata))
            {
                return ReadFile(stream, new CancellationToken());
            }
        }

        public int ReadFile(Stream inStream, CancellationToken cancelObject)
        {
            // The TextLineReader is disposed when reading ends, whatever the outcome.
            using (TextLineReader reader = new TextLineReader(inStream))
            {
                return ReadFile(reader, cancelObject);
            }
        }

        private int ReadFile(TextLineReader reader, CancellationToken cancelObject)
        {
            int result = BadFile;

            if (reader != null)
            {
                result = ReadFileLines(reader, cancelObject);
            }

            // Marks the book saved after every read attempt, including one that returns BadFile or
            // TextFile; a null reader gives BadFile.
            IsSaved = true;

            return result;
        }

        /// <summary>
        /// Detects the format from the first trimmed line, fills the header, then appends words to
        /// Words without clearing it, so reading into a book that already has words adds to them.
        /// Returns BadFile when the stream has no lines, TextFile when the first line lacks the
        /// header prefix, otherwise the detected version code.
        /// </summary>
        private int ReadFileLines(TextLineReader reader, CancellationToken cancelObject)
        {
            String line = reader.ReadTrimmedLine();

            if (line == null)
            {
                return BadFile;
            }

            int fileVersion = TextFile;
            int NumberOfWordsRead = -1;
            String firstLine = line;

            // firstLine keeps the original case for use as the first word of a plain text file;
            // only the copy used for matching is lowercased.
            line = line.ToLower();

            if (line.CompareTo(VokabelHeader_1.ToLower()) == 0)
            {
                fileVersion = Vokabel10;
            }
            else if (line.CompareTo(VokabelHeader_1_2.ToLower()) == 0)
            {
                fileVersion = Vokabel12;
            }
            else if (line.CompareTo(VokabelHeader_2_0.ToLower()) == 0)
            {
                fileVersion = Vokabel20;
            }
            else if (line.CompareTo(VokabelHeader_2_3.ToLower()) == 0)
            {
                fileVersion = Vokabel23;
            }
            else if (line.CompareTo(VokabelHeader_2_3_Micro.ToLower()) == 0)
            {
                fileVersion = Vokabel23micro;
            }
            else if (line.CompareTo(VokabelHeader_2_3_Mini.ToLower()) == 0)
            {
                fileVersion = Vokabel23mini;
            }
            else if (line.StartsWith(VokabelHeader_Unknown_Init.ToLower()))
            {
                // Any other header that starts with the prefix, case aside, is treated as a later
                // 2.x file and read with the 2.3 layout.
                fileVersion = Vokabel2x;
            }

            if (fileVersion != TextFile)
            {

                // Author.
                if ((line = reader.ReadTrimmedLine()) != null)
                {
                    this.Author = (line);
                }

                // Comment.
                if ((line = reader.ReadTrimmedLine()) != null)
                {
                    this.Comment = line;
                }

                // Language 0.
                if ((line = reader.ReadTrimmedLine()) != null)
                {
                    this.Language[0] = line;
                }

                // Language 1.
                if ((line = reader.ReadTrimmedLine()) != null)
                {
                    this.Language[1] = line;
                }

                // Number of entries.
                try
                {
                    // A missing or non-numeric count line is swallowed, leaving NumberOfWordsRead
                    // at -1; Int32.Parse throws on null as well as on bad text.
                    string strnr = reader.ReadTrimmedLine();
                    NumberOfWordsRead = Int32.Parse(strnr);
                }
                catch (Exception)
                {
                }

                // Only these formats carry the two question blocks, each a UseQuestion number,
                // where any value above 0 means true, followed by the question text.
                if (fileVersion == Vokabel23 ||
                    fileVersion == Vokabel23micro ||
                    fileVersion == Vokabel23mini ||
                    fileVersion == Vokabel2x)
                {
                    for (int lang = 0; lang < 2; lang++)
                    {
                        // Use question
                        if ((line = reader.ReadTrimmedLine()) != null)
                        {
                            try
                            {
                                int useFQ = Int32.Parse(line);
                                this.UseQuestion[lang] = useFQ > 0;
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // Question
                        if ((line = reader.ReadTrimmedLine()) != null)
                        {
                            this.Question[lang] = line;
                        }
                    }
                }

                // Reads and discards one line after the header block, which in files written by
                // save is the blank separator before the word entries.
                line = reader.ReadTrimmedLine();

                // 1.0 and 1.2 use word pairs with a '!' flag prefix; 2.3-micro uses bare pairs;
                // 2.3-mini adds a comment line to each pair; 2.0 uses a flag line plus two word
                // lines; 2.3 and later 2.x add a comment line to that.
                if (fileVersion == Vokabel10 ||
                    fileVersion == Vokabel12)
                {
                    ReadSimpleWords(null, reader, true, false, cancelObject, NumberOfWordsRead);
                }
                else if (fileVersion == Vokabel23micro)
                {
                    ReadSimpleWords(null, reader, false, false, cancelObject, NumberOfWordsRead);
                }
                else if (fileVersion == Vokabel23mini)
                {
                    ReadSimpleWords(null, reader, false, true, cancelObject, NumberOfWordsRead);
                }
                else if (fileVersion == Vokabel20)
                {
                    ReadWords(reader, false, cancelObject, NumberOfWordsRead);
                }
                else if (fileVersion == Vokabel23 || fileVersion == Vokabel2x)
                {
                    ReadWords(reader, true, cancelObject, NumberOfWordsRead);
                }
            }
            else
            {
                // A headerless file is read as plain word pairs, starting with the first line
                // already consumed for detection.
                ReadSimpleWords(firstLine, reader, false, false, cancelObject, NumberOfWordsRead);
            }

            // A request raised inside the word loops leaves as an OperationCanceledException from
            // ThrowIfCancellationRequested; this check reports one that arrives after the last
            // word was read.
            if (cancelObject.IsCancellationRequested)
            {
                return ReadingCancelled; // Cancelled
            }

            return fileVersion;
        }

        /// <summary>
        /// Reads entries of two lines each, plus a comment line when readComments is set, until a
        /// pair would start at end of file. A missing second line gives an empty side and a missing
        /// comment line an empty comment. With oldFlagMark a leading '!' flags that side and is
        /// removed: "!house" becomes "house", flagged.
        /// </summary>
        private void ReadSimpleWords(String firstline, TextLineReader reader, bool oldFlagMark,
            bool readComments, CancellationToken cancelObject, int expectedNumberOfWords)
        {
            String line = null;

            while (true)
            {
                cancelObject.ThrowIfCancellationRequested();

                // First fill the list...
                String[] words = new String[2];
                bool[] flag = new bool[2];
                String comment = "";

                // ...then the words ...
                for (int i = 0; i < 2; i++)
                {
                    // Read next line
                    if (firstline != null)
                    {
                        // The line already consumed for format detection is used once, as side 0
                        // of the first pair.
                        line = firstline;
                        firstline = null;
                    }
                    else
                    {
                        line = reader.ReadTrimmedLine();
                    }

                    if (line == null)
                    {
                        if (i == 0)
                        {
                            return;
                        }
                        else
                        {
                            line = "";
                        }
                    }

                    bool selected = false;
                    if (oldFlagMark)
                    {
                        if (line.Length > 0 && line[0] == '!')
                        {
                            selected = true;
                            line = line.Substring(1).Trim();
                        }
                    }

                    words[i] = line;
                    flag[i] = selected;
                }

                if (readComments)
                {
                    // Comment.
                    line = reader.ReadTrimmedLine();

                    if (line != null)
                    {
                        comment = line;
                    }
                }

                Words.Add(new Word(words[0], words[1], flag[0], flag[1], comment));
            }
        }

        /// <summary>
        /// Reads entries made of a flag line, two word lines and, when readComments is set, a
        /// comment line. End of file at the flag line or at the first word line ends reading; in
        /// the second case the flags just read are dropped.
        /// </summary>
        private void ReadWords(TextLineReader reader, bool readComments, CancellationToken cancelObject, int
                expectedNumberOfWords)
        {
            String line = null;

            while (true)
            {
                cancelObject.ThrowIfCancellationRequested();

                // Read first line.
                line = reader.ReadTrimmedLine();

                if (line == null)
                {
                    break;
                }

                String w0 = "";
                String w1 = "";
                String comment = "";
                bool flag0 = false;
                bool flag1 = false;

                // The flags sit at characters 0 and 2, as save writes them: "1 0" flags side 0
                // only. Any character other than '0' counts as set; a line of one or two
                // characters can set only side 0, and an empty line sets neither.
                if (line.Length >= 3)
                {
                    if (line[0] != '0')
                    {
                        flag0 = true;
                    }

                    if (line[2] != '0')
                    {
                        flag1 = true;
                    }
                }
                else if (line.Length > 0)
                {
                    if (line[0] != '0')
                    {
                        flag0 = true;
                    }
                }

                // ...then the words ...
                for (int i = 0; i < 2; i++)
                {
                    // Read next line
                    line = reader.ReadTrimmedLine();

                    if (line == null)
                    {
                        if (i == 0)
                        {
                            // Last line may not have an empty:
                            return;
                        }
                        else
                        {
                            line = "";
                        }
                    }

                    if (i == 0)
                    {
                        w0 = line;
                    }
                    else
                    {
                        w1 = line;
                    }
                }


                if (readComments)
                {
                    // Comment.
                    line = reader.ReadTrimmedLine();

                    if (line != null)
                    {
                        comment = line;
                    }
                }

                Words.Add(new Word(w0, w1, flag0, flag1, comment));
            }
        }

        /// <summary>
        /// An empty wordList returns true. Indexes are not checked, so an invalid one throws from
        /// the list indexer.
        /// </summary>
        public bool isAllWordsFlagged(int[] wordList, int language)
        {
            for (int i = 0; i < wordList.Length; i++)
            {
                if (!Words[wordList[i]].Words[language].Flagged)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True as soon as any single word reports itself quizzable; an empty book returns false.
        /// </summary>
        public bool isQuizzable()
        {
            foreach (Word word in Words)
            {
                if (word.isQuizzable())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes one text per line into a single column from startPos: column 0 is side 0, 1 is
        /// side 1, anything else the comment. Existing words keep their other fields and flags;
        /// lines past the end become unflagged words added with Add, so a startPos beyond Count
        /// appends at the end. Example: 3 words, startPos 2, three lines: slot 2 is rewritten and
        /// two words are appended, giving 5. The whole call is one undo step.
        /// </summary>
        public void insertLines(String[] lines, int startPos, int column)
        {
            lock (this)
            {
                if (lines == null || lines.Length <= 0)
                {
                    return;
                }

                // A negative start is treated as 0.
                if (startPos < 0)
                {
                    startPos = 0;
                }

                List<Word> orgList = new List<Word>();
                orgList.AddRange(Words);

                for (int i = 0; i < lines.Length; i++)
                {
                    int j = i + startPos;

                    if (j < Words.Count)
                    {
                        Word existingWord = Words[j];

                        String text0 = existingWord.Words[0].ToString();
                        bool flagged0 = existingWord.Words[0].Flagged;
                        String text1 = existingWord.Words[1].ToString();
                        bool flagged1 = existingWord.Words[1].Flagged;

                        String comment = existingWord.Comment;

                        if (column == 0)
                        {
                            text0 = lines[i];
                        }
                        else if (column == 1)
                        {
                            text1 = lines[i];
                        }
                        else
                        {
                            comment = lines[i];
                        }

                        Words[j] = new Word(text0, text1, flagged0, flagged1, comment);
                    }
                    else
                    {
                        String w0 = "";
                        String w1 = "";
                        String wc = "";

                        if (column == 0)
                        {
                            w0 = lines[i];
                        }
                        else if (column == 1)
                        {
                            w1 = lines[i];
                        }
                        else
                        {
                            wc = lines[i];
                        }

                        Words.Add(new Word(w0, w1, false, false, wc));
                    }
                }
                addToUndoStack(new MultipleChangeEvent(orgList, startPos, startPos + lines.Length));
                clearSavedFlag();
            }
        }
    }
}
