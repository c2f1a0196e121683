/*
 * View model for one vocabulary entry in the document editor: a synonym list for each of two
 * languages, a flag per language, and a comment. It mirrors the Word at index _WordPos of the
 * parent document, and a negative index marks a new row not yet stored. StartEdit opens editing,
 * text edits go into the WordTextModel and CommentTextModel items, and StopEdit writes them back
 * or adds a new word, while CancelEdit reloads. Flag setters change the document at once.
 * Selection is cached from the parent and invalidated by ClearIsSelectedStateKnown. The text
 * models report focus to the parent so it knows the selected column.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Utilities.Gui.List;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument
{
    public class WordViewModel : BaseViewModel, ListSelectionManager<WordViewModel>.ISelectable
    {
        /// <summary>
        /// Owning document view model; the constructor taking a bare Word leaves it null.
        /// </summary>
        private readonly VokabelDocumentViewModel _DocModel;

        /// <summary>
        /// Index into _DocModel.Document.Words; -1 marks a new word that the document does not hold
        /// yet.
        /// </summary>
        private int _WordPos;
        
        private int _ListIndex;

        private bool _IsEditing;

        private RelayCommand _CommandStartEditing;
        
        private RelayCommand _CommandCommitEditing;

        private bool _Language0Flagged;
        
        private bool _Language1Flagged;

        /// <summary>
        /// Synonyms of language 0; the first item carries the "+" button and the others "-", and
        /// ReadWordList keeps at least one item.
        /// </summary>
        private ObservableCollection<WordTextModel> _Language0Strings = new ObservableCollection<WordTextModel>();
        
        private ObservableCollection<WordTextModel> _Language1Strings = new ObservableCollection<WordTextModel>();

        private CommentTextModel _Comment;

        /// <summary>
        /// Builds a blank new row: position -1 and one empty synonym per language with an empty
        /// comment, which is what makes ModeView report New.
        /// </summary>
        public WordViewModel(VokabelDocumentViewModel docModel)
        {
            _DocModel = docModel;
            _WordPos = -1;
            _ListIndex = 0;
            _Comment = new CommentTextModel(this,"");
            _Language0Flagged = false;
            _Language1Flagged = false;
            _Language0Strings.Add(new WordTextModel(this, true, ""));
            _Language1Strings.Add(new WordTextModel(this, false, ""));
        }

        /// <summary>
        /// Binds to an existing document word; _Comment is created first because ReadData writes
        /// its Text.
        /// </summary>
        public WordViewModel(VokabelDocumentViewModel docModel, int wordPos, int listIndex)
        {
            _Comment = new CommentTextModel(this,"");
            _DocModel = docModel;
            _WordPos = wordPos;
            _ListIndex = listIndex;

            ReadData();
        }

        /// <summary>
        /// Loads from a detached Word; _DocModel stays null and _WordPos stays 0, so IsNewWord is
        /// false.
        /// </summary>
        public WordViewModel(Word word)
        {
            _Comment = new CommentTextModel(this,"");
            ReadData(word);
        }

        public int WordPos
        {
            get
            {
                return _WordPos;
            }
            set
            {
                SetPropertyValue(ref _WordPos, value);
            }
        }

        public int ListIndex
        {
            get
            {
                return _ListIndex;
            }
            set
            {
                SetPropertyValue(ref _ListIndex, value);
            }
        }

        /// <summary>
        /// True for any negative position, so both -1 and other negatives count as new.
        /// </summary>
        public bool IsNewWord
        {
            get
            {
                return _WordPos < 0;
            }
        }

        public VokabelDocumentViewModel Parent
        {
            get
            {
                return _DocModel;
            }
        }

        /// <summary>
        /// Calls ToggleEdit only when the parent is not already editing, so a double-click can
        /// start editing but never ends it.
        /// </summary>
        public void OnDoubleClick()
        {
            if (!Parent.IsEditing)
            {
                Parent.ToggleEdit();
            }
        }

        public bool IsEditing
        {
            get
            {
                return _IsEditing;
            }

            set
            {
                // Dependent properties are notified only when SetPropertyValue reports a real
                // change.
                if (SetPropertyValue(ref _IsEditing, value))
                {
                    NotifyPropertyChanged(() => IsSpeakable);
                    NotifyPropertyChanged(() => ModeView);
                    NotifyPropertyChanged(() => ShowComment);
                }
            }
        }

        public enum ViewMode
        {
            View,
            Edit,
            New
        }

        /// <summary>
        /// Edit wins while editing; New needs a new row that is still blank, with exactly one empty
        /// synonym per side and an empty comment. Typing one letter into language 0 of a new row
        /// already turns it into View.
        /// </summary>
        public ViewMode ModeView
        {
            get
            {
                if (IsEditing)
                {
                    return ViewMode.Edit;
                }

                if (IsNewWord && _Language0Strings.Count == 1 &&
                    String.IsNullOrEmpty(_Language0Strings[0].Text) &&
                    _Language1Strings.Count == 1 &&
                    String.IsNullOrEmpty(_Language1Strings[0].Text) &&
                    String.IsNullOrEmpty(Comment.Text))
                {
                    return ViewMode.New;
                }

                return ViewMode.View;
            }
        }

        public bool IsSpeakable
        {
            get
            {
                return !IsEditing && !IsNewWord;
            }
        }

        public RelayCommand CommandStartEditing
        {
            get
            {
                return _CommandStartEditing ?? (_CommandStartEditing = new RelayCommand(ExecuteCommandCommandStartEditing));
            }
        }

        private void ExecuteCommandCommandStartEditing()
        {
            StartEdit();
        }

        public RelayCommand CommandCommitEditing
        {
            get
            {
                return _CommandCommitEditing ?? (_CommandCommitEditing = new RelayCommand(ExecuteCommandCommandCommitEditing));
            }
        }

        private void ExecuteCommandCommandCommitEditing()
        {
            StopEdit();
        }

        /// <summary>
        /// Copies both flags from the document into the fields directly, bypassing the setters so
        /// toggleFlag is not called again, then notifies the bindings; new rows are skipped.
        /// </summary>
        public void NotifyFlagChanged()
        {
            if(!IsNewWord)
            {
                _Language0Flagged = _DocModel.Document.Words[_WordPos].Words[0].Flagged;
                _Language1Flagged = _DocModel.Document.Words[_WordPos].Words[1].Flagged;
                NotifyPropertyChanged(() => Language0Flagged);
                NotifyPropertyChanged(() => Language1Flagged);
            }
        }

        /// <summary>
        /// Same refresh as NotifyFlagChanged: flags are read from the document without going
        /// through the toggling setters.
        /// </summary>
        public void ReadStarsFromBook()
        {
            if (!IsNewWord)
            {
                _Language0Flagged = _DocModel.Document.Words[_WordPos].Words[0].Flagged;
                _Language1Flagged = _DocModel.Document.Words[_WordPos].Words[1].Flagged;
                NotifyPropertyChanged(() => Language0Flagged);
                NotifyPropertyChanged(() => Language1Flagged);
            }
        }

        /// <summary>
        /// Reloads text, comment and flags from the document and notifies every property; does
        /// nothing for a new row.
        /// </summary>
        public void ReadDataFromBook()
        {
            if (!IsNewWord)
            {
                ReadData();
                NotifyAllPropertiesChanged();
            }
        }

        public bool Language0Flagged
        {
            get { return _Language0Flagged; }
            set
            {
                // On change the document flag is toggled rather than set, so this relies on the
                // field and the document agreeing beforehand; for a new row only the field changes
                // and is later passed to AddNewWord.
                if (SetPropertyValue(ref _Language0Flagged, value))
                {
                    if (!IsNewWord)
                    {
                        _DocModel.Document.toggleFlag(_WordPos, 0);
                        UpdateUndoStatus();
                    }
                }
            }
        }


        public bool Language1Flagged
        {
            get { return _Language1Flagged; }
            set
            {
                // Same toggling rule as Language0Flagged, for the language 1 flag.
                if (SetPropertyValue(ref _Language1Flagged, value))
                {
                    if(!IsNewWord)
                    {
                        _DocModel.Document.toggleFlag(_WordPos, 1);
                        UpdateUndoStatus();
                    }
                }
            }
        }

        public CommentTextModel Comment
        {
            get { return _Comment; }
            set
            {
                SetPropertyValue(ref _Comment, value);
            }
        }

        public bool ShowComment 
        {
            get
            {
                // The comment is shown while editing, or outside editing only if it has text.
                bool show = IsEditing || !String.IsNullOrEmpty(_Comment.Text);
                return show;
            }
        }

        public ObservableCollection<WordTextModel> Language0Strings
        {
            get { return _Language0Strings; }
            private set
            {
                SetPropertyValue(ref _Language0Strings, value);
            }
        }

        public ObservableCollection<WordTextModel> Language1Strings
        {
            get { return _Language1Strings; }
            private set
            {
                SetPropertyValue(ref _Language1Strings, value);
            }
        }

        /// <summary>
        /// True when any synonym has non-whitespace text; StopEdit needs this for both languages
        /// before it adds a new word.
        /// </summary>
        internal bool Language0HasWord
        {
            get
            {
                return ListHasWord(_Language0Strings);
            }
        }

        internal bool Language1HasWord
        {
            get
            {
                return ListHasWord(_Language1Strings);
            }
        }

        private bool ListHasWord(ObservableCollection<WordTextModel> strings)
        {
            foreach (WordTextModel wtm in strings)
            {
                if(!String.IsNullOrWhiteSpace(wtm.Text))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Re-raises the three row-and-column selection properties after the parent's column
        /// selection changes.
        /// </summary>
        public void NotifyColumnSelectionChanged()
        {
            NotifyPropertyChanged(() => IsWordAndColumnCommentSelected);
            NotifyPropertyChanged(() => IsWordAndColumnLanguage0Selected);
            NotifyPropertyChanged(() => IsWordAndColumnLanguage1Selected);
        }

        public bool IsWordAndColumnLanguage0Selected
        {
            get
            {
                // A cell counts as selected only when this row is selected and the parent reports
                // language 0 as the selected column.
                return IsSelected && Parent.IsColumnLanguage0Selected();
            }
        }

        public bool IsWordAndColumnLanguage1Selected
        {
            get
            {
                return IsSelected && Parent.IsColumnLanguage1Selected();
            }
        }

        public bool IsWordAndColumnCommentSelected
        {
            get
            {
                return IsSelected && Parent.IsColumnCommentSelected();
            }
        }

        private void ReadData()
        {
            // Does nothing for a new row, since it has no document entry to read from.
            if (!this.IsNewWord)
            {
                Word w = _DocModel.Document.Words[_WordPos];
                ReadData(w);
            }
        }

        /// <summary>
        /// Words[0] feeds language 0 and Words[1] language 1; the flag fields are written directly
        /// so no toggle reaches the document.
        /// </summary>
        private void ReadData(Word word)
        {
            _Comment.Text = word.Comment;
            _Language0Flagged = word.Words[0].Flagged;
            _Language1Flagged = word.Words[1].Flagged;

            ReadWordList(word.Words[0], this._Language0Strings, true);
            ReadWordList(word.Words[1], this._Language1Strings, false);
        }

        /// <summary>
        /// Updates the target list in place instead of replacing it, so existing item objects and
        /// their bindings survive. Extra items are removed from the end, existing ones get new
        /// text, missing ones are appended. Example: 3 items and a unit with 1 word leave one item
        /// holding that word; a unit with no words leaves one item whose text is null.
        /// </summary>
        private void ReadWordList(WordUnit wu, ObservableCollection<WordTextModel> target, bool language0)
        {
            while(target.Count > wu.Words.Length)
            {
                target.RemoveAt(target.Count - 1);
            }

            for(int i = 0; i < wu.Words.Length; i++)
            {
                if(target.Count > i)
                {
                    target[i].Text = wu.Words[i];
                }
                else
                {
                    target.Add(new WordTextModel(this, language0, wu.Words[i]));
                }
            }

            if(target.Count <= 0)
            {
                target.Add(new WordTextModel(this, language0));
            }
        }

        private void UpdateUndoStatus()
        {
            _DocModel.UpdateUndoState();
        }

        /// <summary>
        /// Compares by reference with the first item of the chosen language list; an empty list
        /// gives false.
        /// </summary>
        internal bool IsButtonFirst(WordTextModel text, bool language0)
        {
            ObservableCollection<WordTextModel> text_list = this._Language0Strings;

            if (!language0)
            {
                text_list = this._Language1Strings;
            }

            if (text_list.Count > 0 && text_list[0] == text)
            {
                return true;
            }

            return false;
        }

        public RelayCommand CommandAddSynonymLanguage0
        {
            get
            {
                return this._CommandAddSynonymLanguage0 ?? (this._CommandAddSynonymLanguage0 = 
                    new RelayCommand(ExecuteCommandAddSynonymLanguage0));
            }
        }

        /// <summary>
        /// Ignored outside edit mode; appends an empty synonym and focuses it, and through
        /// OnFocusChanged that also selects the language 0 column.
        /// </summary>
        private void ExecuteCommandAddSynonymLanguage0()
        {
            if (!this.IsEditing)
            {
                return;
            }

            ObservableCollection<WordTextModel> source = this._Language0Strings;
            source.Add(new WordTextModel(this, true, ""));
            source.Last().HasFocus = true;
        }

        public RelayCommand CommandAddSynonymLanguage1
        {
            get
            {
                return this._CommandAddSynonymLanguage1 ?? (this._CommandAddSynonymLanguage1 =
                    new RelayCommand(ExecuteCommandAddSynonymLanguage1));
            }
        }

        /// <summary>
        /// Same as the language 0 variant, for the language 1 list and column.
        /// </summary>
        private void ExecuteCommandAddSynonymLanguage1()
        {
            if (!this.IsEditing)
            {
                return;
            }

            ObservableCollection<WordTextModel> source = this._Language1Strings;
            source.Add(new WordTextModel(this, false, ""));
            source.Last().HasFocus = true;
        }

        /// <summary>
        /// The first item's button appends an empty synonym and focuses it; any other item's button
        /// removes that item and moves focus to the item now at its index, or to the previous one
        /// if the last was removed. Example: with 3 items, removing index 2 leaves 2 items and
        /// focuses index 1. As the first item is never removed here, the list keeps at least one
        /// item and the index stays valid.
        /// </summary>
        internal void OnAddRemoveButton(WordTextModel text, bool language0)
        {
            if (!this.IsEditing)
            {
                return;
            }

            ObservableCollection<WordTextModel> text_list = this._Language0Strings;

            if (!language0)
            {
                text_list = this._Language1Strings;
            }

            if (IsButtonFirst(text, language0))
            {
                text_list.Add(new WordTextModel(this, language0,""));
                text_list[text_list.Count - 1].HasFocus = true;
            }
            else
            {
                int index = text_list.IndexOf(text);

                if (index >= 0)
                {
                    text_list.RemoveAt(index);

                    if (index >= text_list.Count)
                    {
                        index--;
                    }

                    text_list[index].HasFocus = true;
                }
            }
        }

        /// <summary>
        /// Each item gets the separator in front, so the result starts with it: items "a" and "b"
        /// give separator, "a", separator, "b".
        /// </summary>
        public string Language0AsVokabelString
        {
            get {
                string s = "";

                foreach(WordTextModel wtm in Language0Strings)
                {
                    s += WordUnit.SynonymSeparatorString + wtm.Text;
                }

                return s;
            }
        }


        public string Language1AsVokabelString
        {
            get
            {
                string s = "";

                foreach (WordTextModel wtm in Language1Strings)
                {
                    s += WordUnit.SynonymSeparatorString + wtm.Text;
                }

                return s;
            }
        }

        public void StartEdit()
        {
            IsEditing = true;
        }

        /// <summary>
        /// Ends edit mode first so dependent properties refresh, then joins each side with a
        /// leading "*" per item, e.g. "dog" and "hound" give "*dog*hound". An existing word is
        /// written with updateWord, the undo and redo state is refreshed, and the row reloads what
        /// the document now holds. A new row is added through the parent only when both languages
        /// have text; otherwise nothing is stored.
        /// </summary>
        public void StopEdit()
        {
            IsEditing = false;

            string lang0_string = "";

            foreach (WordTextModel wtm in Language0Strings)
            {
                lang0_string += "*" + wtm.Text;
            }

            string lang1_string = "";

            foreach (WordTextModel wtm in Language1Strings)
            {
                lang1_string += "*" + wtm.Text;
            }

            if (!IsNewWord)
            {
                this._DocModel.Document.updateWord(this._WordPos, lang0_string, lang1_string, this.Language0Flagged, this.Language1Flagged, Comment.Text);
                _DocModel.UpdateUndoRedoState();
                this.ReadData();
            }
            else
            {
                if (Language0HasWord && Language1HasWord)
                {
                    _DocModel.AddNewWord(lang0_string, lang1_string, this.Language0Flagged, this.Language1Flagged,Comment.Text);
                }

            }
        }

        /// <summary>
        /// Reloading discards typed changes for an existing word; for a new row ReadData does
        /// nothing, so the typed text stays in the row.
        /// </summary>
        public void CancelEdit()
        {
            IsEditing = false;
            ReadData();
        }

        /// <summary>
        /// Invalidates the cached selection so the next IsSelected read asks the parent again, and
        /// notifies bindings only if the cache was valid.
        /// </summary>
        public void ClearIsSelectedStateKnown()
        {
            if(_IsSelectedStateKnown)
            {
                _IsSelectedStateKnown = false;
                NotifyPropertyChanged(() => IsSelected);
                NotifyPropertyChanged(() => IsWordAndColumnCommentSelected);
                NotifyPropertyChanged(() => IsWordAndColumnLanguage0Selected);
                NotifyPropertyChanged(() => IsWordAndColumnLanguage1Selected);
            }
        }

        /// <summary>
        /// Whether _IsSelected holds a value read from or set for this row; false forces a query of
        /// the parent.
        /// </summary>
        private bool _IsSelectedStateKnown;
        private bool _IsSelected;

        public bool IsSelected 
        { 
            get
            {
                if(!_IsSelectedStateKnown)
                {
                    // Lazy lookup: the parent is asked only on the first read after the cache was
                    // cleared.
                    _IsSelected = _DocModel.IsWordSelected(this);
                    _IsSelectedStateKnown = true;
                }

                return _IsSelected;
            }

            set
            {
                // Also enters when the value is unchanged but the cache was unknown, so an
                // explicit assignment always marks the cache valid and notifies the combined
                // selection properties.
                if (SetPropertyValue(ref _IsSelected, value) || !_IsSelectedStateKnown)
                {
                    _IsSelectedStateKnown = true;
                    _IsSelected = value;
                    NotifyPropertyChanged(() => IsWordAndColumnCommentSelected);
                    NotifyPropertyChanged(() => IsWordAndColumnLanguage0Selected);
                    NotifyPropertyChanged(() => IsWordAndColumnLanguage1Selected);
                }
            }
        }

        private RelayCommand _CommandSpeechLanguage0;
        private RelayCommand _CommandSpeechLanguage1;
        private RelayCommand _CommandAddSynonymLanguage0;
        private RelayCommand _CommandAddSynonymLanguage1;

        public RelayCommand CommandSpeechLanguage0
        {
            get
            {
                return this._CommandSpeechLanguage0 ?? (this._CommandSpeechLanguage0 =
                    new RelayCommand(ExecuteCommandSpeechLanguage0));
            }
        }

        private void ExecuteCommandSpeechLanguage0()
        {
            Speech(0);
        }

        public RelayCommand CommandSpeechLanguage1
        {
            get
            {
                return this._CommandSpeechLanguage1 ?? (this._CommandSpeechLanguage1 =
                    new RelayCommand(ExecuteCommandSpeechLanguage1));
            }
        }

        private void ExecuteCommandSpeechLanguage1()
        {
            Speech(1);
        }

        /// <summary>
        /// Puts each synonym on its own line and passes the text with the language index to the
        /// parent; any index other than 1 speaks language 0.
        /// </summary>
        public void Speech(int languageid)
        {
            StringBuilder builder = new StringBuilder();
            ObservableCollection<WordTextModel> source = this._Language0Strings;
            if (languageid == 1)
            {
                source = this._Language1Strings;
            }
            foreach (WordTextModel wtm in source)
            {
                builder.AppendLine(wtm.Text);
            }
            _DocModel.Speech(builder.ToString(), languageid);
        }
    }

    /// <summary>
    /// Holds editable text and a focus flag; the virtual hooks run only when SetPropertyValue
    /// reports a change.
    /// </summary>
    [DebuggerDisplay("Text = {Text}")]
    public class BaseTextModel : BaseViewModel
    {
        private string _Text;

        private bool _HasFocus;

        public BaseTextModel()
        {
        }

        public BaseTextModel(string text)
        {
            this.Text = text;
        }

        public string Text
        {
            get { return _Text; }
            set
            {
                if (SetPropertyValue(ref _Text, value))
                {
                    OnTextChanged();
                }
            }
        }

        protected virtual void OnTextChanged()
        {

        }

        public bool HasFocus
        {
            get
            {
                return this._HasFocus;
            }

            set
            {
                if (this.SetPropertyValue(ref this._HasFocus, value))
                {
                    this.OnFocusChanged();
                }
            }
        }

        protected virtual void OnFocusChanged()
        {

        }
    }


    /// <summary>
    /// One synonym entry; Language0 tells which of the parent's two lists it belongs to.
    /// </summary>
    [DebuggerDisplay("Text = {Text}")]
    public class WordTextModel : BaseTextModel
    {
        private readonly bool Language0;
       
        private WordViewModel _Parent;

        public WordTextModel(WordViewModel parentModel, bool language0)
        {
            this._Parent = parentModel;
            this.Language0 = language0;
        }

        public WordTextModel(WordViewModel parentModel, bool language0, string text) : base(text)
        {
            this._Parent = parentModel;
            this.Language0 = language0;
        }

        public WordViewModel Parent
        {
            get { return _Parent; }
            private set
            {
                this.SetPropertyValue(ref this._Parent, value);
            }
        }

        /// <summary>
        /// "+" for the first item of its list and "-" for the others, worked out from the parent on
        /// every read.
        /// </summary>
        public string ButtonText
        {
            get
            {
                if (_Parent.IsButtonFirst(this, Language0))
                {
                    return "+";
                }
                else
                {
                    return "-";
                }
            }
        }

        private RelayCommand _AddRemoveCommand;

        public RelayCommand AddRemoveCommand
        {
            get
            {
                return _AddRemoveCommand ?? (_AddRemoveCommand = 
                    new RelayCommand(ExecuteCommandAddRemoveCommand));
            }
        }

        private void ExecuteCommandAddRemoveCommand()
        {
            _Parent.OnAddRemoveButton(this, Language0);
        }

        /// <summary>
        /// Gaining focus selects this item's language column in the document view model; losing
        /// focus changes nothing.
        /// </summary>
        protected override void OnFocusChanged()
        {
            if(HasFocus)
            {
                if (Language0)
                {
                    _Parent.Parent.SelectedColumn = VokabelDocumentViewModel.ColumnLanguage0Text;
                }
                else
                {
                    _Parent.Parent.SelectedColumn = VokabelDocumentViewModel.ColumnLanguage1Text;
                }
            }
        }
    }

    /// <summary>
    /// Comment text of a word; gaining focus selects the comment column in the document view model.
    /// </summary>
    [DebuggerDisplay("Text = {Text}")]
    public class CommentTextModel : BaseTextModel
    {
        private WordViewModel _Parent;

        /// <summary>
        /// Without a text argument Text stays null until set.
        /// </summary>
        public CommentTextModel(WordViewModel parentModel)
        {
            this._Parent = parentModel;
        }

        public CommentTextModel(WordViewModel parentModel, string text) : base(text)
        {
            this._Parent = parentModel;
        }

        protected override void OnFocusChanged()
        {
            if (HasFocus)
            {
                _Parent.Parent.SelectedColumn = VokabelDocumentViewModel.ColumnComment;
            }
        }
    }
}
