/*
 * Acts as the view model for one vocabulary book. It wraps a Book as Document and mirrors its
 * words in the observable Words list: one WordViewModel per book word, followed by a trailing
 * empty row for entering a new word. Editing, selection, clipboard, undo/redo, sorting, star flags
 * and drag reordering all change the Book first, then rebuild or patch Words and renumber rows
 * through UpdateWordPositions. Selection is read from an injected ISelectionManager and cached in
 * three lazily built fields that are dropped on every selection change. Quiz, import, example,
 * settings and online lookup commands pass the book, or this view model's ObjectId, to other views
 * through IoC services, while reading, saving and suspend/restore build on the base document
 * class, with StartUpJob deciding what happens on first navigation.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Services.Clipboard;
using com.minera.Mvvm.Services.Dialog;
using com.minera.Mvvm.Services.Dispatcher;
using com.minera.Mvvm.Services.File;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Services.Text;
using com.minera.Mvvm.Services.View;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Utilities.ByteData;
using com.minera.Mvvm.Utilities.Collection;
using com.minera.Mvvm.Utilities.RecentFile;
using com.minera.Mvvm.ViewModels.DocumentBase;
using com.minera.Mvvm.Vokabel.Library.Models.Settings;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Utilities;
using com.minera.Mvvm.Vokabel.Library.ViewModels.OpenExample;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Anagram;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.FlashCard;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.HangMan;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.MultipleChoice;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.NormalQuiz;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument.Header;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument.Import;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument
{
    using Quiz = com.minera.Mvvm.Vokabel.Library.Models.VokabelCore.Quiz;

    /// <summary>
    /// Within this class, only the startup job carries DataMember; the other fields are rebuilt by
    /// VokabelDocumentViewModelInit when OnDeserialized runs after a restore.
    /// </summary>
    [DataContract]
    public class VokabelDocumentViewModel : DocumentBaseViewModel, IViewModelNavigatedTo, IViewModelNavigatedFrom
    {
        #region Fields

        /// <summary>
        /// The clipboard format to use when copy/paste vokabel data.
        /// </summary>
        private const string VokabelClipboardFormat = "MineraVokabel3";

        /// <summary>
        /// The first language column.
        /// </summary>
        internal const int ColumnLanguage0Text = 0;

        /// <summary>
        /// The second language column.
        /// </summary>
        internal const int ColumnLanguage1Text = 1;

        /// <summary>
        /// The comment column.
        /// </summary>
        internal const int ColumnComment = 2;

        /// <summary>
        /// The max column.
        /// </summary>
        private const int MaxColumn = ColumnComment;

        /// <summary>
        /// The max number of items in the recent file list.
        /// </summary>
        public const int RecentFileListSize = 10;

        /// <summary>
        /// A job to do when the view model are created. This property
        /// are serialized so the job will be saved incase of suspending.
        /// </summary>
        [DataMember]
        private StartUpJob _StartUpJob = null;

        /// <summary>
        /// Rows shown in the list: one per book word at the same position, then the empty new-word
        /// row as the last element. NewWordViewObject, AddNewWord, AddWords and UpdateWordPositions
        /// all depend on that row being last.
        /// </summary>
        private PrestoObservableCollection<WordViewModel> _Words;

        /// <summary>
        /// View waiting to be opened by the next OnNavigatedTo; it is set by SetViewToOpenOnFocus
        /// and cleared before opening, so the view is opened only once.
        /// </summary>
        private OpenViewData _ViewToOpenOnFocus;

        /// <summary>
        /// Backing field of Document; assigning through the property rebuilds Words, while writing
        /// this field directly does not.
        /// </summary>
        private Book _Document;

        /// <summary>
        /// Filled lazily by the Settings getter and null until that getter first runs.
        /// </summary>
        public MainSettings _Settings;

        private RecentFileListHelper _RecentFileList;

        /// <summary>
        /// Selection source provided by the view; its SelectionChanged event drives the cached
        /// selection, command enablement and the rows' selected state.
        /// </summary>
        private ISelectionManager _SelectionManager;

        private RelayCommand _CommandCopyLanguage0 = null;

        private RelayCommand _CommandCopyLanguage1 = null;

        private RelayCommand _CommandCopyNotes = null;

        private RelayCommand _CommandPasteLanguage0 = null;

        private RelayCommand _CommandPasteLanguage1 = null;

        private RelayCommand _CommandPasteNotes = null;

        private RelayCommand _CommandPaste = null;

        private RelayCommand _CommandCut = null;

        private RelayCommand _CommandAbout = null;

        private RelayCommand _CommandShowSettings = null;

        private RelayCommand _CommandShowQuizSettings = null;

        private RelayCommand _CommandUndo = null;

        private RelayCommand _CommandRedo = null;

        private RelayCommand _CommandShowDocumentProperties = null;

        /// <summary>
        /// Set of cached selected positions used by IsWordSelected; built with the two fields below
        /// by CreateCachedSelection and reset to null with them by ClearCachedSelection.
        /// </summary>
        private HashSet<int> _CachedSelectedPositionsSet;

        /// <summary>
        /// Cached selected positions in selection-manager order, including the new-word row's
        /// position when it is selected.
        /// </summary>
        private List<int> _CachedSelectedPositions;

        /// <summary>
        /// Cached selector sized to the row count, built from the same positions as the list and
        /// set above.
        /// </summary>
        private MultipleSelectorManager _CachedSelectionManager;

        /// <summary>
        /// Column of the keyboard cursor: 0 (language 0), 1 (language 1) or 2 (comment); the
        /// SelectedColumn setter rejects anything else.
        /// </summary>
        private int _SelectedColumn;

        /// <summary>
        /// Index into Words, not a book position; it may point at the new-word row as the last
        /// index.
        /// </summary>
        private int _SelectedWordListIndex;

        private RelayCommand _CommandStartQuizNormal = null;

        private RelayCommand _CommandStartQuizLearning = null;

        private RelayCommand _CommandStartQuizFlashcard = null;

        private RelayCommand _CommandStartQuizHangman = null;

        private RelayCommand _CommandStartQuizAnagram = null;

        private RelayCommand _CommandStartQuizMultipleChoice = null;

        private RelayCommand _CommandDeleteItems = null;

        private RelayCommand _CommandMoveUp = null;

        private RelayCommand _CommandMoveDown = null;

        /// <summary>
        /// Bound to the list's focus; StopEdit sets it false and then true to make the view give
        /// focus back to the list.
        /// </summary>
        private Boolean _ListHasFocus;

        /// <summary>
        /// Both speakability flags are written only by UpdateSpeakability, from speech settings or
        /// design-mode defaults.
        /// </summary>
        private Boolean _IsLanguage0Speakable;

        private Boolean _IsLanguage1Speakable;

        private RelayCommand _CommandSetStars = null;

        private RelayCommand _CommandClearStars = null;

        private RelayCommand _CommandToggleStars = null;

        private RelayCommand _CommandSwapLanguageData = null;

        private RelayCommand _CommandImportFiles = null;

        /// <summary>
        /// Null means not yet computed; the IsQuizzable getter fills it from Document.isQuizzable
        /// on first read.
        /// </summary>
        private Boolean? _IsQuizzable;

        /// <summary>
        /// Created on first read of OnlineLookUpServiceSearch and reused afterwards.
        /// </summary>
        private OnlineLookUpServiceManager _OnlineLookUpServiceSearch;

        private RelayCommand _CommandLookUpOnlineSearch = null;

        private RelayCommand _CommandLookUpOnlineSearch0 = null;

        private RelayCommand _CommandLookUpOnlineSearch1 = null;

        private RelayCommand _CommandLookUpOnlineSearchComment = null;

        /// <summary>
        /// Created on first read of OnlineLookUpServiceTranslate and reused afterwards.
        /// </summary>
        private OnlineLookUpServiceManager _OnlineLookUpServiceTranslate;

        private RelayCommand _CommandLookUpOnlineTranslate = null;

        private RelayCommand _CommandLookUpOnlineTranslate0 = null;

        private RelayCommand _CommandLookUpOnlineTranslate1 = null;

        private RelayCommand _CommandLookUpOnlineTranslateComment = null;

        #endregion // Fields

        /// <summary>
        /// A delegate to scroll on list.
        /// </summary>
        /// <param name="obj"></param>
        public delegate void ScrollIntoViewDelegate(Object obj);

        /// <summary>
        /// The method to use to scroll into view.
        /// </summary>
        public ScrollIntoViewDelegate ScrollIntoView;

        /// <summary>
        /// This enumeration indicate the exact action to do on start up.
        /// </summary>
        [DataContract]
        public class StartUpJob
        {
            /// <summary>
            /// Kinds of startup work. OnNavigatedTo branches on this value and rewrites it to Close
            /// before awaiting any dialog.
            /// </summary>
            public enum JobTypeEnum
            {
                /// <summary>
                /// The book will be saved.
                /// </summary>
                SaveFile,

                /// <summary>
                /// A view to open a file at start up.
                /// </summary>
                OpenFile,

                /// <summary>
                /// Open a given file at start up.
                /// </summary>
                OpenFileExplicit,

                /// <summary>
                /// Close the view.
                /// </summary>
                Close
            }

            /// <summary>
            /// The job to do at start up.
            /// </summary>
            [DataMember]
            public JobTypeEnum JobType;

            /// <summary>
            /// The file to open at start up, if the startup job
            /// is type OpenFileExplicit. This value cannot be serialized 
            /// so on session restoration, this object will be null.
            /// </summary>
            public IFileReference FileRef;

            /// <summary>
            /// FileRef defaults to null; only the OpenFileExplicit branch of OnNavigatedTo reads
            /// it.
            /// </summary>
            public StartUpJob(JobTypeEnum jobtype, IFileReference fileref = null)
            {
                JobType = jobtype;
                FileRef = fileref;
            }
        }

        /// <summary>
        /// Gets the list of words, inclusiong an empty entry for new words.
        /// </summary>
        public PrestoObservableCollection<WordViewModel> Words
        {
            get
            {
                return _Words;
            }

            set
            {
                // Replacing the collection goes through SetPropertyValue so bindings are told
                // about the new instance; UpdateWordList and the add methods change _Words in
                // place instead.
                SetPropertyValue<PrestoObservableCollection<WordViewModel>>(ref _Words, value);
            }
        }
        
        /// <summary>
        /// Update word list, to reflect state in the document.
        /// </summary>
        /// <param name="resetNewObject">If set, the new word will not have a position anymore.</param>
        internal void UpdateWordList(Boolean resetNewObject = false)
        {
            // The current new-word row is kept so text already typed into it survives the rebuild,
            // unless the caller asks for a reset.
            WordViewModel oldnewwordviewobject = NewWordViewObject;
            _Words.Clear();

            // A fresh empty row is created when there was none (the list was empty) or a reset is
            // requested; otherwise the old row is reused but deselected.
            if (oldnewwordviewobject == null || resetNewObject)
            {
                oldnewwordviewobject = new WordViewModel(this);
            }
            else
            {
                oldnewwordviewobject.IsSelected = false;
            }

            // Rows are collected first and added with one AddRange; for book word i the row gets
            // both WordPos i and ListIndex i.
            List<WordViewModel> list = new List<WordViewModel>();
            for (int i = 0; i < Document.Words.Count; i++)
            {
                list.Add(new WordViewModel(this, i, i));
            }
            
            _Words.AddRange(list);
            _Words.Add(oldnewwordviewobject);

            // The new-word row's ListIndex is its place at the end, e.g. 7 when the book holds 7
            // words and Words holds 8 rows.
            NewWordViewObject.ListIndex = _Words.Count - 1;
            
            // IsQuizzable is assigned directly here, so a full rebuild always refreshes it, even
            // in the cases OnNumberOfWordsChanged below would not recompute.
            IsQuizzable = Document.isQuizzable();

            OnNumberOfWordsChanged(true);
        }

        /// <summary>
        /// Add a new word.
        /// </summary>
        /// <param name="word0"></param>
        /// <param name="word1"></param>
        /// <param name="language0flagged"></param>
        /// <param name="language1flagged"></param>
        /// <param name="comment"></param>
        internal void AddNewWord(string word0, string word1, bool language0flagged, 
            bool language1flagged, string comment)
        {
            // The word is appended to the book first, so Document.Words.Count - 1 is its position
            // in the lines below.
            Document.addWord(word0, word1, language0flagged, language1flagged, comment);

            // The last row is the new-word row that was just filled in. It is replaced by a row
            // bound to the appended book word, and a fresh empty row is added. Example: with 4
            // book words, after the add the book has 5, the row at index 4 gets WordPos 4 and the
            // empty row sits at index 5.
            _Words.RemoveAt(Words.Count - 1);
            _Words.Add(new WordViewModel(this, Document.Words.Count - 1, Document.Words.Count - 1));
            _Words.Add(new WordViewModel(this));

            NewWordViewObject.ListIndex = _Words.Count - 1;

            OnNumberOfWordsChanged(true);
        }

        /// <summary>
        /// Trailing empty row used to type a new word, or null when Words holds no rows at all.
        /// </summary>
        private WordViewModel NewWordViewObject
        {
            get
            {
                if (Words.Count <= 0)
                {
                    return null;
                }

                return Words.Last();
            }
        }

        /// <summary>
        /// Create a new document.
        /// </summary>
        public VokabelDocumentViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Create a new document.
        /// </summary>
        public VokabelDocumentViewModel(Book startBook)
        {           
            // Initialisation lives in a separate method so that OnDeserialized can run the same
            // steps after a restore.
            VokabelDocumentViewModelInit(startBook);

            // Design mode passes no settings resolver; RecentFileListSize is given as the list
            // size and this view model as the owner.
            RecentFileList = new RecentFileListHelper(
                IsInDesignMode ? null : IoC.Resolve<ISettingsTypeResolver>(),
                RecentFileListSize,
                this);
        }

        /// <summary>
        /// Set the book.
        /// </summary>
        /// <param name="book"></param>
        public void SetBook(Book book)
        {
            // Close active running quiz/open example/import if any.
            StartCreateNewDocument();

            // The Document setter rebuilds Words only when the book changes. InitDocument then
            // hooks the language events, and the final rebuild with a reset row also runs when the
            // same book instance is passed.
            Document = book;
            InitDocument();

            UpdateWordList(true);
        }

        protected override void OnNewDocumentCreatedFromMenu()
        {
            if (Platform.IsWindowsDesktop)
            {
                // Normally documet properties will be shown when a new
                // document is created, but not when it's created through
                // the file menu.
                ExecuteCommandShowDocumentProperties();
            }
        }

        /// <summary>
        /// Constructor/initalization of a new object.
        /// </summary>
        private void VokabelDocumentViewModelInit(Book startBook)
        {
            // Words must exist before Document is set, because the Document setter calls
            // UpdateWordList, which clears _Words.
            _Words = new PrestoObservableCollection<WordViewModel>();

            if (startBook != null)
            {
                Document = startBook;
                InitDocument();
            }
            else
            {
                // CreateNewDocument, overridden below, builds a book from the default document
                // settings.
                CreateNewDocument();
            }

            if (!IsInDesignMode)
            {
                // Paste commands are enabled from the clipboard content, so each clipboard change
                // re-raises their CanExecute.
                IoC.Resolve<IClipboardManager>().OnClipboardChanged += delegate(object sender, EventArgs e)
                {
                    CommandPaste.RaiseCanExecuteChanged();
                    CommandPasteLanguage0.RaiseCanExecuteChanged();
                    CommandPasteLanguage1.RaiseCanExecuteChanged();
                    CommandPasteNotes.RaiseCanExecuteChanged();
                };
            }
            else
            {
                // Design-time sample data: a book with thirty words, where the second row is
                // editing and selected, gives the designer surface a populated list.
                Document = new Book();
                Document.Author = "Mr Q!";
                Document.Comment = "My comment about this book";
                Document.Language0 = "English";
                Document.Language1 = "Swedish";
                
                for (int i = 0; i < 10; i++)
                {
                    Document.Words.Add(new Word("Hi*Hi hi", "Hej", false, true, "A comment about this word"));
                    Document.Words.Add(new Word("Hi*Hi hi", "Hej*Hallå * tjenare", false, true, "A comment about this word"));
                    Document.Words.Add(new Word("Bye", "Adjö", false, false, "A second comment"));
                }

                UpdateWordList(resetNewObject: true);

                Words[1].StartEdit();

                SelectedWordListIndex = 1;
                // Row 1 is added directly to the cached selection set, which IsWordSelected reads.
                CachedSelectedPositionsSet.Add(1);
            }
        }

        /// <summary>
        /// Reports the serializing type the base class uses for this view model.
        /// </summary>
        public override ObjectSerializingType SerializingType
        {
            get
            {
                return ObjectSerializingType.Global;
            }
        }

        /// <summary>
        /// Called just before the application is suspending. Save document to make sure
        /// user data isn't lost. If the document is corrupt at restore time, document will
        /// be closed again anyway.
        /// </summary>
        /// <param name="context"></param>
        protected override void OnSerializing(StreamingContext context)
        {
            // NOTE!!! Don't forget to update documentation about session handling
            // when you are changing this code.

            base.OnSerializing(context);

            // Only a dirty document that already has a file is saved; Wait blocks the serializing
            // thread until the save task has finished.
            if (IsDocumentDirty && ActiveFile != null)
            {
                this.SaveFileAsync(this.ActiveFile, true, true).Wait();
            }
        }

        /// <summary>
        /// Called when the object should be deserialized.
        /// </summary>
        /// <param name="context"></param>
        protected override void OnDeserialized(StreamingContext context)
        {
            // NOTE!!! Don't forget to update documentation about session handling
            // when you are changing this code.

            base.OnDeserialized(context);

            // Every field except the startup job is rebuilt first, which starts from a new empty
            // document before the file is read again.
            VokabelDocumentViewModelInit(null);
            
            if (ActiveFile != null)
            {
                // Change time recorded before suspension, compared below with the time read from
                // the file now.
                DateTime? oldLastFileChanged = LastFileChangedTime;

                // Each restore step that fails throws instead of returning a value, so a failed
                // restore surfaces as an exception from deserialization.
                if (!ActiveFile.UpdateFileNameSync())
                {
                    throw new Exception("Failed to update file name on restoring.");
                }

                if (!ActiveFile.UpdateLatestChangedTimeSync())
                {
                    throw new Exception("Failed to update latest changed time on restoring.");
                }

                // Throw exception if the file was changed.
                if (oldLastFileChanged != ActiveFile.LatestChangedTime)
                {
                    throw new Exception("File was changed since last time it was open.");
                }

                // runSynced together with Wait makes the file read finish before OnDeserialized
                // returns; a false result means the read failed.
                Task<bool> readFileTask = this.ReadFile(ActiveFile, runSynced: true);
                readFileTask.Wait();

                if (!readFileTask.Result)
                {
                    throw new Exception("Failed to read file on restoring.");
                }
            }
        }

        /// <summary>
        /// Stores a view description that OnNavigatedTo opens on the next navigation into this
        /// view.
        /// </summary>
        public void SetViewToOpenOnFocus(OpenViewData viewdata)
        {
            _ViewToOpenOnFocus = viewdata;
        }

        /// <summary>
        /// Passing null clears the job, as OnNavigatedTo does after a successful startup dialog.
        /// </summary>
        public void SetStartupJob(StartUpJob job)
        {
            _StartUpJob = job;
        }
        
        /// <summary>
        /// Called by application before we navigate in to this view.
        /// </summary>
        public async void OnNavigatedTo(NavigationToReason navigationReason)
        {
            // NOTE!!! Don't forget to update documentation about session handling
            // when you are changing this code.

            if (_ViewToOpenOnFocus != null)
            {
                // The pending view is copied and cleared before awaiting, so a second navigation
                // during the await does not open it again.
                OpenViewData viewData = _ViewToOpenOnFocus;
                _ViewToOpenOnFocus = null;

                // The view is opened from a worker task through the dispatcher service, which
                // routes the OpenView call to the UI thread.
                await Task.Run(() =>
                {
                    IoC.Resolve<IDispatcherService>().CheckBeginInvokeOnUI(delegate
                    {
                        IoC.Resolve<IViewOpener>().OpenView(viewData);
                    });
                });
            }

            if (_StartUpJob != null)
            {
                if (_StartUpJob.JobType == StartUpJob.JobTypeEnum.SaveFile)
                {
                    // The job is rewritten to Close before the dialog is awaited. If the view
                    // model is serialized while the dialog is open, the saved job closes the view
                    // on restore instead of running the dialog again.
                    _StartUpJob.JobType = StartUpJob.JobTypeEnum.Close;

                    // Cancelling or failing the save closes this view; on success the job is
                    // cleared and the document properties view is opened.
                    Boolean result = await this.AskForFilenameAndSaveAsync(false);

                    if (!result)
                    {
                        Close();
                        return;
                    }
                    else
                    {
                        SetStartupJob(null);

                        ExecuteCommandShowDocumentProperties();
                    }
                }
                else if (_StartUpJob.JobType == StartUpJob.JobTypeEnum.OpenFile)
                {
                    // Same pattern as SaveFile: a cancelled or failed open dialog closes the view,
                    // success clears the job.
                    _StartUpJob.JobType = StartUpJob.JobTypeEnum.Close;

                    Boolean result = await this.ShowOpenFileDialogAsync();

                    if (!result)
                    {
                        Close();
                        return;
                    }
                    else
                    {
                        SetStartupJob(null);
                    }
                }
                else if (_StartUpJob.JobType == StartUpJob.JobTypeEnum.OpenFileExplicit)
                {
                    // CloseIfBusyStateCancelled is true only while the explicit file is read, and
                    // is reset after a successful read.
                    _StartUpJob.JobType = StartUpJob.JobTypeEnum.Close;
                    CloseIfBusyStateCancelled = true;

                    Boolean result = await ReadFileCloseIfClosedCall(_StartUpJob.FileRef);

                    if (!result)
                    {
                        Close();
                        return;
                    }
                    else
                    {
                        CloseIfBusyStateCancelled = false;
                        SetStartupJob(null);
                    }
                }
                else if (_StartUpJob.JobType == StartUpJob.JobTypeEnum.Close)
                {
                    // Reached when a job was stored as Close, for example one restored while a
                    // startup dialog above was still open.
                    Close();
                }
            }

            // Some words might have been flagged/unflagged during building in.
            if (Words != null)
            {
                foreach (WordViewModel word in Words)
                {
                    word.NotifyFlagChanged();
                }

                // Undo and redo availability is re-read from the book's history on every
                // navigation in.
                UpdateUndoRedoState();
            }

            // The speech handler is attached on each navigation in and removed in OnNavigatedFrom,
            // and speakability is refreshed right away for the current languages.
            IoC.Resolve<SpeechSettings>().OnSpeechSettingChanged += VokabelDocumentViewModel_OnSpeechSettingChanged;
            UpdateSpeakability();
        }

        /// <summary>
        /// Called by application after we navigate out from this view.
        /// </summary>
        public void OnNavigatedFrom(NavigationFromReason navigationReason)
        {
            // NOTE!!! Don't forget to update documentation about session handling
            // when you are changing this code.

            if (navigationReason == NavigationFromReason.CurrentViewClosed &&
                ObjectId != null)
            {
                // Remove the object from shared objects, to avoid memory leak.
                IoC.Resolve<SharedObjects>().Objects.Remove(ObjectId);
            }

            // Counterpart of the subscription made in OnNavigatedTo.
            IoC.Resolve<SpeechSettings>().OnSpeechSettingChanged -= VokabelDocumentViewModel_OnSpeechSettingChanged;
        }

        /// <summary>
        /// The current document.
        /// </summary>
        public Book Document
        {
            get
            {
                return _Document;
            }

            set
            {
                // The word list is rebuilt with a fresh new-word row only when SetPropertyValue
                // reports a change.
                if (SetPropertyValue<Book>(ref _Document, value))
                {
                    UpdateWordList(true);
                }
            }
        }
        
        /// <summary>
        /// Gets the main setting object.
        /// </summary>
        public MainSettings Settings
        {
            get
            {
                // Lookup order: the cached value, then the IoC-registered MainSettings, then a new
                // MainSettings that reads its stored values; the result is cached either way.
                if (_Settings != null)
                {
                    return _Settings;
                }

                if (IoC.IsRegistred<MainSettings>())
                {
                    _Settings = IoC.Resolve<MainSettings>();
                }

                if (_Settings == null)
                {
                    _Settings = new MainSettings();
                    _Settings.ReadSettings();
                }

                return _Settings;
            }
        }

        /// <summary>
        /// Gets document name.
        /// </summary>
        public String WindowTitle
        {
            get
            {
                // With a file open the title includes the short file name; otherwise it is the
                // application name.
                if (ActiveFile != null)
                {
                    return String.Format(T.EditorWindowTitleWithFile, ActiveShortFileName);
                }

                return T.AppName;
            }
        }

        /// <summary>
        /// Gets list with recent files.
        /// </summary>
        public RecentFileListHelper RecentFileList
        {
            get
            {
                return _RecentFileList;
            }

            set
            {
                SetPropertyValue<RecentFileListHelper>(ref _RecentFileList, value);
            }
        }

        /// <summary>
        /// Localized string resources used by the getters and dialogs in this view model.
        /// </summary>
        public Strings T
        {
            get
            {
                return Strings.Instance;
            }
        }

        public String SharePropertyTitle
        {
            get
            {
                // The comment form of the title is used only when the book comment is non-empty;
                // both forms include the two language names.
                if (String.IsNullOrEmpty(Document.Comment))
                {
                    return String.Format(T.SharePropertyTitle, Document.Language0, Document.Language1);
                }
                else
                {
                    return String.Format(T.SharePropertyTitleWithComment, Document.Language0, Document.Language1,
                        Document.Comment);
                }
            }
        }

        public String ShareProperyDescription
        {
            get
            {
                // Builds a multi-line text: the language pair line first, then one line for the
                // author and one for the comment, each added only when that value is non-empty.
                StringBuilder str = new StringBuilder();

                str.AppendLine(String.Format(T.SharePropertyTitle, Document.Language0, Document.Language1));

                if (!String.IsNullOrEmpty(Document.Author))
                {
                    str.AppendLine(String.Format(T.SharePropertyDescriptionLine1Author, Document.Author));
                }

                if (!String.IsNullOrEmpty(Document.Comment))
                {
                    str.AppendLine(String.Format(T.SharePropertyDescriptionLine1Author, Document.Comment));
                }

                return str.ToString();
            }
        }

        public ISelectionManager SelectionManager
        {
            get
            {
                return _SelectionManager;
            }
            set
            {
                // The handler is attached to the new manager whenever the value changes; a null
                // manager gets no handler.
                if (SetPropertyValue(ref _SelectionManager, value))
                {
                    if (_SelectionManager != null)
                    {
                        _SelectionManager.SelectionChanged += this._SelectionManager_SelectionChanged;
                    }
                }
            }
        }

        protected override Boolean IsDocumentDirty
        {
            get
            {
                // Dirtiness lives on the book, so replacing Document changes what this property
                // reports.
                return Document.IsDirty;
            }

            set
            {
                Document.IsDirty = value;
            }
        }

        /// <summary>
        /// Get a text describing what we are doing.
        /// </summary>
        public override String BusyText
        {
            get
            {
                // Picks the text from the base BusyState; any state other than reading or saving
                // shows the idle text.
                if (BusyState == BusyStateEnum.ReadingFile)
                {
                    return T.Editor_BusyMode_Reading;
                }
                else if (BusyState == BusyStateEnum.SavingFile)
                {
                    return T.Editor_BusyMode_Saving;
                }

                return T.Editor_BusyMode_Idle;
            }
        }

        /// <summary>
        /// True if the document should be saved when system is closing
        /// the file (if the document is dirty).
        /// </summary>
        protected override Boolean AutoSaveOnClose
        {
            get
            {
                // Whether the base class saves a dirty document on close follows the behaviour
                // settings.
                return BehaviourSettings.AutoSaveOnClose;
            }
        }

        /// <summary>
        /// Called when active file has been changed.
        /// </summary>
        protected override void OnActiveFileChanged()
        {
            // WindowTitle depends on ActiveFile, so its change notification is raised here.
            NotifyPropertyChanged(() => WindowTitle);
        }

        /// <summary>
        /// Generate a new document.
        /// </summary>
        protected override void CreateNewDocument()
        {
            // Assigning the new book first rebuilds Words through the setter; languages fall back
            // to resource defaults and the author to an empty string when the settings have no
            // value.
            Document = new Book();
            String language0 = DefaultDocumentSettings.Language0 ?? T.DefaultSetting_Language0;
            String language1 = DefaultDocumentSettings.Language1 ?? T.DefaultSetting_Language1;
            String author = DefaultDocumentSettings.Author ?? "";

            Document.Language0 = language0;
            Document.Language1 = language1;
            Document.Author = author;
            Document.IsSaved = true;

            InitDocument();
        }

        /// <summary>
        /// Initilaize the document.
        /// </summary>
        private void InitDocument()
        {
            // Speakability depends on the book's languages, so it is refreshed for the new book
            // and again, through the handler below, on every language change.
            UpdateSpeakability();

            // The quiz direction names the languages of the book now open.
            NotifyPropertyChanged(() => Language0To1);
            NotifyPropertyChanged(() => Language1To0);

            // A handler is attached each time InitDocument runs for a book, so any later language
            // change updates speakability and both direction labels.
            Document.OnLanguageSettingChanged += delegate(Object sender, EventArgs e)
            {
                UpdateSpeakability();

                NotifyPropertyChanged(() => Language0To1);
                NotifyPropertyChanged(() => Language1To0);
            };
        }

        public String Language0To1
        {
            get
            {
                // Example: Language0 "English" and Language1 "Swedish" give "English → Swedish";
                // Language1To0 gives the reverse.
                return Document.Language0 + " → " + Document.Language1;
            }
        }

        public String Language1To0
        {
            get
            {
                return Document.Language1 + " → " + Document.Language0;
            }
        }

        /// <summary>
        /// Called when a new document should be set on a new document.
        /// </summary>
        /// <param name="document"></param>
        protected override void SetDocument(Object document)
        {
            // The read result arrives as an object; a value that is not a Book becomes null
            // through the as cast.
            Document = document as Book;
            InitDocument();
        }

        /// <summary>
        /// Suggested name for the save dialog, built from both language names and today's short
        /// date.
        /// </summary>
        public String DefaultFileName
        {
            get
            {
                // Dots in the date become dashes, then every character invalid in file names is
                // removed from the formatted name, e.g. a language name containing '/' loses that
                // character, before the vocabulary extension is appended.
                String date = IoC.Resolve<IDateTimeFormatter>().GetShortDateString(DateTime.Now);
                date = date.Replace(".", "-");

                String filename = String.Format(Strings.Instance.DefaultFileFormat, Document.Language0, Document.Language1, date);

                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    filename = filename.Replace(c.ToString(), "");
                }

                return filename + "." + Strings.Instance.ExtensionVokabelGls;
            }
        }

        protected FileFilter[] OpenFileFilters
        {
            get
            {
                // Desktop Windows adds an all-files filter; other platforms get only the
                // vocabulary and text filters, with the vocabulary filter first.
                FileFilter[] fileFilters = new FileFilter[] { FileFilterSimpleTextFile, FileFilterTextFile };

                if (Platform.IsWindowsDesktop)
                {
                    fileFilters = new FileFilter[] { FileFilterSimpleTextFile, FileFilterTextFile, FileFilterAllFiles };
                }

                return fileFilters;
            }
        }

        protected FileFilter[] SaveFileFilters
        {
            get
            {
                // Saving offers the vocabulary and text formats only, never the all-files filter.
                return new FileFilter[] { FileFilterSimpleTextFile, FileFilterTextFile };
            }
        }

        protected FileFilter FileFilterTextFile
        {
            get
            {
                return new FileFilter("." + T.ExtensionTxt, T.Editor_Dialog_File_Type_TextFile);
            }
        }

        protected FileFilter FileFilterSimpleTextFile
        {
            get
            {
                return new FileFilter("." + T.ExtensionVokabelGls, T.Editor_Dialog_File_Type_VokabelFile);
            }
        }

        protected FileFilter FileFilterAllFiles
        {
            get
            {
                return new FileFilter(".*", T.Editor_Dialog_File_Type_All);
            }
        }

        protected override async Task<IFileReference> SelectFileToOpen()
        {
            IFileReference[] results = await IoC.Resolve<IFileDialogManager>().ShowOpenFileDialogAsync(T.Editor_Dialog_File_Open_Title,
                T.Editor_Dialog_File_Open_OpenButton, ActiveFile, T.Editor_Dialog_File_Type_VokabelFile, this.OpenFileFilters, 
                false);

            // A null result gives null; otherwise the first returned file is used, since the
            // dialog is opened for a single file.
            IFileReference fileRef = results == null ? null : results[0];
            return fileRef;
        }

        protected override async Task<IFileReference> SelectFileToSave()
        {
            // The current file and DefaultFileName are passed so the dialog can start from them.
            IFileReference fileRef = await IoC.Resolve<IFileDialogManager>().ShowSaveFileDialogAsync(T.Editor_Dialog_File_Save_Title,
                T.Editor_Dialog_File_Save_SaveButton, ActiveFile, DefaultFileName, T.Editor_Dialog_File_Type_VokabelFile, 
                this.SaveFileFilters);

            return fileRef;
        }

        protected override async Task<DialogManagerButton> AskIfDocumentShouldBeSaved()
        {
            // Yes/No/Cancel question with a question icon; the chosen button is returned to the
            // caller unchanged.
            DialogManagerButton dlgResult = await IoC.Resolve<IDialogManager>().OpenYesNoCancelDialogAsync(
                T.Editor_Dialog_Question_Save_Title, T.Editor_Dialog_Question_Save, T.GeneralButtonYes, T.GeneralButtonNo,
                T.GeneralButtonCancel, DialogManagerImage.Question,
                DialogManagerButton.Yes, DialogManagerButton.Cancel);

            return dlgResult;
        }

        protected override void SaveDocument(IFileReference filereference, Stream fileStream, CancellationToken cancelToken)
        {
            // Writing is delegated to the book, with the base class supplying the open stream and
            // the cancellation token.
            Document.save(filereference, fileStream, cancelToken);
        }

        protected override Object ReadDocument(IFileReference fileReference, Stream fileStream, CancellationToken cancelToken)
        {
            // A fresh Book is filled from the stream and returned; the current Document is not
            // touched by the read itself.
            Book book = new Book();
            book.ReadFile(fileStream, cancelToken);
            return book;
        }

        protected override void OnReadError(IFileReference file, Exception exception)
        {
            // The message combines the file's user-friendly name with the exception text, and the
            // dialog is not awaited.
            String msg = String.Format(T.Editor_Dialog_File_Open_ErrorMessage, file.UserFriendlyFileName,
                exception.Message);

            ShowErrorMessageAsync(T.Editor_Dialog_File_Open_ErrorTitle, msg);
        }

        protected async override Task<Boolean> OnSaveError(IFileReference file, Exception exception, Boolean askToContinue)
        {
            String title = T.Editor_Dialog_File_Save_ErrorTitle;
            String message;
            Boolean result = false;

            // With askToContinue the user gets a Yes/No warning that defaults to No, and only Yes
            // returns true; otherwise an OK message is shown without waiting and false is
            // returned.
            if (askToContinue)
            {
                message = String.Format(T.Editor_Dialog_File_Save_ErrorMessageAndContinue, file.UserFriendlyFileName,
                    exception.Message);

                DialogManagerButton dlgResult = await IoC.Resolve<IDialogManager>().OpenYesNoDialogAsync(
                    title, message, T.GeneralButtonYes, T.GeneralButtonNo, DialogManagerImage.Warning,
                    DialogManagerButton.No, DialogManagerButton.No);

                if (dlgResult == DialogManagerButton.Yes)
                {
                    result = true;
                }
            }
            else
            {
                message = String.Format(T.Editor_Dialog_File_Save_ErrorMessage, file.UserFriendlyFileName,
                    exception.Message);

                ShowErrorMessageAsync(title, message);
            }

            return result;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and continue while the dialog is open.
        /// </summary>
        protected async void ShowErrorMessageAsync(String title, String message)
        {
            await IoC.Resolve<IDialogManager>().OpenOKDialogAsync(title, message, T.GeneralButtonOK, 
                DialogManagerImage.Warning);
        }

        #region Commands
        public RelayCommand CommandOpenExample
        {
            get
            {
                // Commands are created on first read and then kept, so later
                // RaiseCanExecuteChanged calls reach the same instance the view bound to.
                return _CommandOpenExample ?? (_CommandOpenExample = new RelayCommand(ExecuteCommandOpenExample));
            }
        }

        /// <summary>
        /// Start open example flow.
        /// </summary>
        private async void ExecuteCommandOpenExample()
        {
            // Any edit is committed first, then the user gets a chance to save; a false result
            // from VerifyIfSavedAsync aborts the example flow.
            StopEdit();

            bool success = await this.VerifyIfSavedAsync();

            if (!success)
            {
                return;
            }

            // The example view model receives this document's ObjectId as TargetId and is
            // registered in SharedObjects before its view is opened under its own id.
            OpenExampleViewModel openExampleViewModel = new OpenExampleViewModel();
            openExampleViewModel.TargetId = this.ObjectId;
            IoC.Resolve<SharedObjects>().Add(openExampleViewModel);
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.OpenExampleView, openExampleViewModel, openExampleViewModel.ObjectId);
        }

        private RelayCommand _CommandOpenExample = null;

        public RelayCommand CommandCopy
        {
            get
            {
                return _CommandCopy ??
                  (_CommandCopy = new RelayCommand(ExecuteCommandCopy, CanExecuteCommandCopy));
            }

            private set
            {
                SetPropertyValue<RelayCommand>(ref _CommandCopy, value);
            }
        }

        private void ExecuteCommandCopy()
        {
            // The edit is committed first so the copy contains the text just typed.
            StopEdit();
            CopySelection(false);
        }

        /// <summary>
        /// Copies the selected rows, excluding the new-word row, to the clipboard in two forms at
        /// once: a binary record under VokabelClipboardFormat and tab-separated text. With
        /// deleteSelection set it then removes those rows, which is how cut works.
        /// </summary>
        private void CopySelection(bool deleteSelection)
        {
            ByteDataWriter writer = new ByteDataWriter();
            List<Word> selectedWords = new List<Word>();
            List<int> selectedWordsPositions = new List<int>();
            MultipleSelectorManager selectionManager = GetSelection(selectedWordsPositions);

            // Nothing is written when nothing, or only the new-word row, is selected.
            if (selectionManager.getSelectedCount() > 0)
            {
                // Binary layout, read back in the same order by ExecuteCommandPaste: the row
                // count, then for each word and each of its two languages a flag, the number of
                // alternatives and every alternative string, and finally the comment.
                writer.Add(selectionManager.getSelectedCount());

                // Sorting puts rows in book order no matter in which order they were selected.
                selectedWordsPositions.Sort();

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < selectedWordsPositions.Count; i++)
                {
                    Word word = Document.Words[selectedWordsPositions[i]];
                    // The text form is one line per word: language 0, tab, language 1, tab,
                    // comment.
                    sb.Append(word.Words[0].ToString());
                    sb.Append('\t');
                    sb.Append(word.Words[1].ToString());
                    sb.Append('\t');
                    sb.AppendLine(word.Comment);

                    for (int j = 0; j < 2; j++)
                    {
                        writer.Add(word.Words[j].Flagged);
                        writer.Add(word.Words[j].Words.Length);

                        foreach (String str in word.Words[j].Words)
                        {
                            writer.Add(str);
                        }
                    }

                    writer.Add(word.Comment);

                    selectedWords.Add(word);
                }

                // Both forms go into one clipboard call, so other applications can read plain text
                // while this one reads the binary record.
                IoC.Resolve<IClipboardManager>().SetDataAndText(writer.Data, VokabelClipboardFormat,
                    sb.ToString());

                if (deleteSelection)
                {
                    // The book deletes by selector first, then rows are removed from the end
                    // backwards so earlier indices stay valid; e.g. positions 1 and 3 remove row 3
                    // first, then row 1.
                    Document.deleteWords(selectionManager);

                    for (int i = selectedWordsPositions.Count - 1; i >= 0; i--)
                    {
                        Words.RemoveAt(selectedWordsPositions[i]);
                    }

                    // Rows from the first removed position onward get ListIndex and WordPos values
                    // matching their shifted places.
                    UpdateWordPositions(selectedWordsPositions[0]);
                    OnNumberOfWordsChanged(false);
                }
            }
        }

        /// <summary>
        /// Re-raises CanExecute for redo and undo so the buttons follow the book's history.
        /// </summary>
        public void UpdateUndoRedoState()
        {
            UpdateRedoState();
            UpdateUndoState();
        }

        private Boolean CanExecuteCommandCopy()
        {
            // HasSelection ignores a lone new-word row, so copy is disabled when only that row is
            // selected.
            return HasSelection;
        }

        private RelayCommand _CommandCopy = null;

        public RelayCommand CommandCopyLanguage0
        {
            get
            {
                return _CommandCopyLanguage0 ??
                  (_CommandCopyLanguage0 = new RelayCommand(ExecuteCommandCopyLanguage0, CanExecuteCommandCopyLanguage0));
            }
        }

        private Boolean CanExecuteCommandCopyLanguage0()
        {
            return HasSelection;
        }

        private void ExecuteCommandCopyLanguage0()
        {
            CopyColumn(ColumnLanguage0Text);
        }

        /// <summary>
        /// Copies one column of every selected row as plain text, one line per row in book order;
        /// ids 0 and 1 take that language's text, any other id takes the comment.
        /// </summary>
        private void CopyColumn(int columnid)
        {
            // Stop edit if any.
            StopEdit();

            List<int> selectedWordsPosition = new List<int>();
            GetSelection(selectedWordsPosition);

            if (selectedWordsPosition.Count > 0)
            {
                selectedWordsPosition.Sort();

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < selectedWordsPosition.Count; i++)
                {
                    Word word = Document.Words[selectedWordsPosition[i]];

                    if (columnid == ColumnLanguage0Text ||
                        columnid == ColumnLanguage1Text)
                    {
                        // Indexing word.Words with the column id works because the column
                        // constants 0 and 1 are also the language indices.
                        sb.AppendLine(word.Words[columnid].ToString());
                    }
                    else
                    {
                        sb.AppendLine(word.Comment);
                    }
                }

                IoC.Resolve<IClipboardManager>().SetText(sb.ToString());
            }
        }


        public RelayCommand CommandCopyLanguage1
        {
            get
            {
                return _CommandCopyLanguage1 ??
                  (_CommandCopyLanguage1 = new RelayCommand(ExecuteCommandCopyLanguage1, CanExecuteCommandCopyLanguage1));
            }
        }

        private Boolean CanExecuteCommandCopyLanguage1()
        {
            return HasSelection;
        }

        private void ExecuteCommandCopyLanguage1()
        {
            CopyColumn(ColumnLanguage1Text);
        }


        public RelayCommand CommandCopyNotes
        {
            get
            {
                return _CommandCopyNotes ??
                  (_CommandCopyNotes = new RelayCommand(ExecuteCommandCopyNotes, CanExecuteCommandCopyNotes));
            }
        }

        private Boolean CanExecuteCommandCopyNotes()
        {
            return HasSelection;
        }

        private void ExecuteCommandCopyNotes()
        {
            CopyColumn(ColumnComment);
        }

        public RelayCommand CommandPasteLanguage0
        {
            get
            {
                return _CommandPasteLanguage0 ??
                  (_CommandPasteLanguage0 = new RelayCommand(ExecuteCommandPasteLanguage0, CanExecuteCommandPasteLanguage0));
            }
        }

        private Boolean CanExecuteCommandPasteLanguage0()
        {
            // All three single-column paste commands share the enablement of the full paste
            // command.
            return CanExecuteCommandPaste();
        }

        private void ExecuteCommandPasteLanguage0()
        {
            PasteSingleColumn(ColumnLanguage0Text);
        }

        /// <summary>
        /// Pastes plain text into one column: from each line the text before the first tab or
        /// carriage return is kept and blank ones are dropped. Example: "cat\tkatt\r\ndog\r\n"
        /// yields "cat" and "dog".
        /// </summary>
        private void PasteSingleColumn(int columnId)
        {
            List<String> words = new List<String>();

            if (IoC.Resolve<IClipboardManager>().ContainsText())
            {
                String[] strs = IoC.Resolve<IClipboardManager>().GetText().Split("\n".ToArray());

                foreach (String str in strs)
                {
                    String firstField = str.Split("\t\r".ToArray(), 2)[0];
                    if (!String.IsNullOrWhiteSpace(firstField))
                    {
                        words.Add(firstField);
                    }
                }
            }

            if (words.Count <= 0)
            {
                return;
            }

            // The insert position is the selected list index, which for real rows equals the book
            // position.
            Document.insertLines(words.ToArray(), SelectedWordListIndex, columnId);

            // The list is rebuilt without resetting the new-word row, so text typed into it is
            // kept.
            UpdateWordList();

            OnNumberOfWordsChanged(true);
        }

        public RelayCommand CommandPasteLanguage1
        {
            get
            {
                return _CommandPasteLanguage1 ??
                  (_CommandPasteLanguage1 = new RelayCommand(ExecuteCommandPasteLanguage1, CanExecuteCommandPasteLanguage1));
            }
        }

        private Boolean CanExecuteCommandPasteLanguage1()
        {
            return CanExecuteCommandPaste();
        }

        private void ExecuteCommandPasteLanguage1()
        {
            PasteSingleColumn(ColumnLanguage1Text);
        }


        public RelayCommand CommandPasteNotes
        {
            get
            {
                return _CommandPasteNotes ??
                  (_CommandPasteNotes = new RelayCommand(ExecuteCommandPasteNotes, CanExecuteCommandPasteNotes));
            }
        }

        private Boolean CanExecuteCommandPasteNotes()
        {
            return CanExecuteCommandPaste();
        }

        private void ExecuteCommandPasteNotes()
        {
            PasteSingleColumn(ColumnComment);
        }

        public RelayCommand CommandPaste
        {
            get
            {
                return _CommandPaste ??
                  (_CommandPaste = new RelayCommand(ExecuteCommandPaste, CanExecuteCommandPaste));
            }

            private set
            {
                SetPropertyValue<RelayCommand>(ref _CommandPaste, value);
            }
        }

        /// <summary>
        /// Tries the binary vocabulary format first and falls back to tab-separated text when that
        /// format is absent, not a byte array or unreadable; parsed words are appended to the book
        /// and the list is rebuilt.
        /// </summary>
        private void ExecuteCommandPaste()
        {
            List<Word> words = new List<Word>();
            Boolean usesimplecopy = true;

            if (IoC.Resolve<IClipboardManager>().ContainsData(VokabelClipboardFormat))
            {
                try
                {
                    // Data that is not a byte array leaves usesimplecopy true, so the text form is
                    // tried next.
                    Byte[] data = IoC.Resolve<IClipboardManager>().GetData(VokabelClipboardFormat) as Byte[];

                    if (data != null)
                    {
                        ByteDataReader reader = new ByteDataReader(data);

                        int count = reader.ReadInt32();

                        // These two buffers are reused for every word, but str[j] receives a newly
                        // allocated array per word, so each WordUnit gets its own strings.
                        Boolean[] flagged = new Boolean[2];
                        String[][] str = new String[2][];

                        for (int i = 0; i < count; i++)
                        {
                            for (int j = 0; j < 2; j++)
                            {
                                flagged[j] = reader.ReadBool();

                                int wordscount = reader.ReadInt32();
                                str[j] = new String[wordscount];

                                for (int k = 0; k < wordscount; k++)
                                {
                                    str[j][k] = reader.ReadString();
                                }
                            }

                            String comment = reader.ReadString();

                            Word word = new Word(new WordUnit(str[0], flagged[0]), new WordUnit(str[1], flagged[1]),
                                comment);
                            words.Add(word);
                        }

                        // Set only after the whole record was read without an exception; if
                        // reading throws, the catch empties the list and the text form is tried.
                        usesimplecopy = false;
                    }

                }
                catch (Exception)
                {
                    // Do nothing, try with simple paste.
                    words.Clear();
                }
            }

            // Text parsing walks line by line, and '\r' and '\n' each end a line, so "\r\n" yields
            // an empty line that is skipped. Example: "a\tb\r\nc\td" gives the lines "a\tb", ""
            // and "c\td".
            if (usesimplecopy && IoC.Resolve<IClipboardManager>().ContainsText())
            {
                String text = IoC.Resolve<IClipboardManager>().GetText();

                char[] lineBreaks = "\r\n".ToArray();
                char[] tab = "\t".ToArray();

                if (!String.IsNullOrEmpty(text))
                {
                    int pos = 0;
                    Boolean isLast = false;

                    do
                    {
                        int lineEnd = text.IndexOfAny(lineBreaks, pos);

                        if (lineEnd < 0)
                        {
                            // Without a trailing newline the last line runs to the end of the
                            // text.
                            lineEnd = text.Length;
                            isLast = true;

                            if (lineEnd < pos)
                            {
                                lineEnd = pos;
                            }
                        }

                        String line = text.Substring(pos, lineEnd - pos);

                        // Skips the single break character so the next search starts right after
                        // it.
                        pos = lineEnd + 1;

                        if (line.Length > 0)
                        {
                            // At most three fields: one tab gives a word without comment, two or
                            // more give a comment that holds the rest, further tabs included; a
                            // line without a tab is ignored.
                            string[] strs = line.Split(tab, 3);

                            if (strs.Length == 2)
                            {
                                words.Add(new Word(strs[0], strs[1]));
                            }
                            else if (strs.Length == 3)
                            {
                                words.Add(new Word(strs[0], strs[1], false, false, strs[2]));
                            }
                        }
                    } while (!isLast && pos < text.Length);
                }
            }

            if (words.Count <= 0)
            {
                return;
            }

            // Appends the parsed words to the book; UpdateWordList below clears and rebuilds every
            // row with a fresh new-word row, so the list ends up matching the book.
            Document.addWords(words, false);

            List<WordViewModel> newWords = new List<WordViewModel>();

            for (int i = 0; i < words.Count; i++)
            {
                newWords.Add(new WordViewModel(this, i, i));
            }

            _Words.AddRange(newWords);

            UpdateWordList(resetNewObject: true);
            OnNumberOfWordsChanged(true);
        }

        /// <summary>
        /// Called when the number of words has changed.
        /// </summary>
        /// <param name="wordsWereAdded"></param>
        private void OnNumberOfWordsChanged(Boolean wordsWereAdded)
        {
            // Document.isQuizzable is re-run only when words were added while not quizzable or
            // removed while quizzable; in the other two combinations the stored value is kept.
            if (wordsWereAdded && !IsQuizzable)
            {
                IsQuizzable = Document.isQuizzable();
            }
            else if (!wordsWereAdded && IsQuizzable)
            {
                IsQuizzable = Document.isQuizzable();
            }

            // Undo/redo and every quiz command are re-evaluated after any change in the word
            // count.
            UpdateUndoRedoState();
            NotifyStartQuizEnabilityChanged();
        }

        private Boolean CanExecuteCommandPaste()
        {
            // In design mode paste is reported as possible without reading the clipboard.
            if (IsInDesignMode)
            {
                return true;
            }

            // Either any text or the vocabulary binary format enables paste.
            if (IoC.Resolve<IClipboardManager>().ContainsText())
            {
                return true;
            }

            if (IoC.Resolve<IClipboardManager>().ContainsData(VokabelClipboardFormat))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the cut command.
        /// </summary>
        public RelayCommand CommandCut
        {
            get
            {
                return _CommandCut ??
                  (_CommandCut = new RelayCommand(ExecuteCommandCut, CanExecuteCommandCut));
            }

            private set
            {
                SetPropertyValue<RelayCommand>(ref _CommandCut, value);
            }
        }

        private void ExecuteCommandCut()
        {
            // Cut is a copy followed by deletion of the copied rows.
            CopySelection(true);
        }

        private Boolean CanExecuteCommandCut()
        {
            return HasSelection;
        }

        public RelayCommand CommandAbout
        {
            get
            {
                return _CommandAbout ??
                  (_CommandAbout = new RelayCommand(ExecuteCommandAbout));
            }

            private set
            {
                SetPropertyValue<RelayCommand>(ref _CommandAbout, value);
            }
        }

        private void ExecuteCommandAbout()
        {
            StopEdit();
            // Any edit is committed before the about view opens.
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.AboutView, null);
        }
        
        /// <summary>
        /// Gets the command to do Show settings page.
        /// </summary>
        public RelayCommand CommandShowSettings
        {
            get
            {
                return _CommandShowSettings ??
                  (_CommandShowSettings = new RelayCommand(ExecuteCommandShowSettings));
            }

            private set
            {
                SetPropertyValue<RelayCommand>(ref _CommandShowSettings, value);
            }
        }

        private void ExecuteCommandShowSettings()
        {
            StopEdit();
            // The settings view receives the shared MainSettings from the Settings getter; the
            // quiz settings view below gets the same object.
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.SettingsView, Settings);
        }

        /// <summary>
        /// Gets the command to do Show quiz settings page.
        /// </summary>
        public RelayCommand CommandShowQuizSettings
        {
            get
            {
                return _CommandShowQuizSettings ??
                  (_CommandShowQuizSettings = new RelayCommand(ExecuteCommandShowQuizSettings));
            }

            private set
            {
                SetPropertyValue<RelayCommand>(ref _CommandShowQuizSettings, value);
            }
        }

        private void ExecuteCommandShowQuizSettings()
        {
            StopEdit();
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.QuizSettingsView, Settings);
        }

        /// <summary>
        /// Gets the command to do undo for the last operation.
        /// </summary>
        public RelayCommand CommandUndo
        {
            get
            {
                return _CommandUndo ??
                  (_CommandUndo = new RelayCommand(ExecuteCommandUndoCommand, CanExecuteCommandUndoCommand));
            }
        }

        private Boolean CanExecuteCommandUndoCommand()
        {
            return Document.canUndo();
        }

        private void ExecuteCommandUndoCommand()
        {
            // The guard repeats CanExecute because the Ctrl+Z key path calls this method directly.
            if (!Document.canUndo())
            {
                return;
            }

            // The book returns a position to select after undoing; the list is then rebuilt
            // without resetting the new-word row.
            int pos = Document.undo();

            UpdateWordList();

            // A position outside Words, e.g. -1, selects the last row, which is the new-word row.
            if (pos >= 0 && pos < Words.Count)
            {
                SelectedWordListIndex = pos;
            }
            else
            {
                SelectedWordListIndex = Words.Count - 1;
            }

            UpdateUndoRedoState();

            // ScrollIntoView is set from outside; when it is unset no scrolling happens.
            if (ScrollIntoView != null)
            {
                ScrollIntoView(this.SelectedWord);
            }
        }

        public void UpdateUndoState()
        {
            CommandUndo.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets the command to do redo for the last operation.
        /// </summary>
        public RelayCommand CommandRedo
        {
            get
            {
                return _CommandRedo ??
                  (_CommandRedo = new RelayCommand(ExecuteCommandRedoCommand, CanExecuteCommandRedoCommand));
            }
        }

        private Boolean CanExecuteCommandRedoCommand()
        {
            return Document.canRedo();
        }

        private void ExecuteCommandRedoCommand()
        {
            // Mirrors undo: guard for the Ctrl+Y path, rebuild, select the returned position or
            // fall back to the last row, then scroll.
            if (!Document.canRedo())
            {
                return;
            }

            int pos = Document.redo();
            UpdateWordList();

            if (pos >= 0 && pos < Words.Count)
            {
                SelectedWordListIndex = pos;
            }
            else
            {
                SelectedWordListIndex = Words.Count - 1;
            }

            UpdateUndoRedoState();

            if (ScrollIntoView != null)
            {
                ScrollIntoView(this.SelectedWord);
            }
        }

        public void UpdateRedoState()
        {
            CommandRedo.RaiseCanExecuteChanged();
        }

        public RelayCommand CommandShowDocumentProperties
        {
            get
            {
                return _CommandShowDocumentProperties ??
                  (_CommandShowDocumentProperties = new RelayCommand(ExecuteCommandShowDocumentProperties));
            }
        }

        private void ExecuteCommandShowDocumentProperties()
        {
            // A fresh header view model over the current book is created for each opening.
            VokabelDocumentHeaderViewModel viewmodel = new VokabelDocumentHeaderViewModel(Document);
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.DocumentProperites, viewmodel);
        }

        private void _SelectionManager_SelectionChanged(object sender, EventArgs e)
        {
            // Dropping the cached positions makes the next IsWordSelected call rebuild them from
            // the new selection.
            ClearCachedSelection();

            // Every selection-dependent command re-queries its CanExecute.
            CommandDeleteItems.RaiseCanExecuteChanged();
            CommandMoveUp.RaiseCanExecuteChanged();
            CommandMoveDown.RaiseCanExecuteChanged();
            CommandCopy.RaiseCanExecuteChanged();

            CommandLookUpOnlineSearch.RaiseCanExecuteChanged();
            CommandLookUpOnlineSearch0.RaiseCanExecuteChanged();
            CommandLookUpOnlineSearch1.RaiseCanExecuteChanged();
            CommandLookUpOnlineSearchComment.RaiseCanExecuteChanged();

            CommandLookUpOnlineTranslate.RaiseCanExecuteChanged();
            CommandLookUpOnlineTranslate0.RaiseCanExecuteChanged();
            CommandLookUpOnlineTranslate1.RaiseCanExecuteChanged();
            CommandLookUpOnlineTranslateComment.RaiseCanExecuteChanged();

            CommandCopyLanguage0.RaiseCanExecuteChanged();
            CommandCopyLanguage1.RaiseCanExecuteChanged();
            CommandCopyNotes.RaiseCanExecuteChanged();
            CommandCut.RaiseCanExecuteChanged();

            CommandSetStars.RaiseCanExecuteChanged();
            CommandClearStars.RaiseCanExecuteChanged();
            CommandToggleStars.RaiseCanExecuteChanged();
            CommandSwapLanguageData.RaiseCanExecuteChanged();

            NotifyPropertyChanged(() => HasSelection);
            NotifyPropertyChanged(() => HasMultiSelection);

            // With nothing selected, not even the new-word row, each row's IsSelected is cleared;
            // otherwise each row gets ClearIsSelectedStateKnown instead.
            if (!HasSelectionIncludingNewWord)
            {
                // Remove all selected state know if there is no selection.
                foreach (WordViewModel word in _Words)
                {
                    word.IsSelected = false;
                }
            }
            else
            {
                foreach (WordViewModel word in _Words)
                {
                    word.ClearIsSelectedStateKnown();
                }
            }
        }

        internal Boolean IsWordSelected(WordViewModel word)
        {
            // Looks the row's WordPos up in the cached set, which includes the new-word row's
            // position when that row is selected.
            return CachedSelectedPositionsSet.Contains(word.WordPos);
        }

        private HashSet<int> CachedSelectedPositionsSet
        {
            get
            {
                // Each of the three cache getters builds all three caches together when its own
                // field is null.
                if (_CachedSelectedPositionsSet == null)
                {
                    CreateCachedSelection();
                }

                return _CachedSelectedPositionsSet;
            }
        }

        private List<int> CachedSelectedPositions
        {
            get
            {
                if (_CachedSelectedPositions == null)
                {
                    CreateCachedSelection();
                }

                return _CachedSelectedPositions;
            }
        }

        private MultipleSelectorManager CachedSelectionManager
        {
            get
            {
                if (_CachedSelectionManager == null)
                {
                    CreateCachedSelection();
                }

                return _CachedSelectionManager;
            }
        }

        /// <summary>
        /// Reads the selection including the new-word row and fills a list, a selector and a set
        /// with the same positions; the set serves the per-row lookups of IsWordSelected.
        /// </summary>
        private void CreateCachedSelection()
        {
            _CachedSelectedPositions = new List<int>();
            _CachedSelectionManager = GetSelection(_CachedSelectedPositions, true);

            _CachedSelectedPositionsSet = new HashSet<int>();

            foreach (int pos in _CachedSelectedPositions)
            {
                _CachedSelectedPositionsSet.Add(pos);
            }
        }

        private void ClearCachedSelection()
        {
            // All three caches are reset together so none outlives the selection it came from.
            _CachedSelectedPositions = null;
            _CachedSelectionManager = null;
            _CachedSelectedPositionsSet = null;
        }

        /// <summary>
        /// True if there are a multi selection (more than one row selected). Note
        /// that "new word" object will be ignored.
        /// </summary>
        public Boolean HasMultiSelection
        {
            get
            {
                if (_SelectionManager == null || !_SelectionManager.HasSelection)
                {
                    return false;
                }

                if (_SelectionManager.SelectionCount > 1)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// True if there at least is one selection (one row selected). Note that "new 
        /// word" object will be ignored. This makes it easier to determine if some commands,
        /// like "New" or "Sort" should be enabled or not.
        /// </summary>
        public Boolean HasSelection
        {
            get
            {
                // Two or more selected rows always count; a single row counts only when it is not
                // the new-word row. Example: selecting just the empty row returns false.
                if (_SelectionManager == null || !_SelectionManager.HasSelection)
                {
                    return false;
                }

                if (_SelectionManager.SelectionCount > 1)
                {
                    return true;
                }

                if (!_SelectionManager.Contains(NewWordViewObject))
                {
                    return true;
                }

                return false;
            }
        }

        public Boolean HasSelectionIncludingNewWord
        {
            get
            {
                // Any selected row counts here, including the new-word row alone.
                if (_SelectionManager == null || !_SelectionManager.HasSelection)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Get the selection manager based on UI selection, and a list of positions
        /// selected positions. Note that by default, "new word" view object, will be
        /// ignored except if "includenewword flag" is set.
        /// </summary>
        /// <param name="selectedWordsPositions"></param>
        /// <returns></returns>
        private MultipleSelectorManager GetSelection(List<int> selectedWordsPositions, Boolean includeNewWord = false)
        {
            // The selector is sized to Words.Count, one slot per row including the new-word row.
            MultipleSelectorManager selectionManager = new MultipleSelectorManager(Words.Count);

            // When the requested kind of selection is absent, an empty selector is returned and
            // the list is left untouched.
            if (!includeNewWord)
            {
                if (!HasSelection)
                {
                    return selectionManager;
                }
            }
            else
            {
                if (!HasSelectionIncludingNewWord)
                {
                    return selectionManager;
                }
            }

            // Positions are appended in the selection manager's order; callers sort them when they
            // need book order.
            foreach (WordViewModel word in _SelectionManager)
            {
                if (includeNewWord || !word.IsNewWord)
                {
                    // Each included row toggles its WordPos in the selector and adds the same
                    // value to the caller's list.
                    selectionManager.toggleSelection(word.WordPos);

                    selectedWordsPositions.Add(word.WordPos);
                }
            }

            return selectionManager;
        }

        /// <summary>
        /// Update WordPos everywhere.
        /// </summary>
        /// <param name="firstPos"></param>
        private void UpdateWordPositions(int firstPos)
        {
            // Renumbers every row from firstPos to the end of the list.
            UpdateWordPositions(firstPos, Words.Count - 1);
        }

        /// <summary>
        /// Update WordPos everywhere.
        /// </summary>
        /// <param name="firstPos"></param>
        /// <param name="lastPos"></param>
        private void UpdateWordPositions(int firstPos, int lastPos)
        {
            // The range is clamped to Words, then ListIndex is set for every row in it including
            // the new-word row, but WordPos only up to the row before it. Example: 4 words plus
            // the empty row (5 rows) and firstPos 1 set ListIndex for rows 1 to 4 and WordPos for
            // rows 1 to 3.
            if (lastPos >= Words.Count - 1)
            {
                lastPos = Words.Count - 1;
            }

            if (firstPos < 0)
            {
                firstPos = 0;
            }

            // First update all list indexes.
            for (int i = firstPos; i <= lastPos; i++)
            {
                Words[i].ListIndex = i;
            }

            // Excluding the last row keeps the new-word row's own WordPos unchanged.
            if (lastPos >= Words.Count - 1)
            {
                lastPos = Words.Count - 2;
            }

            // Then update word positions.
            for (int i = firstPos; i <= lastPos; i++)
            {
                Words[i].WordPos = i;
            }
        }

        /// <summary>
        /// Gets or sets selected column.
        /// </summary>
        public int SelectedColumn
        {
            get
            {
                return _SelectedColumn;
            }
            set
            {
                // Values outside 0..MaxColumn are ignored without notification; a real change
                // re-notifies the selected rows and the star commands, which need a language
                // column.
                if (value >= ColumnLanguage0Text && value <= MaxColumn &&
                    SetPropertyValue<int>(ref _SelectedColumn, value))
                {
                    if (this.IsSelectionValid)
                    {
                        foreach (WordViewModel word in Words)
                        {
                            if (word.IsSelected)
                            {
                                word.NotifyColumnSelectionChanged();
                            }
                        }
                    }

                    CommandSetStars.RaiseCanExecuteChanged();
                    CommandClearStars.RaiseCanExecuteChanged();
                    CommandToggleStars.RaiseCanExecuteChanged();
                }
            }
        }

        public void PreviousColumn()
        {
            // Stops at the first language column.
            if (this.SelectedColumn > ColumnLanguage0Text)
            {
                this.SelectedColumn--;
            }
        }

        public void NextColumn()
        {
            // The setter ignores values above MaxColumn, so on the comment column the increment
            // leaves SelectedColumn unchanged.
            if (this.SelectedColumn < MaxColumn + 2)
            {
                this.SelectedColumn++;
            }
        }

        public Boolean IsColumnLanguage0Selected()
        {
            return SelectedColumn == ColumnLanguage0Text;
        }

        public Boolean IsColumnLanguage1Selected()
        {
            return SelectedColumn == ColumnLanguage1Text;
        }

        public Boolean IsColumnCommentSelected()
        {
            return SelectedColumn == ColumnComment;
        }

        /// <summary>
        /// Gets or sets selected word.
        /// </summary>
        public int SelectedWordListIndex
        {
            get
            {
                return _SelectedWordListIndex;
            }
            set
            {
                // Any edit in progress ends before the selection moves, so it is committed to the
                // old row. Ending the new-word row's edit starts one on the next, empty row; that
                // one ends too, so no row is left editing.
                StopEdit();
                StopEdit();

                // The old row is read before the index changes so both the old and the new row can
                // refresh their column highlight.
                WordViewModel oldWord = this.SelectedWord;

                if (SetPropertyValue<int>(ref _SelectedWordListIndex, value))
                {
                    this.NotifyPropertyChanged(() => IsSelectionValid);

                    WordViewModel newWord = this.SelectedWord;

                    if (oldWord != null)
                    {
                        oldWord.NotifyColumnSelectionChanged();
                    }

                    if (newWord != null)
                    {
                        newWord.NotifyColumnSelectionChanged();
                    }
                }
            }
        }

        public Boolean IsSelectionValid
        {
            get
            {
                // Any index from 0 to Words.Count - 1, new-word row included, is valid; -1 or a
                // stale index past the end is not.
                if (SelectedWordListIndex >= 0 && SelectedWordListIndex < Words.Count)
                {
                    return true;
                }

                return false;
            }
        }

        public WordViewModel SelectedWord
        {
            get
            {
                if (IsSelectionValid)
                {
                    // Null whenever the index is invalid, so callers check before using the row.
                    return Words[SelectedWordListIndex];
                }

                return null;
            }
        }

        public Boolean IsEditing
        {
            get
            {
                WordViewModel word = SelectedWord;

                if (word == null)
                {
                    return false;
                }

                return word.IsEditing;
            }
        }

        public void ToggleEdit()
        {
            // Enter and F2 use this to switch the selected row in or out of editing.
            if (IsEditing)
            {
                StopEdit();
            }
            else
            {
                StartEdit(SelectedWordListIndex, '\0');
            }
        }

        /// <summary>
        /// Start edit another item.
        /// </summary>
        /// <param name="index"></param>
        public void StartEdit(int index, char charToAdd = '\0')
        {
            // Committing the current edit first keeps at most one row editing at a time.
            StopEdit();

            // An out-of-range index only ends the current edit.
            if (index >= 0 && index < Words.Count)
            {
                SelectedWordListIndex = index;
                Words[index].StartEdit();

                // A typed character is appended to the first text of the selected column, e.g.
                // pressing 'k' on column 1 with text "ha" gives "hak", and that text gets focus;
                // any column other than 0 or 1 targets the comment.
                if (this.SelectedColumn == ColumnLanguage0Text)
                {
                    if (charToAdd != '\0')
                    {
                        var textModel = Words[index].Language0Strings[0];
                        textModel.Text = textModel.Text + charToAdd;
                    }

                    Words[index].Language0Strings[0].HasFocus = true;
                }
                else if (this.SelectedColumn == ColumnLanguage1Text)
                {
                    if (charToAdd != '\0')
                    {
                        var textModel = Words[index].Language1Strings[0];
                        textModel.Text = textModel.Text + charToAdd;
                    }

                    Words[index].Language1Strings[0].HasFocus = true;
                }
                else
                {
                    if (charToAdd != '\0')
                    {
                        var textModel = Words[index].Comment;
                        textModel.Text = textModel.Text + charToAdd;
                    }

                    Words[index].Comment.HasFocus = true;
                }
            }
        }

        public override void StopEdit()
        {
            // Only acts when the selected row is editing.
            if (IsSelectionValid && SelectedWord.IsEditing)
            {
                // Whether this is the new-word row, and the row count, are read before the edit
                // ends.
                Boolean isNewWord = SelectedWord.IsNewWord;
                int oldWordsCount = Words.Count;

                if (!isNewWord || oldWordsCount == Words.Count)
                {
                    // See AlwaysFocusListViewBehavior. Short answer, word object that 
                    // spans over two lines doesn't get focus correct in UWP. 
                    // By setting ListHasFocus to false first and true again, objects seems to
                    // get focus correct.
                    this.ListHasFocus = false;
                    this.ListHasFocus = true;
                }

                // Ending the edit commits the row's text; for the new-word row the count check
                // below detects whether rows were added.
                SelectedWord.StopEdit();

                
                // When the list grew, selection moves to the fresh last row on column 0 and
                // editing starts there, so entry continues on the next empty row.
                if (isNewWord && oldWordsCount != Words.Count)
                {
                    SelectedWordListIndex = Words.Count - 1;
                    SelectedColumn = ColumnLanguage0Text;
                    StartEdit(SelectedWordListIndex);
                }
                else
                {
                    // Se comments above.
                    this.ListHasFocus = false;
                    this.ListHasFocus = true;
                }

                // Edits can change whether the book is quizzable, so it is recomputed and the quiz
                // commands refreshed.
                IsQuizzable = Document.isQuizzable();
                NotifyStartQuizEnabilityChanged();
            }
        }

        public void CancelEdit()
        {
            // Cancelling goes to the selected row only and, unlike StopEdit, does not touch list
            // focus or quizzability.
            if (IsSelectionValid)
            {
                SelectedWord.CancelEdit();
            }
        }

        /// <summary>
        /// Keys the view forwards to OnKeyPress.
        /// </summary>
        public enum KeyType
        {
            Up,
            Down,
            Left,
            Right,
            F2,
            F5,
            CtrlDot,
            Enter,
            ShiftEnter,
            Escape,
            Space,
            Delete,
            ControlZ,
            ControlY,
            ControlC,
            ControlX,
            ControlV
        }

        /// <summary>
        /// Left and Right change column only outside editing, Up and Down move between text fields
        /// only while editing, Enter, F2 and Escape control editing, F5 and Ctrl+. speak, and the
        /// remaining shortcuts run their commands only when not editing.
        /// </summary>
        public void OnKeyPress(KeyType key)
        {
            if (key == KeyType.Left)
            {
                if (!IsEditing)
                {
                    PreviousColumn();
                }
            }
            else if (key == KeyType.Right)
            {
                if (!IsEditing)
                {
                    NextColumn();
                }
            }
            else if (key == KeyType.Up)
            {
                // Outside editing MoveEditingWordFocus returns false, so Up and Down do nothing
                // here.
                this.MoveEditingWordFocus(false, true);
            }
            else if (key == KeyType.Down)
            {
                this.MoveEditingWordFocus(true, true);
            }
            else if (key == KeyType.ShiftEnter && IsEditing)
            {
                // Shift+Enter while editing calls OnAddRemoveButton for language 0 when a language
                // 0 field has focus, then for language 1 when a language 1 field has focus.
                for (int i = 0; i < this.SelectedWord.Language0Strings.Count; i++)
                {
                    if (this.SelectedWord.Language0Strings[i].HasFocus)
                    {
                        this.SelectedWord.OnAddRemoveButton(
                            this.SelectedWord.Language0Strings[0], true);
                        break;
                    }
                }

                for (int i = 0; i < this.SelectedWord.Language1Strings.Count; i++)
                {
                    if (this.SelectedWord.Language1Strings[i].HasFocus)
                    {
                        this.SelectedWord.OnAddRemoveButton(
                            this.SelectedWord.Language1Strings[0], false);
                        return;
                    }
                }
            }
            else if (key == KeyType.Enter && IsEditing)
            {
                // On the new-word row, Enter in a language 0 field moves focus to the first
                // language 1 field while every language 1 field is blank, instead of ending the
                // edit.
                if (this.SelectedWord == this.NewWordViewObject)
                {
                    // Check if we shouldn't stop in langauge0 instead of stoping.
                    foreach (var textmodel in this.SelectedWord.Language0Strings)
                    {
                        if (textmodel.HasFocus)
                        {
                            // Check if further text is empty.
                            Boolean textIsEmpty = true;
                            foreach (var language1Model in this.SelectedWord.Language1Strings)
                            {
                                if (!String.IsNullOrWhiteSpace(language1Model.Text))
                                {
                                    textIsEmpty = false;
                                }
                            }

                            if (textIsEmpty)
                            {
                                this.SelectedWord.Language1Strings[0].HasFocus = true;
                                return;
                            }
                        }
                    }
                }

                // In every other editing case Enter commits the row.
                StopEdit();
            }
            else if (key == KeyType.Enter || key == KeyType.F2)
            {
                // Enter outside editing and F2 both toggle editing on the selected row.
                ToggleEdit();
            }
            else if (key == KeyType.Escape)
            {
                this.CancelEdit();
            }
            else if (key == KeyType.F5 || key == KeyType.CtrlDot)
            {
                // Speaks the selected row's language for columns 0 and 1; on the comment column it
                // stops any running speech.
                if (this.SelectedWord != null)
                {
                    if (this.SelectedColumn == ColumnLanguage0Text)
                    {
                        this.SelectedWord.Speech(0);
                    }
                    else if (this.SelectedColumn == ColumnLanguage1Text)
                    {
                        this.SelectedWord.Speech(1);
                    }
                    else
                    {
                        SpeechHelper.StopSpeech();
                    }
                }
            }
            else if (key == KeyType.Delete && !IsEditing)
            {
                this.ExecuteCommandDeleteItems();
            }
            else if (key == KeyType.ControlZ && !IsEditing)
            {
                this.ExecuteCommandUndoCommand();
            }
            else if (key == KeyType.ControlY && !IsEditing)
            {
                this.ExecuteCommandRedoCommand();
            }
            else if (key == KeyType.ControlC && !IsEditing)
            {
                this.ExecuteCommandCopy();
            }
            else if (key == KeyType.ControlX && !IsEditing)
            {
                this.ExecuteCommandCut();
            }
            else if (key == KeyType.ControlV && !IsEditing)
            {
                this.ExecuteCommandPaste();
            }
            else if (key == KeyType.Space && !IsEditing)
            {
                // Space toggles stars only when a language column is selected.
                if (this.SelectedColumn == ColumnLanguage0Text ||
                  this.SelectedColumn == ColumnLanguage1Text)
                {
                    this.ChangeStars(ChangeStarMode.Toggle);
                }
            }
        }

        public void OnCharacterPress(char key, Action preStartEditAction)
        {
            // When not editing, a typed character starts editing the selected row with that
            // character appended; preStartEditAction, if given, runs first.
            if (!IsEditing)
            {
                if (preStartEditAction != null)
                {
                    preStartEditAction();
                }

                StartEdit(SelectedWordListIndex, key);
            }
        }

        /// <summary>
        /// If the currently selected item (in the list) is editing, move focus on the item
        /// in text (index0, index1 or comment).
        /// </summary>
        /// <param name="moveForward">True if item should be moved forward.</param>
        private Boolean MoveEditingWordFocus(Boolean moveForward, Boolean inludeComment)
        {
            // Fields are ordered as language 0 alternatives, language 1 alternatives, then
            // optionally the comment, and focus moves one step from the focused field. Example:
            // two language 0 fields, one language 1 field and the comment make four fields; moving
            // forward from index 1 focuses the language 1 field. Stepping past either end returns
            // false.
            if (!IsEditing)
            {
                return false;
            }

            if (SelectedWord == null)
            {
                return false;
            }

            List<BaseTextModel> textModels = new List<BaseTextModel>();
            textModels.AddRange(SelectedWord.Language0Strings.ToArray());
            textModels.AddRange(SelectedWord.Language1Strings.ToArray());

            if (inludeComment)
            {
                textModels.Add(this.SelectedWord.Comment);
            }

            for (int i = 0; i < textModels.Count; i++)
            {
                if (textModels[i].HasFocus)
                {
                    int pos = i + (moveForward ? 1 : -1);

                    if (pos >= 0 && pos < textModels.Count)
                    {
                        textModels[pos].HasFocus = true;
                        return true;
                    }
                }
            }

            return false;
        }

        private void NotifyStartQuizEnabilityChanged()
        {
            // Each quiz command's CanExecute reads IsQuizzable, so all six are refreshed together.
            CommandStartQuizNormal.RaiseCanExecuteChanged();
            CommandStartQuizLearning.RaiseCanExecuteChanged();
            CommandStartQuizFlashcard.RaiseCanExecuteChanged();
            CommandStartQuizHangman.RaiseCanExecuteChanged();
            CommandStartQuizAnagram.RaiseCanExecuteChanged();
            CommandStartQuizMultipleChoice.RaiseCanExecuteChanged();
        }

        public RelayCommand CommandStartQuizNormal
        {
            get
            {
                return _CommandStartQuizNormal ??
                  (_CommandStartQuizNormal = new RelayCommand(ExecuteCommandStartQuizNormal, CanExecuteCommandStartQuizNormal));
            }
        }

        private Boolean CanExecuteCommandStartQuizNormal()
        {
            return IsQuizzable;
        }

        private void ExecuteCommandStartQuizNormal()
        {
            // Commits any edit so the quiz sees current text, then registers the quiz view model
            // in SharedObjects and opens its view by id; the learning command below differs only
            // by passing true.
            this.StopEdit();

            Quiz quiz = CreateQuiz();
            NormalQuizViewModel normalQuizViewModel = new NormalQuizViewModel(quiz, base.ObjectId, false);
            IoC.Resolve<SharedObjects>().Add(normalQuizViewModel);
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.Quiz_Normal, normalQuizViewModel, normalQuizViewModel.ObjectId);
        }

        public RelayCommand CommandStartQuizLearning
        {
            get
            {
                return _CommandStartQuizLearning ??
                  (_CommandStartQuizLearning = new RelayCommand(ExecuteCommandStartQuizLearning, CanExecuteCommandStartQuizLearning));
            }
        }

        private Boolean CanExecuteCommandStartQuizLearning()
        {
            return IsQuizzable;
        }

        private void ExecuteCommandStartQuizLearning()
        {
            this.StopEdit();

            Quiz quiz = CreateQuiz();
            NormalQuizViewModel normalQuizViewModel = new NormalQuizViewModel(quiz, base.ObjectId, true);
            IoC.Resolve<SharedObjects>().Add(normalQuizViewModel);
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.Quiz_Normal, normalQuizViewModel, normalQuizViewModel.ObjectId);
        }

        public RelayCommand CommandStartQuizFlashcard
        {
            get
            {
                return _CommandStartQuizFlashcard ??
                  (_CommandStartQuizFlashcard = new RelayCommand(ExecuteCommandStartQuizFlashcard, CanExecuteCommandStartQuizFlashcard));
            }
        }

        private Boolean CanExecuteCommandStartQuizFlashcard()
        {
            return IsQuizzable;
        }

        private void ExecuteCommandStartQuizFlashcard()
        {
            this.StopEdit();

            // Flashcard, hangman and anagram quizzes follow the same steps with their own view
            // model and view type.
            Quiz quiz = CreateQuiz();
            FlashCardViewModel flashCardViewModel = new FlashCardViewModel(quiz, base.ObjectId);
            IoC.Resolve<SharedObjects>().Add(flashCardViewModel);
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.Quiz_Flashcard, flashCardViewModel, flashCardViewModel.ObjectId);
        }

        public RelayCommand CommandStartQuizHangman
        {
            get
            {
                return _CommandStartQuizHangman ??
                  (_CommandStartQuizHangman = new RelayCommand(ExecuteCommandStartQuizHangman, CanExecuteCommandStartQuizHangman));
            }
        }

        private Boolean CanExecuteCommandStartQuizHangman()
        {
            return IsQuizzable;
        }

        private void ExecuteCommandStartQuizHangman()
        {
            this.StopEdit();

            Quiz quiz = CreateQuiz();
            HangManViewModel hangManViewModel = new HangManViewModel(quiz, base.ObjectId);
            IoC.Resolve<SharedObjects>().Add(hangManViewModel);
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.Quiz_Hangman, hangManViewModel, hangManViewModel.ObjectId);
        }

        public RelayCommand CommandStartQuizAnagram
        {
            get
            {
                return _CommandStartQuizAnagram ??
                  (_CommandStartQuizAnagram = new RelayCommand(ExecuteCommandStartQuizAnagram, CanExecuteCommandStartQuizAnagram));
            }
        }

        private Boolean CanExecuteCommandStartQuizAnagram()
        {
            return IsQuizzable;
        }

        private void ExecuteCommandStartQuizAnagram()
        {
            this.StopEdit();

            Quiz quiz = CreateQuiz();
            AnagramViewModel anagramViewModel = new AnagramViewModel(quiz, base.ObjectId);
            IoC.Resolve<SharedObjects>().Add(anagramViewModel);
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.Quiz_Anagram, anagramViewModel, anagramViewModel.ObjectId);
        }

        public RelayCommand CommandStartQuizMultipleChoice
        {
            get
            {
                return _CommandStartQuizMultipleChoice ??
                  (_CommandStartQuizMultipleChoice = new RelayCommand(ExecuteCommandStartQuizMultipleChoice, CanExecuteCommandStartQuizMultipleChoice));
            }
        }

        private Boolean CanExecuteCommandStartQuizMultipleChoice()
        {
            return IsQuizzable;
        }

        private void ExecuteCommandStartQuizMultipleChoice()
        {
            this.StopEdit();

            // Multiple choice forces case checking and full character checking regardless of the
            // correction settings.
            Quiz quiz = CreateQuiz(forceCheckCasing: true, forceCheckAllCharacters: true);
            MultipleChoiceViewModel multipleChoiceViewModel = new MultipleChoiceViewModel(quiz, base.ObjectId);
            IoC.Resolve<SharedObjects>().Add(multipleChoiceViewModel);
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.Quiz_Alternatives, multipleChoiceViewModel, multipleChoiceViewModel.ObjectId);
        }

        /// <summary>
        /// Gets the command to do delete items.
        /// </summary>
        public RelayCommand CommandDeleteItems
        {
            get
            {
                return _CommandDeleteItems ??
                  (_CommandDeleteItems = new RelayCommand(ExecuteCommandDeleteItems, CanExecuteCommandDeleteItems));
            }
        }

        private Boolean CanExecuteCommandDeleteItems()
        {
            return HasSelection;
        }

        private void ExecuteCommandDeleteItems()
        {
            // The Delete key calls this method directly, so the HasSelection guard repeats
            // CanExecute.
            if (!HasSelection)
            {
                return;
            }

            List<int> selectedWordsPositions = new List<int>();
            MultipleSelectorManager selectionManager = GetSelection(selectedWordsPositions);

            if (selectionManager.getSelectedCount() > 0)
            {
                selectedWordsPositions.Sort();

                // Deletion mirrors cut: book first, then rows removed back to front and renumbered
                // from the first deleted position.
                Document.deleteWords(selectionManager);

                for (int i = selectedWordsPositions.Count - 1; i >= 0; i--)
                {
                    Words.RemoveAt(selectedWordsPositions[i]);
                }

                UpdateWordPositions(selectedWordsPositions[0]);
                OnNumberOfWordsChanged(false);
            }
        }

        /// <summary>
        /// Gets the command to do move up.
        /// </summary>
        public RelayCommand CommandMoveUp
        {
            get
            {
                return _CommandMoveUp ??
                  (_CommandMoveUp = new RelayCommand(ExecuteCommandMoveUp, CanExecuteCommanMoveUp));
            }
        }

        private Boolean CanExecuteCommanMoveUp()
        {
            return HasSelection;
        }

        private void ExecuteCommandMoveUp()
        {
            ExecuteCommandMoveGeneral(true);
        }

        private void ExecuteCommandMoveGeneral(Boolean moveUp)
        {
            // Any edit is committed before rows move; the book receives both the selector and the
            // row list.
            this.StopEdit();
            List<int> selectedWordsPositions = new List<int>();
            MultipleSelectorManager selectionManager = GetSelection(selectedWordsPositions);

            if (selectionManager.getSelectedCount() > 0)
            {
                if (moveUp)
                {
                    Document.moveWordsUp(selectionManager, Words);
                }
                else
                {
                    Document.moveWordsDown(selectionManager, Words);
                }

                selectedWordsPositions.Sort();

                // Renumbering covers the selection plus one row on the side it moved toward:
                // moving positions 2 and 3 up refreshes rows 1 to 3, moving them down refreshes
                // rows 2 to 4.
                UpdateWordPositions(
                    selectedWordsPositions.First() - (moveUp ? 1 : 0),
                    selectedWordsPositions.Last() + (moveUp ? 0 : 1));
                UpdateUndoRedoState();
            }
        }

        /// <summary>
        /// Gets the command to do move down.
        /// </summary>
        public RelayCommand CommandMoveDown
        {
            get
            {
                return _CommandMoveDown ??
                  (_CommandMoveDown = new RelayCommand(ExecuteCommandMoveDown, CanExecuteCommandMoveDown));
            }
        }

        private Boolean CanExecuteCommandMoveDown()
        {
            return HasSelection;
        }

        private void ExecuteCommandMoveDown()
        {
            ExecuteCommandMoveGeneral(false);
        }

        private Quiz CreateQuiz(bool forceCheckCasing = false, bool forceCheckAllCharacters = false)
        {
            QuizSettings quizSettings = IoC.Resolve<QuizSettings>();
            CorrectionSettings corrSettings = new CorrectionSettings();

            // Both settings objects call ReadSettings before their values are used.
            quizSettings.ReadSettings();
            corrSettings.ReadSettings();

            RequizTypeMode requizmode = RequizTypeMode.None;
            int requizmax = 0;

            // The requiz setting maps to a mode and a maximum: AskImmediately gives Immediately
            // with 0, AfterEachQuiz gives AfterQuiz with -1, and the Max1 to Max3 variants give
            // AfterQuiz with 1 to 3; anything else keeps None and 0.
            if (quizSettings.Requiz == QuizSettings.RequizSetting.AskImmediately)
            {
                requizmode = RequizTypeMode.Immediately;
            }
            else if (quizSettings.Requiz == QuizSettings.RequizSetting.AfterEachQuiz)
            {
                requizmode = RequizTypeMode.AfterQuiz;
                requizmax = -1;
            }
            else if (quizSettings.Requiz == QuizSettings.RequizSetting.AfterEachQuizMax1)
            {
                requizmode = RequizTypeMode.AfterQuiz;
                requizmax = 1;
            }
            else if (quizSettings.Requiz == QuizSettings.RequizSetting.AfterEachQuizMax2)
            {
                requizmode = RequizTypeMode.AfterQuiz;
                requizmax = 2;
            }
            else if (quizSettings.Requiz == QuizSettings.RequizSetting.AfterEachQuizMax3)
            {
                requizmode = RequizTypeMode.AfterQuiz;
                requizmax = 3;
            }

            // Flag inclusion: Always gives IncludeFlags with probability 100, Never keeps
            // ExcludeFlags with 0, and any other value gives RandomFlags with the setting's
            // numeric value as probability.
            IncludeFlagMode mode = IncludeFlagMode.ExcludeFlags;
            int probability = 0;

            if (quizSettings.IncludeFlagMode == QuizSettings.IncludeFlags.Always)
            {
                mode = IncludeFlagMode.IncludeFlags;
                probability = 100;
            }
            else if (quizSettings.IncludeFlagMode != QuizSettings.IncludeFlags.Never)
            {
                mode = IncludeFlagMode.RandomFlags;
                probability = (int)quizSettings.IncludeFlagMode;
            }

            // List each word in list.
            int[] selectedWordsPositions = null;

            // Positions are passed only when more than one real row is selected; otherwise null is
            // passed.
            if (HasSelection && _SelectionManager.SelectionCount > 1)
            {
                List<int> selectedWordsPositionsList = new List<int>();
                GetSelection(selectedWordsPositionsList);

                if (selectedWordsPositionsList.Count > 1)
                {
                    selectedWordsPositions = selectedWordsPositionsList.ToArray();
                }
            }

            CharacterCheckingMode characterCheckingMode = corrSettings.CharacterCheckingModeValue;

            if (forceCheckAllCharacters)
            {
                characterCheckingMode = CharacterCheckingMode.All;
            }

            bool checkCase = corrSettings.CheckCase;

            if (forceCheckCasing)
            {
                checkCase = true;
            }

            // The direction is passed as the negation of Language1To0, and the several-answers
            // setting becomes true only for AllAnswersRequired.
            Quiz quiz = new Quiz(Document, quizSettings.QuizCount, quizSettings.QuestionCount,
                requizmode, requizmax, !quizSettings.Language1To0, quizSettings.Order,
                corrSettings.SeveralAnswersSettingMode ==
                CorrectionSettings.SeveralAnswersSetting.AllAnswersRequired,
                mode, probability, characterCheckingMode, checkCase, selectedWordsPositions);
            return quiz;
        }

        public Boolean ListHasFocus
        {
            get
            {
                return _ListHasFocus;
            }
            set
            {
                SetPropertyValue<Boolean>(ref _ListHasFocus, value);
            }
        }

        /// <summary>
        /// Save the current document if it's dirty. Used when we are 
        /// about to suspend the application.
        /// </summary>
        public async Task<Boolean> SaveIfDirty()
        {
            // Unlike OnSerializing this awaits the save; true means a dirty file was saved, false
            // means there was nothing to save.
            if (IsDocumentDirty && ActiveFile != null)
            {
                await this.SaveFileAsync(ActiveFile, false, false);
                return true;
            }

            return false;
        }

        internal void Speech(String text, Int32 languageid)
        {
            // Column 0 speaks with Language0; any other id uses Language1.
            if (languageid == ColumnLanguage0Text)
            {
                SpeechHelper.FindLanguageAndSpeech(text, Document.Language0, false);
            }
            else
            {
                SpeechHelper.FindLanguageAndSpeech(text, Document.Language1, false);
            }
        }

        public Boolean IsLanguage0Speakable
        {
            get
            {
                return _IsLanguage0Speakable;
            }

            set
            {
                SetPropertyValue<Boolean>(ref _IsLanguage0Speakable, value);
            }
        }

        public Boolean IsLanguage1Speakable
        {
            get
            {
                return _IsLanguage1Speakable;
            }

            set
            {
                SetPropertyValue<Boolean>(ref _IsLanguage1Speakable, value);
            }
        }

        /// <summary>
        /// Update speakability for the current language.
        /// </summary>
        private void UpdateSpeakability()
        {
            // Design mode shows language 0 as speakable and language 1 as not, without consulting
            // speech settings.
            if (IsInDesignMode)
            {
                this.IsLanguage0Speakable = true;
                this.IsLanguage1Speakable = false;
                return;
            }

            IoC.Resolve<SpeechSettings>().FindSpeechSetting(Document.Language0, true);
            // Each flag is whether speech settings report an active setting for that language
            // name.
            IsLanguage0Speakable = IoC.Resolve<SpeechSettings>().HasActiveSpeechSetting(Document.Language0);
            IsLanguage1Speakable = IoC.Resolve<SpeechSettings>().HasActiveSpeechSetting(Document.Language1);
        }
        
        private void VokabelDocumentViewModel_OnSpeechSettingChanged(object sender, EventArgs e)
        {
            UpdateSpeakability();
        }

        /// <summary>
        /// Sort words.
        /// </summary>
        /// <param name="language">0 for first langauge, 1 for second.</param>
        public void Sort(int language)
        {
            // The list is rebuilt only when the book reports that sorting changed something.
            if (Document.sort(language))
            {
                UpdateWordList();
                UpdateUndoRedoState();
            }
        }

        public QuizSettings QuizSettings
        {
            get
            {
                if (IsInDesignMode)
                {
                    // Design mode gets a new default object instead of the registered one.
                    return new QuizSettings();
                }

                return IoC.Resolve<QuizSettings>();
            }
        }

        public RelayCommand CommandSetStars
        {
            get
            {
                return _CommandSetStars ??
                  (_CommandSetStars = new RelayCommand(ExecuteCommandSetStars, CanExecuteCommandSetStars));
            }
        }

        private Boolean CanExecuteCommandSetStars()
        {
            // Star commands need a language column and a real selection; the clear and toggle
            // commands reuse this check.
            if (!(SelectedColumn == ColumnLanguage0Text || SelectedColumn == ColumnLanguage1Text))
            {
                return false;
            }

            return HasSelection;
        }

        private void ExecuteCommandSetStars()
        {
            ChangeStars(ChangeStarMode.Set);
        }

        public RelayCommand CommandClearStars
        {
            get
            {
                return _CommandClearStars ??
                  (_CommandClearStars = new RelayCommand(ExecuteCommandClearStars, CanExecuteCommandSetStars));
            }
        }

        private void ExecuteCommandClearStars()
        {
            ChangeStars(ChangeStarMode.Clear);
        }

        public RelayCommand CommandToggleStars
        {
            get
            {
                return _CommandToggleStars ??
                  (_CommandToggleStars = new RelayCommand(ExecuteCommandToggleStars, CanExecuteCommandSetStars));
            }
        }

        private void ExecuteCommandToggleStars()
        {
            ChangeStars(ChangeStarMode.Toggle);
        }

        private enum ChangeStarMode
        {
            Set,
            Clear,
            Toggle
        }

        private void ChangeStars(ChangeStarMode mode)
        {
            // Stop edit if any.
            StopEdit();

            List<int> selectedWordsPosition = new List<int>();
            MultipleSelectorManager selectionManager = GetSelection(selectedWordsPosition);
            selectedWordsPosition.Sort();

            int language = 0;

            // Column 1 targets language 1; every other column targets language 0.
            if (SelectedColumn == ColumnLanguage1Text)
            {
                language = 1;
            }

            // Each mode calls its own book method, and only a true result refreshes the stars of
            // rows from the first to the last selected position, unselected rows between them
            // included.
            if (
              (mode == ChangeStarMode.Set && Document.setStars(selectionManager, language, true)) ||
              (mode == ChangeStarMode.Clear && Document.setStars(selectionManager, language, false)) ||
              (mode == ChangeStarMode.Toggle && Document.multiToggleFlag(selectedWordsPosition.ToArray(), language)))
            {
                int firstPos = selectedWordsPosition[0];
                int lastPos = selectedWordsPosition[selectedWordsPosition.Count - 1];

                UpdateListStars(firstPos, lastPos);
                UpdateUndoRedoState();
            }
        }

        private void UpdateListStars(int firstPos, int lastPos)
        {
            // Reloads only the star state of rows in an inclusive list range.
            for (int i = firstPos; i <= lastPos; i++)
            {
                Words[i].ReadStarsFromBook();
            }
        }

        /// <summary>
        /// Update values in views from values in document model.
        /// </summary>
        /// <param name="firstPos"></param>
        /// <param name="lastPos"></param>
        private void UpdateWordList(int firstPos, int lastPos)
        {
            // Reloads row data from the book for an inclusive list range; the parameterless
            // overload rebuilds the whole list instead.
            for (int i = firstPos; i <= lastPos; i++)
            {
                Words[i].ReadDataFromBook();
            }
        }

        public RelayCommand CommandSwapLanguageData
        {
            get
            {
                return _CommandSwapLanguageData ??
                  (_CommandSwapLanguageData = new RelayCommand(ExecuteCommandSwapLanguageData, CanExecuteCommandSwapLanguageData));
            }
        }

        private Boolean CanExecuteCommandSwapLanguageData()
        {
            return HasSelection;
        }

        private void ExecuteCommandSwapLanguageData()
        {
            // Stop edit if any.
            StopEdit();

            List<int> selectedWordsPosition = new List<int>();
            MultipleSelectorManager selectionManager = GetSelection(selectedWordsPosition);
            selectedWordsPosition.Sort();

            // The swap happens in the book; on success the rows from the first to the last
            // selected position reload their data.
            if (Document.swapLanguageData(selectionManager))
            {
                int firstPos = selectedWordsPosition[0];
                int lastPos = selectedWordsPosition[selectedWordsPosition.Count - 1];

                UpdateWordList(firstPos, lastPos);
                UpdateUndoRedoState();
            }
        }

        /// <summary>
        /// Command to import files.
        /// </summary>
        public RelayCommand CommandImportFiles
        {
            get
            {
                return _CommandImportFiles ??
                  (_CommandImportFiles = new RelayCommand(ExecuteCommandImportFiles));
            }
        }

        private void ExecuteCommandImportFiles()
        {
            // The import view model gets this document's ObjectId and is registered before its
            // view opens under its own id.
            ImportViewModel import = new ImportViewModel(this.ObjectId);
            IoC.Resolve<SharedObjects>().Add(import);
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.ImportView, import, import.ObjectId);
        }

        internal void AddWords(List<Word> wordsToBeAdded, bool removeAllStars)
        {
            // Number of real words before the add, since the last row is the new-word row.
            int oldWordCount = Words.Count - 1;
            Document.addWords(wordsToBeAdded, removeAllStars);

            // The new-word row is lifted out, rows for the appended book words are added, then it
            // is put back last. Example: 3 words plus the empty row; adding 2 creates rows for
            // positions 3 and 4, and the empty row moves to index 5.
            WordViewModel oldWordViewModel = NewWordViewObject;
            Words.Remove(oldWordViewModel);

            for (int i = oldWordCount; i < Document.Words.Count; i++)
            {
                _Words.Add(new WordViewModel(this, i, i));
            }

            Words.Add(oldWordViewModel);

            NewWordViewObject.ListIndex = _Words.Count - 1;

            // Selection moves to the empty row after the words are added.
            SelectedWordListIndex = _Words.Count - 1;
            OnNumberOfWordsChanged(true);
        }

        public List<Word> GetLiveTilesWords()
        {
            // Returns words with at least one alternative in both languages, in random order; an
            // empty list when none qualify.
            List<Word> suggestedWords = new List<Word>();

            // Prefer words where both text is filled in.
            suggestedWords.AddRange(Document.Words.Where(w =>
            w.Words[0].Words.Length > 0 && w.Words[1].Words.Length > 0));

            // Shuffle word list.
            suggestedWords.Shuffle();

            return suggestedWords;
        }

        public Boolean CanSelectionBeDragged
        {
            get
            {
                // Dragging is refused while the new-word row is part of the selection.
                if (_SelectionManager != null && _SelectionManager.Contains(NewWordViewObject))
                {
                    return false;
                }

                return this.HasSelection;
            }
        }

        /// <summary>
        /// Called after the view reorders Words by dragging: the new-word row is moved back to the
        /// end, the old WordPos of each row in its new order is handed to the book, then every row
        /// is renumbered.
        /// </summary>
        public void UpdateDataFromNewWordListOrder()
        {
            if (this.Words.Count <= 0)
            {
                return;
            }

            // In case user has removed active cell, move object down.
            if (!Words[Words.Count - 1].IsNewWord)
            {
                // Rows after the new-word row shift up one place and the new-word row goes to the
                // end.
                for (int i = 0; i < Words.Count; i++)
                {
                    if (Words[i].IsNewWord)
                    {
                        WordViewModel newWordViewModel = Words[i];

                        for (int j = i; j < Words.Count - 1; j++)
                        {
                            Words[j] = Words[j + 1];
                        }

                        Words[Words.Count - 1] = newWordViewModel;
                        break;
                    }
                }
            }

            // Example: rows now ordered word 2, word 0, word 1, new row give positions {2, 0, 1}.
            int[] positions = new int[Words.Count - 1];
            
            for(int i = 0; i < positions.Length; i++)
            {
                positions[i] = Words[i].WordPos;
            }

            Document.setNewWordOrder(positions);

            // Renumbering from 0 makes WordPos and ListIndex match the new book order.
            UpdateWordPositions(0);

            UpdateUndoRedoState();
        }

        /// <summary>
        /// Try to load latest used file if the user havn't opened any file yet.
        /// </summary>
        public void LoadLatestUsedFile()
        {
            // Opens the most recent entry through its own command, only when the list has entries
            // and the first one is valid.
            if (this.RecentFileList.HasRecentFileList &&
                this.RecentFileList.RecentFiles[0].IsValid)
            {
                this.RecentFileList.RecentFiles[0].OpenFileCommand.Execute(null);
            }
        }

        public Boolean IsQuizzable
        {
            get
            {
                // Computed on first read and then kept until the setter replaces it.
                if (_IsQuizzable == null)
                {
                    _IsQuizzable = Document.isQuizzable();
                }

                return _IsQuizzable.Value;
            }
            set
            {
                SetPropertyValue<Boolean?>(ref _IsQuizzable, value);
            }
        }

        public VokabelDocumentHeaderViewModel DocumentHeaderViewModel
        {
            get
            {
                // A new header view model is created on every read.
                return new VokabelDocumentHeaderViewModel(this.Document);
            }
        }

        /// <summary>
        /// Builds a newline-separated query from the selected rows, new-word row included, and
        /// launches it with the manager's selected service. With maxRowCount 1 the first usable
        /// row's first text is taken; larger values join each row's alternatives through WordUnit.
        /// </summary>
        private void LookUpOnline(int column, OnlineLookUpServiceManager manager, int maxRowCount)
        {
            List<int> selectedWordsPosition = new List<int>();

            // Here we might want to check new word object too.
            GetSelection(selectedWordsPosition, includeNewWord: true);

            if (selectedWordsPosition.Count > 0)
            {
                StringBuilder sb = new StringBuilder();

                int count = 0;
                
                // The multi-row format is chosen by maxRowCount alone, even when only one row is
                // selected.
                Boolean multiRow = maxRowCount > 1;

                if (multiRow)
                {
                    // Sort selections, in case the new word is selected, 
                    // new word can be position -1 which in that case are sorted first.
                    selectedWordsPosition.Sort();

                    // Make sure new word is last if selected.
                    if (selectedWordsPosition[0] < 0)
                    {
                        int temp = selectedWordsPosition[0];
                        selectedWordsPosition.RemoveAt(0);
                        selectedWordsPosition.Add(temp);                        
                    }
                }

                for (int i = 0; i < selectedWordsPosition.Count && count < maxRowCount; i++)
                {
                    // A negative position stands for the new-word row, which is read from
                    // NewWordViewObject.
                    WordViewModel word = NewWordViewObject;

                    if(selectedWordsPosition[i] >= 0)
                    {
                        word = Words[selectedWordsPosition[i]];
                    }

                    if (column == ColumnLanguage0Text)
                    {
                        if (multiRow)
                        {
                            // Join into lemma form to get more accurate search.
                            sb.AppendLine(new WordUnit(word.Language0AsVokabelString).ToString());
                            count++;
                        }
                        else if (word.Language0HasWord)
                        {
                            sb.AppendLine(word.Language0Strings[0].Text);
                            count++;
                        }
                    }
                    else if (column == ColumnLanguage1Text)
                    {
                        if (multiRow)
                        {
                            // Join into lemma form to get more accurate search.
                            sb.AppendLine(new WordUnit(word.Language1AsVokabelString).ToString());
                            count++;
                        }
                        else if (word.Language1HasWord)
                        {
                            sb.AppendLine(word.Language1Strings[0].Text);
                            count++;
                        }
                    }
                    else
                    {
                        // The comment column contributes its text even when it is empty.
                        sb.AppendLine(word.Comment.Text);
                        count++;
                    }
                }

                String str = sb.ToString();

                // The trailing newline is removed, so two rows give "a", newline, "b" without a
                // final newline.
                if(str.EndsWith(Environment.NewLine))
                {
                    str = str.Substring(0, str.Length - Environment.NewLine.Length);
                }

                manager.SelectedService.LaunchUrl(str);
            }
        }

        private void LookUpOnlineSearch(int column)
        {
            // Search uses at most one row.
            LookUpOnline(column, this.OnlineLookUpServiceSearch, 1);
        }

        public OnlineLookUpServiceManager OnlineLookUpServiceSearch
        {
            get
            {
                return _OnlineLookUpServiceSearch ?? (_OnlineLookUpServiceSearch = new
                    OnlineLookUpServiceManager(OnlineLookUpServiceManager.ServiceType.Search));
            }
        }
        
        /// <summary>
        /// Gets the command to do search for select items online.
        /// </summary>
        public RelayCommand CommandLookUpOnlineSearch
        {
            get
            {
                return _CommandLookUpOnlineSearch ??
                  (_CommandLookUpOnlineSearch = new RelayCommand(ExecuteCommandLookUpOnlineSearch, CanExecuteCommandLookUpOnlineSearch));
            }
        }

        private bool CanExecuteCommandLookUpOnlineSearch()
        {
            // Search requires exactly one selected row, which may be the new-word row.
            return this.HasSelectionIncludingNewWord && this._SelectionManager.SelectionCount == 1;
        }

        private void ExecuteCommandLookUpOnlineSearch()
        {
            this.LookUpOnlineSearch(this.SelectedColumn);
        }


        public RelayCommand CommandLookUpOnlineSearch0
        {
            get
            {
                return _CommandLookUpOnlineSearch0 ??
                  (_CommandLookUpOnlineSearch0 = new RelayCommand(ExecuteCommandLookUpOnlineSearch0, CanExecuteCommandLookUpOnlineSearch0));
            }
        }

        private bool CanExecuteCommandLookUpOnlineSearch0()
        {
            return this.CanExecuteCommandLookUpOnlineSearch();
        }

        private void ExecuteCommandLookUpOnlineSearch0()
        {
            this.LookUpOnlineSearch(ColumnLanguage0Text);
        }

        public RelayCommand CommandLookUpOnlineSearch1
        {
            get
            {
                return _CommandLookUpOnlineSearch1 ??
                  (_CommandLookUpOnlineSearch1 = new RelayCommand(ExecuteCommandLookUpOnlineSearch1, CanExecuteCommandLookUpOnlineSearch1));
            }
        }

        private bool CanExecuteCommandLookUpOnlineSearch1()
        {
            return this.CanExecuteCommandLookUpOnlineSearch();
        }

        private void ExecuteCommandLookUpOnlineSearch1()
        {
            this.LookUpOnlineSearch(ColumnLanguage1Text);
        }


        public RelayCommand CommandLookUpOnlineSearchComment
        {
            get
            {
                return _CommandLookUpOnlineSearchComment ??
                  (_CommandLookUpOnlineSearchComment = new RelayCommand(ExecuteCommandLookUpOnlineSearchComment, CanExecuteCommandLookUpOnlineSearchComment));
            }
        }

        private bool CanExecuteCommandLookUpOnlineSearchComment()
        {
            return this.CanExecuteCommandLookUpOnlineSearch();
        }

        private void ExecuteCommandLookUpOnlineSearchComment()
        {
            this.LookUpOnlineSearch(ColumnComment);
        }

        private void LookUpOnlineTranslate(int column)
        {
            // Translate takes up to 1000 rows and therefore always uses the multi-row format.
            LookUpOnline(column, this.OnlineLookUpServiceTranslate, 1000);
        }

        public OnlineLookUpServiceManager OnlineLookUpServiceTranslate
        {
            get
            {
                return _OnlineLookUpServiceTranslate ?? (_OnlineLookUpServiceTranslate = new
                    OnlineLookUpServiceManager(OnlineLookUpServiceManager.ServiceType.Translate));
            }
        }

        public RelayCommand CommandLookUpOnlineTranslate
        {
            get
            {
                return _CommandLookUpOnlineTranslate ??
                  (_CommandLookUpOnlineTranslate = new RelayCommand(ExecuteCommandLookUpOnlineTranslate, CanExecuteCommandLookUpOnlineTranslate));
            }
        }

        private bool CanExecuteCommandLookUpOnlineTranslate()
        {
            // Translate needs any selection, a lone new-word row included.
            return this.HasSelectionIncludingNewWord;
        }

        private void ExecuteCommandLookUpOnlineTranslate()
        {
            this.LookUpOnlineTranslate(this.SelectedColumn);
        }

        public RelayCommand CommandLookUpOnlineTranslate0
        {
            get
            {
                return _CommandLookUpOnlineTranslate0 ??
                  (_CommandLookUpOnlineTranslate0 = new RelayCommand(ExecuteCommandLookUpOnlineTranslate0, CanExecuteCommandLookUpOnlineTranslate0));
            }
        }

        private bool CanExecuteCommandLookUpOnlineTranslate0()
        {
            return this.CanExecuteCommandLookUpOnlineTranslate();
        }

        private void ExecuteCommandLookUpOnlineTranslate0()
        {
            this.LookUpOnlineTranslate(ColumnLanguage0Text);
        }

        public RelayCommand CommandLookUpOnlineTranslate1
        {
            get
            {
                return _CommandLookUpOnlineTranslate1 ??
                  (_CommandLookUpOnlineTranslate1 = new RelayCommand(ExecuteCommandLookUpOnlineTranslate1, CanExecuteCommandLookUpOnlineTranslate1));
            }
        }

        private bool CanExecuteCommandLookUpOnlineTranslate1()
        {
            return this.CanExecuteCommandLookUpOnlineTranslate();
        }

        private void ExecuteCommandLookUpOnlineTranslate1()
        {
            this.LookUpOnlineTranslate(ColumnLanguage1Text);
        }

        public RelayCommand CommandLookUpOnlineTranslateComment
        {
            get
            {
                return _CommandLookUpOnlineTranslateComment ??
                  (_CommandLookUpOnlineTranslateComment = new RelayCommand(ExecuteCommandLookUpOnlineTranslateComment, CanExecuteCommandLookUpOnlineTranslateComment));
            }
        }

        private bool CanExecuteCommandLookUpOnlineTranslateComment()
        {
            return this.CanExecuteCommandLookUpOnlineTranslate();
        }

        private void ExecuteCommandLookUpOnlineTranslateComment()
        {
            this.LookUpOnlineTranslate(ColumnComment);
        }

        #endregion Commands
    }
}
