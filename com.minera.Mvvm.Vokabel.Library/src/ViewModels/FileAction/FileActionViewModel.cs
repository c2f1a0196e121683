/*
 * Drives the start screen, which shows a fixed group of create, open and open-example actions plus
 * a group of recent files filled asynchronously from the settings' recent-file list. Navigating to
 * the screen starts a fetch and subscribes to changes in the recent list; navigating away stops
 * the fetch, unsubscribes and drops the tips manager. Each fetch is tagged with a fresh token
 * object, so a fetch that is restarted or stopped abandons its work after its next await. Every
 * action creates a target view model, registers it in SharedObjects and asks IViewOpener to open
 * the matching view with that model's ObjectId.
 */
namespace com.minera.Mvvm.Vokabel.Library.ViewModels.FileAction
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using Common;
    using global::com.minera.Mvvm.Common;
    using global::com.minera.Mvvm.Utilities;
    using Interfaces;
    using Models.VokabelCore;
    using Resources;
    using global::com.minera.Mvvm.Services.File;
    using global::com.minera.Mvvm.Services.Settings;
    using global::com.minera.Mvvm.Services.View;
    using TipsManager;
    using Utilities;
    using Utilities.Localization;
    using VokabelDocument;

    [DataContract]
    public class FileActionViewModel : SerializableBaseViewModel, IViewModelNavigatedTo, IViewModelNavigatedFrom
    {
        /// <summary>
        /// The recent-files group. It stays out of Groups until the fetch finds a valid file, so an
        /// empty recent list shows no heading.
        /// </summary>
        private FileActionGroup _FetchingDataGroup;
        private TipsManager _TipsMan;

        public Strings T
        {
            get
            {
                return Strings.Instance;
            }
        }
        
        public FileActionViewModel()
        {
            Groups = new ObservableCollection<FileActionGroup>();

            FileActionGroup newOpenGroup = new FileActionGroup(Strings.ID.Start_Group_NewOpen);
            newOpenGroup.Items.Add(new FileActionItem(this, FileActionItem.FileActionItemType.CreateFile, Strings.ID.Start_CreateFile));
            newOpenGroup.Items.Add(new FileActionItem(this, FileActionItem.FileActionItemType.OpenFile, Strings.ID.Start_OpenFile));
            newOpenGroup.Items.Add(new FileActionItem(this, FileActionItem.FileActionItemType.OpenExample, Strings.ID.Start_OpenExample));
            Groups.Add(newOpenGroup);

            FileActionGroup recentGroup = new FileActionGroup(Strings.ID.Start_Group_OpenRecent);

            _FetchingDataGroup = recentGroup;

            // Sample recent items are built only in design mode; at run time the group is filled
            // and added by StartFetchingData.
            if (IsInDesignMode)
            {
                for (int i = 0; i < 5; i++)
                {
                    FileActionItem item;

                    item = new FileActionItem(this, FileActionItem.FileActionItemType.OpenRecentFetching, Strings.ID.Start_OpenFile);

                    // Even indices (0, 2, 4) become filled OpenRecent samples; odd indices stay
                    // OpenRecentFetching placeholders that have only the default Title.
                    if (i % 2 == 0)
                    {
                        item.ItemType = FileActionItem.FileActionItemType.OpenRecent;
                        item.Filename = "My file " + i;
                        // Spreads the sample dates: for i = 2 the offset is 178246 seconds, about
                        // two days after now.
                        item.LatestChanged = System.DateTime.Now.AddSeconds(89123 * i);

                        item.Header = new BookHeader();
                        item.Header.Creator = "Creator " + i;
                        item.Header.Note = "Note " + i + ". Notes could be rather long cause there is no text size limit";
                        item.Header.Language0 = "Swedish";
                        item.Header.Language1 = "English";
                        item.Header.NumberOfWords = 1234;
                        item.Header.StarCount0 = 512;
                        item.Header.StarCount1 = 789;
                        item.Title = "Yada yada";
                    }

                    recentGroup.Items.Add(item);
                }

                Groups.Add(recentGroup);
            }
        }

        /// <summary>
        /// Deserialization does not run the constructor, so the fixed group and the empty recent
        /// group are rebuilt here; StartFetchingData adds the recent group to Groups later.
        /// </summary>
        protected override void OnDeserialized(StreamingContext context)
        {
            base.OnDeserialized(context);

            Groups = new ObservableCollection<FileActionGroup>();

            FileActionGroup newOpenGroup = new FileActionGroup(Strings.ID.Start_Group_NewOpen);
            newOpenGroup.Items.Add(new FileActionItem(this, FileActionItem.FileActionItemType.CreateFile, Strings.ID.Start_CreateFile));
            newOpenGroup.Items.Add(new FileActionItem(this, FileActionItem.FileActionItemType.OpenFile, Strings.ID.Start_OpenFile));
            newOpenGroup.Items.Add(new FileActionItem(this, FileActionItem.FileActionItemType.OpenExample, Strings.ID.Start_OpenExample));
            Groups.Add(newOpenGroup);

            FileActionGroup recentGroup = new FileActionGroup(Strings.ID.Start_Group_OpenRecent);

            _FetchingDataGroup = recentGroup;
        }

        public ObservableCollection<FileActionGroup> Groups { get; set; }

        /// <summary>
        /// Created on first access. OnNavigatedFrom clears it, so the first access after returning
        /// to the screen builds a new one.
        /// </summary>
        public TipsManager TipsMan
        {
            get
            {
                if (_TipsMan == null)
                {
                    _TipsMan = new TipsManager();
                }

                return _TipsMan;
            }
        }

        private RelayCommand _CommandNew;

        public RelayCommand CommandNew
        {
            get
            {
                return _CommandNew = _CommandNew ?? new RelayCommand(ExecuteCommandNew);
            }
        }

        /// <summary>
        /// The SaveFile start-up job is given to the new document before its editor view opens.
        /// </summary>
        private void ExecuteCommandNew()
        {
            VokabelDocumentViewModel vm = new VokabelDocumentViewModel();
            vm.SetStartupJob(new VokabelDocumentViewModel.StartUpJob(VokabelDocumentViewModel.StartUpJob.JobTypeEnum.SaveFile));

            // The model is registered in SharedObjects before OpenView is called and is passed
            // along with its ObjectId.
            IoC.Resolve<SharedObjects>().Add(vm);
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.EditorView, vm, vm.ObjectId);
        }

        private RelayCommand _CommandOpen;

        public RelayCommand CommandOpen
        {
            get
            {
                return _CommandOpen = _CommandOpen ?? new RelayCommand(ExecuteCommandOpen);
            }
        }

        /// <summary>
        /// Same sequence as ExecuteCommandNew; only the start-up job type differs (OpenFile).
        /// </summary>
        private void ExecuteCommandOpen()
        {
            VokabelDocumentViewModel vm = new VokabelDocumentViewModel();
            vm.SetStartupJob(new VokabelDocumentViewModel.StartUpJob(VokabelDocumentViewModel.StartUpJob.JobTypeEnum.OpenFile));

            IoC.Resolve<SharedObjects>().Add(vm);
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.EditorView, vm, vm.ObjectId);
        }

        private RelayCommand _CommandOpenExample;

        public RelayCommand CommandOpenExample
        {
            get
            {
                return _CommandOpenExample = _CommandOpenExample ?? new RelayCommand(ExecuteCommandOpenExample);
            }
        }

        /// <summary>
        /// Opens the example picker rather than an editor, using the same SharedObjects and
        /// ObjectId hand-off.
        /// </summary>
        private void ExecuteCommandOpenExample()
        {
            OpenExample.OpenExampleViewModel vm = new OpenExample.OpenExampleViewModel();

            IoC.Resolve<SharedObjects>().Add(vm);
            IoC.Resolve<IViewOpener>().OpenView(ViewTypes.OpenExampleView, vm, vm.ObjectId);
        }

        private RelayCommand _ActivateCommand;

        public RelayCommand ActivateCommand
        {
            get { return _ActivateCommand = _ActivateCommand ?? new RelayCommand(ExecuteActivateCommand); }
        }

        /// <summary>
        /// Dispatches by ItemType. The first three types reuse the fixed action handlers, so a tile
        /// and the direct commands behave alike. A null or non-item parameter, or an
        /// OpenRecentFetching item, does nothing.
        /// </summary>
        private void ExecuteActivateCommand(object parameter)
        {
            FileActionItem item = parameter as FileActionItem;

            if (item != null)
            {
                if (item.ItemType == FileActionItem.FileActionItemType.CreateFile)
                {
                    ExecuteCommandNew();
                }
                else if (item.ItemType == FileActionItem.FileActionItemType.OpenFile)
                {
                    ExecuteCommandOpen();
                }
                else if (item.ItemType == FileActionItem.FileActionItemType.OpenExample)
                {
                    ExecuteCommandOpenExample();
                }
                else if (item.ItemType == FileActionItem.FileActionItemType.OpenRecent)
                {
                    VokabelDocumentViewModel vm = new VokabelDocumentViewModel();
                    // OpenFileExplicit carries the item's stored file reference into the
                    // document's start-up job.
                    vm.SetStartupJob(new VokabelDocumentViewModel.StartUpJob(VokabelDocumentViewModel.StartUpJob.JobTypeEnum.OpenFileExplicit, item.FileRef));

                    IoC.Resolve<SharedObjects>().Add(vm);
                    IoC.Resolve<IViewOpener>().OpenView(ViewTypes.EditorView, vm, vm.ObjectId);
                }
            }
        }

        /// <summary>
        /// Stopping first makes any running fetch return after its next await. Unsubscribing keeps
        /// later changes to the recent list from starting a new fetch while the screen is gone.
        /// </summary>
        public void OnNavigatedFrom(NavigationFromReason navigationReason)
        {
            StopFetchingData();
            UnregisterListenOnRecentFileListChanges();

            _TipsMan = null;
        }

        private void UnregisterListenOnRecentFileListChanges()
        {
            IoC.Resolve<ISettingsTypeResolver>().RecentFiles.OnRecentFilesChanged -= RecentFiles_OnRecentFilesChanged;
        }

        /// <summary>
        /// Breaks into the debugger when SharedObjects still holds entries on arrival. It then
        /// starts a fetch and subscribes afterwards, so later changes to the recent list trigger a
        /// refetch.
        /// </summary>
        public void OnNavigatedTo(NavigationToReason navigationReason)
        {
            System.Collections.Generic.Dictionary<string, object> sharedObjects = IoC.Resolve<SharedObjects>().Objects;

            if (sharedObjects.Count > 0)
            {
                System.Diagnostics.Debugger.Break();
            }

            StartFetchingData();

            RegisterListenOnRecentFileListChanges();
        }

        private void RegisterListenOnRecentFileListChanges()
        {
            IoC.Resolve<ISettingsTypeResolver>().RecentFiles.OnRecentFilesChanged += RecentFiles_OnRecentFilesChanged;
        }

        /// <summary>
        /// A change in the recent list replaces the running fetch: the old fetch is abandoned and
        /// the list is rebuilt from scratch.
        /// </summary>
        private void RecentFiles_OnRecentFilesChanged(object sender, System.EventArgs e)
        {
            StopFetchingData();
            StartFetchingData();
        }

        private object _FetchDataInstance;      // As when it finish it is time to stop. This ID is used to know is we arre still the proper fetching.

        /// <summary>
        /// Only clears the token. The running loop notices at its next comparison and returns,
        /// leaving any items it already added in place.
        /// </summary>
        private void StopFetchingData()
        {
            _FetchDataInstance = null;
        }

        private async void StartFetchingData()
        {
            // Each call gets a new token and keeps a local copy, and the loop compares the two
            // after every await. Example: fetch A is waiting on file 2 when the list changes, so
            // StartFetchingData runs again with token B. When A resumes, it sees that A != B and
            // returns without adding anything.
            _FetchDataInstance = new object();
            object currentInstance = _FetchDataInstance;

            // The items are cleared and the group is removed from Groups before any await, so the
            // screen shows no stale recent entries during a refetch.
            _FetchingDataGroup.Items.Clear();
            IFileReference[] files = IoC.Resolve<ISettingsTypeResolver>().RecentFiles.GetMostRecentFiles();

            Groups.Remove(_FetchingDataGroup);

            try
            {
                foreach (IFileReference file in files)
                {
                    try
                    {
                        // A file whose details cannot be read, or whose reading throws, is skipped
                        // by the inner catch, and the loop moves on to the next file.
                        FileData fileData = await GetFileDataAsync(file);

                        if (currentInstance != _FetchDataInstance)
                        {
                            return;
                        }

                        if (fileData.IsValid)
                        {
                            FileActionItem item = new FileActionItem(this, FileActionItem.FileActionItemType.OpenRecent, Strings.ID.Start_OpenFileName, file.UserFriendlyFileName, file);
                            item.Filename = fileData.Filename;
                            item.LatestChanged = fileData.LatestChanged;
                            _FetchingDataGroup.Items.Add(item);
                            
                            // If this is the first file it was removed above.
                            if (!Groups.Contains(_FetchingDataGroup))
                            {
                                Groups.Add(_FetchingDataGroup);
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }

                // The second pass reads each shown item's book header after all names and dates
                // are in. A null header leaves the item without one, and any exception ends the
                // pass through the outer catch.
                foreach (FileActionItem item in _FetchingDataGroup.Items)
                {
                    BookHeader header = await Book.ReadHeaderAsync(item.FileRef);

                    if (currentInstance != _FetchDataInstance)
                    {
                        return;
                    }

                    if (header != null)
                    {
                        item.Header = header;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Get data about a file.
        /// </summary>
        private async Task<FileData> GetFileDataAsync(IFileReference fileref)
        {
            // First update filename.
            if (await fileref.UpdateFileNameAsync())
            {
                // Then update chenged data.
                if (await fileref.UpdateLatestChangedTimeAsync())
                {
                    // The result is valid only when both the file name update and the change time
                    // update report success.
                    return new FileData(fileref.UserFriendlyFileName, fileref.LatestChangedTime.Value);
                }
            }

            // Reached when either update fails; StartFetchingData then skips the file.
            return new FileData();
        }

        /// <summary>
        /// Result of GetFileDataAsync. IsValid is set only by the two-argument constructor, and
        /// callers read Filename and LatestChanged only when it is true.
        /// </summary>
        private class FileData
        {
            public string Filename;
            public System.DateTime? LatestChanged;
            public bool IsValid;

            public FileData()
            {
                IsValid = false;
            }

            public FileData(string filename, System.DateTime? latestChanged)
            {
                IsValid = true;
                Filename = filename;
                LatestChanged = latestChanged;
            }
        }
    }
}
