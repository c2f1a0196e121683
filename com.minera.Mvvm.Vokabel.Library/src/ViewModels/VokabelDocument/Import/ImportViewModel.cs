/*
 * Merges words from one or more vocabulary or text files into an open document. Files are
 * collected in FilesToImport, either through a file dialog shown when the view opens or through
 * AddFiles. The import command hashes every word already in the document, reads each file through
 * the file manager and queues each word whose hash is not yet known, counting new words and
 * duplicates. The document changes only when the Ok command hands the queued words to the document
 * view model. State moves from AddingFiles through Importing to Done, and a cancellation source
 * shared by the import loop, the Cancel command and navigation lets a close stop the reading.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Services.Dialog;
using com.minera.Mvvm.Services.File;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument.Import
{
    [DataContract]
    public class ImportViewModel : SerializableBaseViewModel, IViewModelCloseEvent, IViewModelNavigatedFrom, IViewModelNavigatedTo
    {
        /// <summary>
        /// Roaming settings key used by both the getter and the setter of RemoveAllStars.
        /// </summary>
        private const string KeyImportRemoveAllStars = "ImportRemoveAllStars";

        public Action OnViewModelClose { get; set; }

        #region Constructor and serialization support

        /// <summary>
        /// Key of the owning document view model in the shared object list, which Document looks up
        /// on every access. The parameterless constructor leaves it unset, so importing needs the
        /// id constructor or deserialization to supply it.
        /// </summary>
        [DataMember]
        private string MainViewObjectId;

        /// <summary>
        /// In design mode the list is filled with three placeholder entries so a designer has
        /// content to show.
        /// </summary>
        public ImportViewModel()
        {
            ImportViewModelInit();

            if (SerializableBaseViewModel.IsInDesignMode)
            {
                this.FilesToImport.Add(new DummyFileReference("c:\\file1.gls"));
                this.FilesToImport.Add(new DummyFileReference("c:\\file2.gls"));
                this.FilesToImport.Add(new DummyFileReference("c:\\file3.gls"));
            }
        }

        public ImportViewModel(string mainViewObjectId)
        {
            MainViewObjectId = mainViewObjectId;
            ImportViewModelInit();
        }

        /// <summary>
        /// Called by both constructors and after deserialization, because data contract
        /// deserialization does not run constructors and the collections would otherwise be null.
        /// RemoveAllStars starts as true and stays the fallback until the stored setting is first
        /// read.
        /// </summary>
        private void ImportViewModelInit()
        {
            _FilesToImport = new ObservableCollection<IFileReference>();

            mWordsToBeAdded = new List<Word>();

            _RemoveAllStars = true;
        }

        protected override void OnDeserialized(StreamingContext context)
        {
            base.OnDeserialized(context);
            ImportViewModelInit();
        }

        public override ObjectSerializingType SerializingType
        {
            get
            {
                return ObjectSerializingType.NoSerializing;
            }
        }

        #endregion


        #region Resources

        public Strings T
        {
            get { return Strings.Instance; }
        }

        #endregion

        #region Main view model 

        /// <summary>
        /// Words waiting for Ok, already turned into the main document's language order where the
        /// file was reversed.
        /// </summary>
        private List<Word> mWordsToBeAdded;

        /// <summary>
        /// Nothing holds a reference to the document; it is fetched from the shared registry each
        /// time, and an entry of another type yields null through the as cast.
        /// </summary>
        public VokabelDocumentViewModel Document
        {
            get
            {
                SharedObjects list = IoC.Resolve<SharedObjects>();

                VokabelDocumentViewModel doc = list.Objects[MainViewObjectId] as VokabelDocumentViewModel;
                return doc;
            }
        }

        #endregion


        #region File dialog

        /// <summary>
        /// The all-files filter is added only on Windows desktop, so other platforms can pick only
        /// the vocabulary and text formats.
        /// </summary>
        protected FileFilter[] OpenFileFilters
        {
            get
            {
                FileFilter[] filters = new FileFilter[] { FileFilterSimpleTextFile, FileFilterTextFile };

                if (Platform.IsWindowsDesktop)
                {
                    filters = new FileFilter[] { FileFilterSimpleTextFile, FileFilterTextFile, FileFilterAllFiles };
                }

                return filters;
            }
        }

        protected FileFilter[] SaveFileFilters
        {
            get
            {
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

        #endregion

        #region States
        /// <summary>
        /// One import's life cycle. Files can be added only in AddingFiles, the import runs in
        /// Importing, and Ok is enabled only in Done. Nothing here sets the state back.
        /// </summary>
        public enum ImportState
        {
            AddingFiles,
            Importing,
            Done
        }

        private ImportState _State;

        public ImportState State
        {
            get { return _State; }
            set
            {
                // Only a real change makes the three state-gated commands re-query, so their
                // enabled state follows State.
                if (SetPropertyValue(ref _State, value))
                {
                    CommandImportFiles.RaiseCanExecuteChanged();
                    CommandOk.RaiseCanExecuteChanged();
                    CommandAddFiles.RaiseCanExecuteChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// Set once any queued word has a flag on either side, and never reset.
        /// </summary>
        protected bool _HasFoundStars = false;

        /// <summary>
        /// Source of the current import run; it stays null until an import starts, so Cancel and
        /// navigation then skip cancelling.
        /// </summary>
        private CancellationTokenSource _CancelObject;

        #region Bindable properties

        private int _DuplicateCount;

        public int DuplicateCount
        {
            get { return _DuplicateCount; }
            private set { SetPropertyValue(ref _DuplicateCount, value); }
        }

        private int _NewWordCount;

        public int NewWordCount
        {
            get { return _NewWordCount; }
            private set { SetPropertyValue(ref _NewWordCount, value); }
        }

        private int _ImportedFileCount;

        public int ImportedFileCount
        {
            get { return _ImportedFileCount; }
            private set { SetPropertyValue(ref _ImportedFileCount, value); }
        }

        private ObservableCollection<IFileReference> _FilesToImport;

        public ObservableCollection<IFileReference> FilesToImport
        {
            get { return _FilesToImport; }
            private set { SetPropertyValue(ref _FilesToImport, value); }
        }

        #endregion

        #region Cancel command

        private RelayCommand _CommandCancel;

        /// <summary>
        /// Built without a can-execute check, so Cancel is available in every state.
        /// </summary>
        public RelayCommand CommandCancel
        {
            get
            {
                return _CommandCancel ?? (_CommandCancel = new RelayCommand(ExecuteCommandCancel));
            }
        }

        /// <summary>
        /// A running import sees the cancel after its current file and reads no more files; the
        /// view is closed either way.
        /// </summary>
        private void ExecuteCommandCancel()
        {
            if (_CancelObject != null)
            {
                _CancelObject.Cancel();
            }

            ActionHelper.ExecuteAction(OnViewModelClose);
        }

        #endregion

        #region Add files command
        private RelayCommand _CommandAddFiles;

        public RelayCommand CommandAddFiles
        {
            get
            {
                return _CommandAddFiles ?? (_CommandAddFiles = new RelayCommand(ExecuteCommandAddFiles, CanExecuteCommandAddFiles));
            }
        }

        private bool CanExecuteCommandAddFiles()
        {
            return State == ImportState.AddingFiles;
        }

        private async void ExecuteCommandAddFiles()
        {
            await AskForFilesToImport(false);
        }

        /// <summary>
        /// closeIfNoFiles is true only for the automatic prompt when the view opens, so choosing
        /// nothing there closes the view. Add Files with no choice just adds nothing.
        /// </summary>
        private async Task AskForFilesToImport(bool closeIfNoFiles)
        {
            IFileReference[] filenames = await IoC.Resolve<IFileDialogManager>().ShowOpenFileDialogAsync(T.Import_FileDialog_OpenTitle, T.Import_FileDialog_OpenButton, null, T.Editor_Dialog_File_Type_VokabelFile, OpenFileFilters, true);

            if(closeIfNoFiles)
            {
                if(filenames == null || filenames.Length <= 0)
                {
                    Close();
                    return;
                }
            }

            AddFiles(filenames);
        }

        /// <summary>
        /// A null array, as from a cancelled dialog, adds nothing. Files are appended without
        /// checking for repeats, so a file picked twice is read twice and its words count as
        /// duplicates the second time.
        /// </summary>
        public void AddFiles(IFileReference[] filenames)
        {
            if (filenames != null)
            {
                foreach (var filename in filenames)
                {
                    FilesToImport.Add(filename);
                }

                // Adding files can enable the import command, which needs at least one file.
                CommandImportFiles.RaiseCanExecuteChanged();
            }
        }
        #endregion

        #region Import files command
        private RelayCommand _CommandImportFiles;

        public RelayCommand CommandImportFiles
        {
            get
            {
                return _CommandImportFiles ?? (_CommandImportFiles = new RelayCommand(ExecuteCommandImportFiles, CanExecuteCommandImportFiles));
            }
        }

        /// <summary>
        /// Runs only from AddingFiles, and State never returns there, so an import cannot be
        /// started a second time.
        /// </summary>
        private bool CanExecuteCommandImportFiles()
        {
            return State == ImportState.AddingFiles && FilesToImport.Count > 0;
        }

        /// <summary>
        /// The hashes of all document words are collected on the thread pool, the files are then
        /// read one after another, and State is set to Done at the end even after a cancel, so Ok
        /// applies whatever was queued.
        /// </summary>
        private async void ExecuteCommandImportFiles()
        {
            State = ImportState.Importing;

            CancellationTokenSource cancelObject = new CancellationTokenSource();

            _CancelObject = cancelObject;

            // Holds the document's word hashes plus those of every queued word, so duplicates are
            // caught against the document and across the imported files.
            HashSet<int> hash = new HashSet<int>();

            Book mainBook = Document.Document;

            await Task.Run(() =>
                {
                    foreach (Word iter in mainBook.Words)
                    {
                        int id = iter.GetHashCode(true);
                        hash.Add(id);
                    }
                });

            foreach (var fileReferenct in FilesToImport)
            {
                Book book = null;

                // A file that fails to read leaves book null, so it is skipped and not counted in
                // ImportedFileCount.
                try
                {
                    book = (await IoC.Resolve<IFileManager>().ReadFileAsync(fileReferenct,
                        new OnReadFile((filereference, fileStream, cancelToken) => 
                        {
                            Book b = new Book();

                            b.ReadFile(fileStream, cancelToken);

                            return b;
                        }),
                        cancelObject.Token)) as Book;
                }
                catch (Exception)
                {
                }

                // Checked after each read so a cancel stops before the next file; words already
                // queued stay queued.
                if (cancelObject.IsCancellationRequested)
                {
                    break;
                }

                if (book != null)
                {
                    ImportedFileCount++;

                    bool turnLanguages = false;

                    // Treats the file as reversed when either language of one book starts with the
                    // opposite language of the other, case-insensitively. For example, main
                    // "German"/"English" against file "Eng"/"Ger" flips. Prefix matching lets
                    // short codes match full names. An empty name, as in a plain text file,
                    // matches nothing.
                    Func<string, string, bool> startsWith = (name, start) => start.Length > 0 && name.ToLower().StartsWith(start.ToLower());

                    if (startsWith(mainBook.Language[0], book.Language[1])
                        || startsWith(mainBook.Language[1], book.Language[0])
                        || startsWith(book.Language[0], mainBook.Language[1])
                        || startsWith(book.Language[1], mainBook.Language[0]))
                    {
                        turnLanguages = true;
                    }

                    foreach (Word w in book.Words)
                    {
                        Word word = w;

                        if (turnLanguages)
                        {
                            // Define it in another order
                            word = new Word(word.Words[1], word.Words[0], word.Comment);
                        }

                        // The hash is taken after any flip, so a reversed file's pair (A, B) is
                        // compared as (B, A), in the document's order.
                        int id = word.GetHashCode(true);

                        // The id is added right away, so a word that appears twice within the
                        // imported files is queued once and counted once as a duplicate. Example:
                        // if a file has 5 words, 2 of them already in the document, and all hashes
                        // are distinct, NewWordCount rises by 3 and DuplicateCount by 2.
                        if (!hash.Contains(id))
                        {
                            mWordsToBeAdded.Add(word);
                            hash.Add(id);

                            // Only newly queued words are checked for flags.
                            if (!_HasFoundStars)
                            {
                                if (word.Words[0].Flagged || word.Words[1].Flagged)
                                {
                                    _HasFoundStars = true;
                                }
                            }

                            NewWordCount++;
                        }
                        else
                        {
                            DuplicateCount++;
                        }

                    }
                }
            }

            State = ImportState.Done;
        }
        #endregion

        #region Ok command

        private RelayCommand _CommandOk;

        public RelayCommand CommandOk
        {
            get
            {
                return _CommandOk ?? (_CommandOk = new RelayCommand(ExecuteCommandOk, CanExecuteCommandOk));
            }
        }

        private bool CanExecuteCommandOk()
        {
            return State == ImportState.Done;
        }

        /// <summary>
        /// All queued words go to the document in one call, with the RemoveAllStars choice passed
        /// along.
        /// </summary>
        private void ExecuteCommandOk(object parameter)
        {
            // Insert words
            Document.AddWords(mWordsToBeAdded, RemoveAllStars);
            Close();
        }

        /// <summary>
        /// Ok and an empty first file dialog both close the view through this callback.
        /// </summary>
        private void Close()
        {
            ActionHelper.ExecuteAction(OnViewModelClose);
        }


        #endregion

        #region Settings

        private bool _HasReadRemoveAllStarsSetting = false;

        private bool _RemoveAllStars;

        /// <summary>
        /// The roaming setting is read once, on first access, with the current field as fallback.
        /// The setter writes each change straight back, so setting the value before any read stays
        /// consistent, because the later read loads the value just stored.
        /// </summary>
        public bool RemoveAllStars
        {
            get
            {
                if (!_HasReadRemoveAllStarsSetting)
                {
                    _HasReadRemoveAllStarsSetting = true;

                    SettingsReadWriterAbstract set = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;

                    _RemoveAllStars = set.ValueAsBool(KeyImportRemoveAllStars, _RemoveAllStars);
                }

                return _RemoveAllStars;
            }

            set
            {
                SetPropertyValue(ref _RemoveAllStars, value);

                SettingsReadWriterAbstract set = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;
                set[KeyImportRemoveAllStars] = _RemoveAllStars;
            }
        }

        #endregion

        #region Session state handling

        public void OnNavigatedFrom(NavigationFromReason navigationReason)
        {
            // Only closing the view ends the import. It then cancels any running work and
            // removes this object from the shared list. Other navigations keep it for a later
            // return.
            if (navigationReason == NavigationFromReason.CurrentViewClosed)
            {
                if (_CancelObject != null)
                {
                    _CancelObject.Cancel();
                }

                // ObjectId is the key this view model is listed under; removing it drops the view
                // model from the shared registry.
                if (ObjectId != null)
                {
                    SharedObjects list = IoC.Resolve<SharedObjects>();

                    list.Objects.Remove(ObjectId);
                }
            }
        }

        /// <summary>
        /// When the view opens with no files, the user is asked for files and the view closes if
        /// none are chosen. Files given through AddFiles beforehand skip this prompt.
        /// </summary>
        public async void OnNavigatedTo(NavigationToReason navigationReason)
        {
            if (FilesToImport.Count <= 0)
            {
                await AskForFilesToImport(true);
            }
        }

        #endregion
    }
}
