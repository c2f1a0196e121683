/*
 * View model for a dialog that lists example vocabulary books from a web service, filters that
 * list by typed words, previews the words of the selected book and opens it in an editor. When the
 * view is entered with an empty list, FetchFileList checks protocol support, downloads the list,
 * localizes, sorts and numbers it, and fills FilteredFiles through ApplyFileListFilter. Selecting
 * a file runs StartFetchFile, which takes the book from a per-instance cache or downloads and
 * caches it. Both fetches share the single _CancelObject field, so starting one cancels whichever
 * is still running. CommandOpen is enabled only once the selected book is loaded, and it hands
 * that book to an existing document or to a new editor view.
 */
using System;
using com.minera.Mvvm.Common;
using System.Collections.ObjectModel;
using com.minera.Mvvm.Services.Dispatcher;
using System.Runtime.Serialization;
using com.minera.Mvvm.Vokabel.Library.Utilities;
using com.minera.Mvvm.Vokabel.Library.Utilities.Http;
using System.Threading;
using com.minera.Mvvm.Utilities.Json;
using com.minera.Mvvm.Utilities.Uri;
using System.Collections.Generic;
using com.minera.Mvvm.Vokabel.Library.Models.Speech;
using System.Linq;
using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Utilities.Localization;
using System.Diagnostics;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Utilities.Collection;
using com.minera.Mvvm.Services.View;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.OpenExample
{
    /// <summary>
    /// Only _TargetId is a data member; everything else is rebuilt by Init after deserialization.
    /// </summary>
    [DataContract]
    public class OpenExampleViewModel : SerializableBaseViewModel, IViewModelNavigatedTo, IViewModelNavigatedFrom, IViewModelCloseEvent, IDisposable
    {
        /// <summary>
        /// Token source of the fetch now running, list or book, or null when none runs; each fetch
        /// keeps its own local copy and checks it after every await to learn whether a newer fetch
        /// cancelled it.
        /// </summary>
        CancellationTokenSource _CancelObject;

        /// <summary>
        /// ObjectId of a VokabelDocumentViewModel in SharedObjects that should receive the opened
        /// book; when null, ExecuteCommandOpen creates a new document instead.
        /// </summary>
        [DataMember]
        string _TargetId;

        /// <summary>
        /// Books keyed by VokabelBookID, filled only by successful downloads in StartFetchFile, so
        /// selecting a book again reuses the same Book instance without a request.
        /// </summary>
        Dictionary<Guid, Models.VokabelCore.Book> _CachedBookList;

        #region Constructors

        /// <summary>
        /// Invoked through ActionHelper.ExecuteAction by both CommandCancel and CommandOpen to
        /// close the view.
        /// </summary>
        public Action OnViewModelClose { get; set; }

        public OpenExampleViewModel()
            : base()
        {
            Init();
        }

        public override ObjectSerializingType SerializingType
        {
            get
            {
                return ObjectSerializingType.NoSerializing;
            }
        }

        public string TargetId
        {
            get
            {
                return _TargetId;
            }

            set
            {
                SetPropertyValue(ref _TargetId, value);
            }
        }

        #endregion

        #region Destructor

        ~OpenExampleViewModel()
        {
            // Passes false so the finalizer does not touch the search timer; only an explicit
            // Dispose releases it.
            Dispose(false);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            // After an explicit dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the search timer is released here; OnNavigatedFrom calls Dispose when the view
            // is closed.
            if (disposing)
            {
                // Dispose managed resource.
                if (SearchTimer != null)
                {
                    SearchTimer.Dispose();
                }
            }
        }

        #endregion

        #region Initialization

        void Init()
        {
            // Every collection is created fresh here, so after deserialization the lists start
            // empty and OnNavigatedTo fetches the file list again.
            _Files = new PrestoObservableCollection<ViewFileData>();
            _FilteredFiles = new PrestoObservableCollection<ViewFileData>();
            _CachedBookList = new Dictionary<Guid, Models.VokabelCore.Book>();
            _Words = new PrestoObservableCollection<WordViewModel>();
            // Empty rather than null, because ApplyFileListFilter calls Trim on SearchFilter.
            _SearchFilter = "";
            // Starts in the loading state so the view shows progress before OnNavigatedTo begins
            // the fetch.
            FetchingListState = FetchingListStateEnum.FetchingFileList;

            // Sample data for the designer only: three files and a book of 20 words, none of it
            // fetched.
            if (IsInDesignMode)
            {
                _Files.Add(new ViewFileData() { Author = "Kalle", Comment = "Hello world.", Header0 = "Svenska.  This is a very long line that never seems to end. I wonder how this will look in the GUI.", Header1 = "Engelska This is a very long line that never seems to end. I wonder how this will look in the GUI.", ItemCount = 7 });
                _Files.Add(new ViewFileData() { Author = "Nisse", Comment = "Hello universe. This is a very long line that never seems to end. I wonder how this will look in the GUI.", Header0 = "English", Header1 = "French", ItemCount = 77 });
                _Files.Add(new ViewFileData() { Author = "Rolf  This is a very long line that never seems to end. I wonder how this will look in the GUI.", Comment = "Hello me.", Header0 = "Chinese", Header1 = "Japanese", ItemCount = 7777 });

                _FilteredFiles.AddRange(_Files);
                // ListIndex is the item's position in the filtered list, here 0 to 2.
                for (int i = 0; i < _FilteredFiles.Count; i++)
                {
                    _FilteredFiles[i].ListIndex = i;
                }
                FetchingListState = FetchingListStateEnum.FetchingFileListDone;

                DownloadedBook = new Models.VokabelCore.Book();
                DownloadedBook.Language0 = "Svenska";
                DownloadedBook.Language1 = "Engelska";
                DownloadedBook.Author = "Nisse";
                DownloadedBook.Comment = "Hello world";
                for (int i = 0; i < 20; i++)
                {
                    DownloadedBook.Words.Add(new Models.VokabelCore.Word("Hej - " + i, "Hello - " + i));
                }
                foreach (Models.VokabelCore.Word word in DownloadedBook.Words)
                {
                    WordViewModel wvm = new WordViewModel(word);
                    // Taking Words.Count before adding numbers the words 0 to 19 in order.
                    wvm.ListIndex = Words.Count;
                    Words.Add(wvm);
                }
            }
        }

        #endregion

        #region IViewModel

        /// <summary>
        /// Gives bindings access to the localized string singleton.
        /// </summary>
        public Strings T
        {
            get
            {
                return Strings.Instance;
            }
        }

        #endregion

        #region OnDeserialized

        protected override void OnDeserialized(StreamingContext context)
        {
            // Deserialization does not run the constructor, so Init must run here to create the
            // collections and state.
            base.OnDeserialized(context);

            Init();
        }

        #endregion

        #region Navigation

        public void OnNavigatedTo(NavigationToReason navigationReason)
        {
            // Fetches only while the list is empty, so coming back to the view keeps the loaded
            // list, while a failed fetch leaves it empty and the next visit tries again.
            if (_Files.Count <= 0)
            {
                FetchFileList();
            }
        }

        public void OnNavigatedFrom(NavigationFromReason navigationReason)
        {
            // Only closing the view tears it down: the running fetch is cancelled, the object is
            // removed from SharedObjects and the timer is disposed; other ways of leaving keep all
            // state.
            if (navigationReason == NavigationFromReason.CurrentViewClosed)
            {
                if (_CancelObject != null)
                {
                    _CancelObject.Cancel();
                }

                if (ObjectId != null)
                {
                    IoC.Resolve<SharedObjects>().Objects.Remove(ObjectId);
                }
                Dispose();
            }
        }

        #endregion

        #region FetchAllData

        /// <summary>
        /// async void, so every exception is caught inside and turned into FetchingFileListFailed.
        /// Two requests run in order: a version check, then the book list.
        /// </summary>
        async private void FetchFileList()
        {
            try
            {
                FetchingListState = FetchingListStateEnum.FetchingFileList;
                // Resetting the file state also re-evaluates CommandOpen through its setter.
                FetchingFileState = FetchingFileStateEnum.FetchingFileNoSelected;

                CancellationTokenSource cancelObject = new CancellationTokenSource();
                // Stored in the shared field so StartFetchFile or OnNavigatedFrom can cancel this
                // request.
                _CancelObject = cancelObject;

                string url = await HttpServiceLocator.GetExampleDownloadUriAsync();

                UriQueryBuilder uriBuilderUp = new UriQueryBuilder(url, HttpServiceLocator.IsVersionSupportedAction);
                UriQueryBuilderHelper.AddSoftwareParameters(uriBuilderUp);
                // The service answers this request with a bool telling whether protocol version
                // 1.0 is still supported.
                uriBuilderUp.Parameters.Add("protocolVersion", "1.0");

                bool isSupported = await HttpHelper.DownloadJsonObjectAsync<bool>(uriBuilderUp, cancelObject);
                if (isSupported == false)
                {
                    // A cancelled check leaves the state untouched; otherwise the view shows that
                    // an update is needed and no list is loaded.
                    if (!cancelObject.IsCancellationRequested)
                    {
                        FetchingListState = FetchingListStateEnum.FetchingFileUpdateNeeded;
                    }
                    return;
                }

                // The list request gets its own token source, published in the shared field the
                // same way.
                cancelObject = new CancellationTokenSource();
                _CancelObject = cancelObject;

                string listUrl = await HttpServiceLocator.GetExampleDownloadUriAsync();
                UriQueryBuilder uriBuilderDown = new UriQueryBuilder(listUrl, HttpServiceLocator.GetExampleBooksAction);
                UriQueryBuilderHelper.AddSoftwareParameters(uriBuilderDown);

                ViewFileData[] list = await HttpHelper.DownloadJsonObjectAsync<ViewFileData[]>(uriBuilderDown, cancelObject);

                // A superseded list download is dropped without changing any state or collection.
                if (cancelObject.IsCancellationRequested)
                {
                    return;
                }

                // Headers are replaced by language names before sorting and filtering, so both
                // work on the text the user sees.
                List<Models.Speech.LanguageCodeData> languageData = LanguageCodeData.GetLanguageCodeData();

                foreach (ViewFileData view in list)
                {
                    view.EnsureNotNullProperties();
                    view.Header0 = CreateLanguageString(languageData, view.Header0, view.LanguageCode0, view.IsPureLanguage0);
                    view.Header1 = CreateLanguageString(languageData, view.Header1, view.LanguageCode1, view.IsPureLanguage1);
                }

                // Sorted by displayed first header, then second header, author and comment;
                // ListIndex is then set 0, 1, 2 and so on in that order.
                ViewFileData[] sortedList = list.OrderBy(b => b.Header0).ThenBy(b => b.Header1).ThenBy(b => b.Author).ThenBy(b => b.Comment).ToArray();
                int index = 0;
                foreach(ViewFileData view in sortedList)
                {
                    view.ListIndex = index;
                    index++;
                }

                // The list is only fetched while _Files is empty, so it holds one copy of the
                // downloaded entries.
                _Files.AddRange(sortedList);

                // Applies whatever filter text was typed while the list was loading.
                ApplyFileListFilter();

                FetchingListState = FetchingListStateEnum.FetchingFileListDone;
            }
            catch (Exception)
            {
                // Any exception from either request or from processing the list ends in the failed
                // state.
                FetchingListState = FetchingListStateEnum.FetchingFileListFailed;
            }
            finally
            {
                // Runs on every exit path, so no finished list fetch stays registered as
                // cancellable.
                _CancelObject = null;
            }
        }

        /// <summary>
        /// Looks up the language name for the code; with name L and header H it returns L for a
        /// pure language and "L (H)" otherwise. An unknown code returns the header unchanged and
        /// breaks into an attached debugger.
        /// </summary>
        private string CreateLanguageString(List<LanguageCodeData> languageData, string header, string languageCode, bool isPureLanguage)
        {
            // Codes are compared in upper case; FetchFileList calls EnsureNotNullProperties on
            // each entry before calling this.
            languageCode = languageCode.ToUpper();
            string language = languageData.Where(ld => ld.LanguageCode == languageCode).Select(ld => ld.Language).FirstOrDefault();
            if (language == null)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return header;
            }

            if (!isPureLanguage)
            {
                return language + " (" + header + ")";
            }

            return language;
        }

        /// <summary>
        /// Rebuilds FilteredFiles from _Files using the words of SearchFilter; called after the
        /// list loads and by the search timer on the UI thread.
        /// </summary>
        void ApplyFileListFilter()
        {
            _FilteredFiles.Clear();

            string searchText = SearchFilter.Trim();

            IEnumerable<ViewFileData> newFiles;
            {
                List<string> filters = new List<string>();
                // Splits on space, tab, CR and LF and drops the empty pieces that repeated
                // separators leave, so "  cat   dog" gives the terms "cat" and "dog".
                foreach (string filter in searchText.Split(" \t\r\n".ToCharArray()))
                {
                    if (!String.IsNullOrWhiteSpace(filter))
                    {
                        filters.Add(filter);
                    }
                }

                // With no terms every file is shown, and ListIndex is not reassigned here.
                if (filters.Count <= 0)
                {
                    _FilteredFiles.AddRange(_Files);
                    return;
                }

                // The query is lazy, so it runs once for numbering and again in AddRange; both
                // passes yield the same files in the same order because nothing changes in
                // between.
                newFiles = _Files.Where(f => IsAllFiltersMatch(filters, f));
            }

            int index = 0;
            foreach (ViewFileData newFile in newFiles)
            {
                newFile.ListIndex = index;
                index++;
            }

            _FilteredFiles.AddRange(newFiles);
        }

        /// <summary>
        /// Every term must occur somewhere, and a term matches if any of the four fields contains
        /// it, case-insensitively in the current culture. With terms "cat" and "dog", a file whose
        /// author has "Cat" and comment has "dog" matches, while one with only "cat" does not.
        /// </summary>
        private bool IsAllFiltersMatch(List<string> filters, ViewFileData f)
        {
            foreach (string filter in filters)
            {
                if (f.Author.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0
                    && f.Comment.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0
                    && f.Header0.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0
                    && f.Header1.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region FetchingListState

        /// <summary>
        /// Loading state of the file list; FetchingFileUpdateNeeded means the service reported the
        /// protocol version as unsupported.
        /// </summary>
        public enum FetchingListStateEnum
        {
            FetchingFileList,
            FetchingFileListDone,
            FetchingFileListFailed,
            FetchingFileUpdateNeeded
        }

        FetchingListStateEnum _FetchingListState;
        public FetchingListStateEnum FetchingListState
        {
            get
            {
                return _FetchingListState;
            }
            set
            {
                SetPropertyValue(ref _FetchingListState, value);
            }
        }

        #endregion

        #region FetchingFileState

        /// <summary>
        /// Loading state of the selected book; CanExecuteCommandOpen allows opening only in
        /// FetchingFileDone.
        /// </summary>
        public enum FetchingFileStateEnum
        {
            FetchingFileNoSelected,
            FetchingFile,
            FetchingFileDone
        }

        FetchingFileStateEnum _FetchingFileState;
        public FetchingFileStateEnum FetchingFileState
        {
            get
            {
                return _FetchingFileState;
            }
            set
            {
                SetPropertyValue(ref _FetchingFileState, value);

                // Raised on every set, even an unchanged one, so the open button always reflects
                // the current state.
                CommandOpen.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Files

        ObservableCollection<ViewFileData> _Files;
        public ObservableCollection<ViewFileData> Files
        {
            get
            {
                return _Files;
            }
            set
            {
                SetPropertyValue(ref _Files, value);
            }
        }

        #endregion

        #region FilteredFiles

        ObservableCollection<ViewFileData> _FilteredFiles;
        public ObservableCollection<ViewFileData> FilteredFiles
        {
            get
            {
                return _FilteredFiles;
            }
            set
            {
                SetPropertyValue(ref _FilteredFiles, value);
            }
        }

        #endregion

        #region DownloadedBook

        Models.VokabelCore.Book _DownloadedBook;
        public Models.VokabelCore.Book DownloadedBook
        {
            get
            {
                return _DownloadedBook;
            }
            set
            {
                SetPropertyValue(ref _DownloadedBook, value);
            }
        }

        #endregion

        #region Selection

        ViewFileData _SelectedFile;
        public ViewFileData SelectedFile
        {
            get
            {
                return _SelectedFile;
            }
            set
            {
                // Only a real change starts a fetch, so setting the same file again does not
                // reload it.
                if (SetPropertyValue(ref _SelectedFile, value))
                {
                    CommandOpen.RaiseCanExecuteChanged();

                    StartFetchFile();
                }
            }
        }

        /// <summary>
        /// async void: loads the selected book into DownloadedBook and Words, from the cache or the
        /// service; failures are caught and end with no book shown.
        /// </summary>
        async private void StartFetchFile()
        {
            // Cancels whichever fetch is still running, so an older book download cannot overwrite
            // this selection.
            if (_CancelObject != null)
            {
                _CancelObject.Cancel();
                _CancelObject = null;
            }

            if (SelectedFile == null)
            {
                FetchingFileState = FetchingFileStateEnum.FetchingFileNoSelected;
                return;
            }

            // Captured before any await so the downloaded book is cached under the file that was
            // selected when this fetch started.
            ViewFileData viewFile = SelectedFile;

            // Clears the previous preview before the new book arrives.
            DownloadedBook = null;
            _Words.ClearItemsAndNotifyChangeOnlyWhenDone();
            if (_CachedBookList.ContainsKey(viewFile.VokabelBookID))
            {
                DownloadedBook = _CachedBookList[SelectedFile.VokabelBookID];
                // Cached books get new WordViewModel wrappers, numbered by their position in the
                // book.
                IEnumerable<WordViewModel> cachedWords = DownloadedBook.Words.Select((w, i) => new WordViewModel(w) { ListIndex = i });
                _Words.AddRange(cachedWords);
                FetchingFileState = FetchingFileStateEnum.FetchingFileDone;

                return;
            }

            // FetchingFile disables CommandOpen through the setter until the book is loaded.
            FetchingFileState = FetchingFileStateEnum.FetchingFile;

            CancellationTokenSource cancelObject = new CancellationTokenSource();
            _CancelObject = cancelObject;

            Models.VokabelCore.Book newBook = new Models.VokabelCore.Book();

            try
            {
                string url = await HttpServiceLocator.GetExampleDownloadUriAsync();
                UriQueryBuilder uriBuilderDown = new UriQueryBuilder(url, HttpServiceLocator.GetExampleBookAction);
                UriQueryBuilderHelper.AddSoftwareParameters(uriBuilderDown);
                uriBuilderDown.Parameters.Add("id", viewFile.VokabelBookID.ToString());

                bool debugMode = false;
                // bool.ToString sends the value as "False".
                uriBuilderDown.Parameters.Add("debugMode", debugMode.ToString());

                VokabelBookDataDto book = await HttpHelper.DownloadJsonObjectAsync<VokabelBookDataDto>(uriBuilderDown, cancelObject);
                // ReadFile fills the new book from the downloaded data; a failure here is handled
                // like a failed download.
                newBook.ReadFile(book.FileDataConverted);
            }
            catch (Exception)
            {
                // A failed download or read gives no book, so nothing is shown, cached or opened.
                // A cancelled fetch leaves the state to the newer one.
                if (!cancelObject.IsCancellationRequested)
                {
                    _CancelObject = null;
                    FetchingFileState = FetchingFileStateEnum.FetchingFileNoSelected;
                }

                return;
            }

            // A superseded fetch drops its result: nothing is shown or cached and the state is
            // left to the newer fetch.
            if (cancelObject.IsCancellationRequested)
            {
                return;
            }

            // Reached only when not cancelled, which means no newer fetch has replaced the field,
            // so clearing it is safe.
            _CancelObject = null;

            DownloadedBook = newBook;

            // Words are built in a local list and added in one call rather than one by one.
            List<WordViewModel> words = new List<WordViewModel>();
            foreach(Models.VokabelCore.Word word in DownloadedBook.Words)
            {
                WordViewModel wvm = new WordViewModel(word);
                wvm.ListIndex = words.Count;
                words.Add(wvm);
            }
            _Words.AddRange(words);

            // Cached only after a successful, uncancelled download; a cancelled fetch returned
            // earlier without adding.
            _CachedBookList.Add(viewFile.VokabelBookID, DownloadedBook);

            FetchingFileState = FetchingFileStateEnum.FetchingFileDone;
        }

        #endregion

        #region Words

        PrestoObservableCollection<WordViewModel> _Words;
        public PrestoObservableCollection<WordViewModel> Words
        {
            get
            {
                return _Words;
            }
            set
            {
                SetPropertyValue(ref _Words, value);
            }
        }

        #endregion

        #region SearchFilter

        string _SearchFilter;
        public string SearchFilter
        {
            get
            {
                return _SearchFilter;
            }
            set
            {
                SetPropertyValue(ref _SearchFilter, value);

                // Each change disposes the pending timer and starts a new one, so typing "abc"
                // quickly filters once, 500 ms after the last key.
                if (SearchTimer != null)
                {
                    SearchTimer.Dispose();
                }

                SearchTimer = new System.Threading.Timer(
                    SearchTimerTriggered,
                    null,
                    500, // Start after 0.5 s.
                    0);  // No more updates.
            }
        }

        /// <summary>
        /// One-shot debounce timer for the search filter; replaced on every SearchFilter change and
        /// disposed in Dispose.
        /// </summary>
        private System.Threading.Timer SearchTimer;

        /// <summary>
        /// The timer callback runs on a thread-pool thread, so filtering is moved to the UI thread
        /// because it changes a bound collection.
        /// </summary>
        public void SearchTimerTriggered(object stateInfo)
        {
            IoC.Resolve<IDispatcherService>().CheckBeginInvokeOnUI(() =>
            {
                ApplyFileListFilter();
            });
        }

        #endregion

        #region CommandCancel

        RelayCommand _CommandCancel;
        public RelayCommand CommandCancel
        {
            get
            {
                if (_CommandCancel == null)
                {
                    _CommandCancel = new RelayCommand(ExecuteCommandCancel);
                }

                return _CommandCancel;
            }
        }

        void ExecuteCommandCancel()
        {
            // Cancel only closes the view; a running fetch is cancelled by OnNavigatedFrom when
            // the view is closed.
            ActionHelper.ExecuteAction(OnViewModelClose);
        }

        #endregion

        #region CommandOpen

        RelayCommand _CommandOpen;
        public RelayCommand CommandOpen
        {
            get
            {
                if (_CommandOpen == null)
                {
                    _CommandOpen = new RelayCommand(ExecuteCommandOpen, CanExecuteCommandOpen);
                }

                return _CommandOpen;
            }
        }

        /// <summary>
        /// Requires a selected file whose book has finished loading.
        /// </summary>
        bool CanExecuteCommandOpen()
        {
            if (SelectedFile == null)
            {
                return false;
            }

            if (FetchingFileState != FetchingFileStateEnum.FetchingFileDone)
            {
                return false;
            }

            return true;
        }

        void ExecuteCommandOpen()
        {
            // The dialog closes first, then the book is passed on.
            ActionHelper.ExecuteAction(OnViewModelClose);

            if (TargetId != null)
            {
                // With a TargetId, the book replaces the content of the existing document
                // registered in SharedObjects under that id.
                VokabelDocumentViewModel doc = IoC.Resolve<SharedObjects>().Objects[TargetId] as VokabelDocumentViewModel;
                doc.SetBook(DownloadedBook);
                return;
            }

            // Without a target, a new document is created with a SaveFile startup job, registered
            // in SharedObjects and opened as an editor view under its ObjectId.
            VokabelDocumentViewModel newDoc = new VokabelDocumentViewModel(DownloadedBook);
            newDoc.SetStartupJob(new VokabelDocumentViewModel.StartUpJob(VokabelDocumentViewModel.StartUpJob.JobTypeEnum.SaveFile, null));

            IoC.Resolve<SharedObjects>().Add(newDoc);

            IoC.Resolve<IViewOpener>().OpenView
                    (ViewTypes.EditorView,
                    newDoc,
                    newDoc.ObjectId);
        }

        #endregion

        #region FilteredFileListCountText

        ListCountText _FilteredFileListCountText;
        public ListCountText FilteredFileListCountText
        {
            get
            {
                if (_FilteredFileListCountText == null)
                {
                    // Created on first read and bound to the FilteredFiles instance current at
                    // that time, choosing the none, one or many text.
                    _FilteredFileListCountText = new ListCountText(
                        Strings.ID.OpenExample_FileListCount_None,
                        Strings.ID.OpenExample_FileListCount_One,
                        Strings.ID.OpenExample_FileListCount_Multi,
                        FilteredFiles);
                }

                return _FilteredFileListCountText;
            }
        }

        #endregion

        #region WordListCountText

        ListCountText _WordListCountText;
        public ListCountText WordListCountText
        {
            get
            {
                if (_WordListCountText == null)
                {
                    // Created on first read and bound to the Words instance current at that time;
                    // the setter can replace it.
                    _WordListCountText = new ListCountText(
                        Strings.ID.General_WordCount_None,
                        Strings.ID.General_WordCount_One,
                        Strings.ID.General_WordCount_Multi,
                        Words);
                }

                return _WordListCountText;
            }
            set
            {
                SetPropertyValue(ref _WordListCountText, value);
            }
        }

        #endregion
    }
}
