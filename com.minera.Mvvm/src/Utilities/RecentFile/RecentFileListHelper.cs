/*
 * Keeps an observable list of recently opened files and rebuilds it whenever the settings report
 * that the recent-file list changed. Each rebuild first resets the list and then fills it with
 * OpenRecentFileItem entries for the stored file references whose UpdateFileNameAsync returns
 * true, wiring each entry to the open target. On Windows desktop the list holds only the loaded
 * files; on other platforms it is a fixed run of RecentFileListSize slots, padded with a
 * placeholder. A run counter lets an overlapping rebuild abandon its work. The first ten entries
 * are also exposed as Item0 to Item9, each with a HasItemN flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using com.minera.Mvvm.Common;
using com.minera.Mvvm.Services.File;
using System.Linq.Expressions;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Interfaces;
using static com.minera.Mvvm.Services.Settings.SettingsReadWriterAbstract;

namespace com.minera.Mvvm.Utilities.RecentFile
{
    public class RecentFileListHelper : BaseViewModel
    {
        #region Public properties

        /// <summary>
        /// List with recent files.
        /// </summary>
		public ObservableCollection<OpenRecentFileItem> RecentFiles { get; private set; }

        #endregion

        /// <summary>
        /// Stored flag. The getter still reports false while RecentFiles is empty.
        /// </summary>
        private bool _HasRecentFileList = false;

        /// <summary>
        /// Number of slots kept on non-desktop platforms, and the most files loaded on any
        /// platform.
        /// </summary>
        int RecentFileListSize;

        /// <summary>
        /// Handed to each created item, which calls its OnOpenRecentFile with that item's file
        /// reference.
        /// </summary>
        IViewModelOpenRecentFile Target;

		/// <summary>
		/// UpdateRecentFileList is async void, so the constructor returns at its first await and
		/// the list may still be filling. The resolver passed in is used only for the subscription,
		/// because loading resolves ISettingsTypeResolver through IoC.
		/// </summary>
		public RecentFileListHelper(ISettingsTypeResolver settingResolver, int recentListSize, IViewModelOpenRecentFile target)
		{
            Target = target;
            RecentFileListSize = recentListSize;

            this.RecentFiles = new ObservableCollection<OpenRecentFileItem>();

            UpdateRecentFileList();

            if (!IsInDesignMode && settingResolver != null)
            {
                // Every change notification starts a full rebuild. Rebuilds that overlap are
                // sorted out by _UpdateRecentFileListCounter.
                settingResolver.RecentFiles.OnRecentFilesChanged += (sender, e) =>
                    {
                        UpdateRecentFileList();
                    };
            }
        }

        public bool HasRecentFileList
        {
            get
            {
                // On non-desktop platforms the padding keeps Count at RecentFileListSize, so there
                // the stored flag decides. On desktop, Count is the number of files actually
                // added.
                if (this.RecentFiles == null || this.RecentFiles.Count <= 0)
                {
                    return false;
                }

                return _HasRecentFileList;
            }

            set
            {
                this.SetPropertyValue(ref _HasRecentFileList, value, () => this.HasRecentFileList);
            }
        }

        /// <summary>
        /// Generation number, raised once per rebuild that reaches the settings.
        /// </summary>
        int _UpdateRecentFileListCounter;

		/// <summary>
		/// Resets the list, reads the stored references, resolves their names one by one across
		/// awaits, and then refreshes the HasRecentFileList notification and the Item0 to Item9
		/// mirrors.
		/// </summary>
		async void UpdateRecentFileList()
		{
            OpenRecentFileItem EmptyItem;

            // One instance fills every placeholder slot. It has no file reference, so IsValid is
            // false and FileName is "???".
            EmptyItem = new OpenRecentFileItem();

            if (Platform.IsWindowsDesktop)
            {
                RecentFiles.Clear();
            }
            else
            {
                // First grow the list to the slot count, then overwrite every slot. With size 5
                // and three old entries, two placeholders are added and then all five slots are
                // reset.
                while (RecentFiles.Count < RecentFileListSize)
                { 
                    RecentFiles.Add(EmptyItem);
                }

                for (int i = 0; i < RecentFileListSize; i++)
                {
                    RecentFiles[i] = EmptyItem;
                }
            }

            // Cleared before loading, so a view sees no recent files until the settings have been
            // read.
            this.HasRecentFileList = false;

            // In design mode the list keeps only its reset state and the settings are never read.
            if (IsInDesignMode)
                return;

            IFileReference[] RecentFileList =  IoC.Resolve<ISettingsTypeResolver>().RecentFiles.GetMostRecentFiles();

            // The flag follows the number of stored references, not the number of items that end
            // up added.
            if (RecentFileList.Length > 0)
            {
                this.HasRecentFileList = true;
            }

            _UpdateRecentFileListCounter++;

            // Snapshot compared after each await. With runs 1 and 2 overlapping, the field reads 2
            // when run 1 resumes, so run 1 stops.
            int localUpdateRecentFileListCounter = _UpdateRecentFileListCounter;

            // The loop visits at most the smaller of the slot count and the array length. With
            // size 4 and six stored files, indexes 0 to 3 are checked.
            for (int i = 0; (i < RecentFileListSize) && (i < RecentFileList.Length) && (localUpdateRecentFileListCounter == _UpdateRecentFileListCounter); i++)
            {
                // A file whose name update returns false is skipped. With three files where the
                // second fails, desktop gets [A, C]. Elsewhere slot 1 keeps the placeholder, so
                // positions match the settings order.
                // A newer run that started during the await owns the list, so this one adds nothing.
                if (await RecentFileList[i].UpdateFileNameAsync() && localUpdateRecentFileListCounter == _UpdateRecentFileListCounter)
                {
                    // Binds this file reference to the open target.
                    OpenRecentFileItem Item = new OpenRecentFileItem(RecentFileList[i], this.Target);

                    if (Platform.IsWindowsDesktop)
                    {
                        this.RecentFiles.Add(Item);
                    }
                    else
                    {
                        this.RecentFiles[i] = Item;
                    }
                }
            }

            // Announced again now the list holds its files, so a view bound to the flag enables.
            this.NotifyPropertyChanged(() => this.HasRecentFileList);

            // Mirrors the first ten list entries. On non-desktop platforms placeholder slots are
            // non-null, so they fill these too, and any entries past index 9 are reachable only
            // through RecentFiles.
            this.Item0 = this.RecentFiles.Count >= 1 ? this.RecentFiles[0] : null;
            this.Item1 = this.RecentFiles.Count >= 2 ? this.RecentFiles[1] : null;
            this.Item2 = this.RecentFiles.Count >= 3 ? this.RecentFiles[2] : null;
            this.Item3 = this.RecentFiles.Count >= 4 ? this.RecentFiles[3] : null;
            this.Item4 = this.RecentFiles.Count >= 5 ? this.RecentFiles[4] : null;
            this.Item5 = this.RecentFiles.Count >= 6 ? this.RecentFiles[5] : null;
            this.Item6 = this.RecentFiles.Count >= 7 ? this.RecentFiles[6] : null;
            this.Item7 = this.RecentFiles.Count >= 8 ? this.RecentFiles[7] : null;
            this.Item8 = this.RecentFiles.Count >= 9 ? this.RecentFiles[8] : null;
            this.Item9 = this.RecentFiles.Count >= 10 ? this.RecentFiles[9] : null;
        }

        #region Item0

        private OpenRecentFileItem _Item0;
        /// <summary>
        /// The setter's bool result decides whether to announce HasItem0, which has no setter and
        /// is computed from _Item0.
        /// </summary>
        public OpenRecentFileItem Item0
        {
            get
            {
                return _Item0;
            }

            set
            {
                bool Changed = this.SetPropertyValue(ref _Item0, value, "Item0");

                if (Changed)
                {
                    this.NotifyPropertyChanged(() => this.HasItem0);
                }
            }
        }

        /// <summary>
        /// True for a placeholder as well, since only null counts as empty.
        /// </summary>
        public bool HasItem0
        {
            get
            {
                return _Item0 != null;
            }
        }

        #endregion

        #region Item1

        private OpenRecentFileItem _Item1;
        public OpenRecentFileItem Item1
        {
            get
            {
                return _Item1;
            }

            set
            {
                bool Changed = this.SetPropertyValue(ref _Item1, value, "Item1");

                if (Changed)
                {
                    this.NotifyPropertyChanged(() => this.HasItem1);
                }
            }
        }

        public bool HasItem1
        {
            get
            {
                return _Item1 != null;
            }
        }

        #endregion

        #region Item2

        private OpenRecentFileItem _Item2;
        public OpenRecentFileItem Item2
        {
            get
            {
                return _Item2;
            }

            set
            {
                bool Changed = this.SetPropertyValue(ref _Item2, value, "Item2");

                if (Changed)
                {
                    this.NotifyPropertyChanged(() => this.HasItem2);
                }
            }
        }

        public bool HasItem2
        {
            get
            {
                return _Item2 != null;
            }
        }

        #endregion

        #region Item3

        private OpenRecentFileItem _Item3;
        public OpenRecentFileItem Item3
        {
            get
            {
                return _Item3;
            }

            set
            {
                bool Changed = this.SetPropertyValue(ref _Item3, value, "Item3");

                if (Changed)
                {
                    this.NotifyPropertyChanged(() => this.HasItem3);
                }
            }
        }

        public bool HasItem3
        {
            get
            {
                return _Item3 != null;
            }
        }

        #endregion

        #region Item4

        private OpenRecentFileItem _Item4;
        public OpenRecentFileItem Item4
        {
            get
            {
                return _Item4;
            }

            set
            {
                bool Changed = this.SetPropertyValue(ref _Item4, value, "Item4");

                if (Changed)
                {
                    this.NotifyPropertyChanged(() => this.HasItem4);
                }
            }
        }

        public bool HasItem4
        {
            get
            {
                return _Item4 != null;
            }
        }

        #endregion

        #region Item5

        private OpenRecentFileItem _Item5;
        public OpenRecentFileItem Item5
        {
            get
            {
                return _Item5;
            }

            set
            {
                bool Changed = this.SetPropertyValue(ref _Item5, value, "Item5");

                if (Changed)
                {
                    this.NotifyPropertyChanged(() => this.HasItem5);
                }
            }
        }

        public bool HasItem5
        {
            get
            {
                return _Item5 != null;
            }
        }

        #endregion

        #region Item6

        private OpenRecentFileItem _Item6;
        public OpenRecentFileItem Item6
        {
            get
            {
                return _Item6;
            }

            set
            {
                bool Changed = this.SetPropertyValue(ref _Item6, value, "Item6");

                if (Changed)
                {
                    this.NotifyPropertyChanged(() => this.HasItem6);
                }
            }
        }

        public bool HasItem6
        {
            get
            {
                return _Item6 != null;
            }
        }

        #endregion

        #region Item7

        private OpenRecentFileItem _Item7;
        public OpenRecentFileItem Item7
        {
            get
            {
                return _Item7;
            }

            set
            {
                bool Changed = this.SetPropertyValue(ref _Item7, value, "Item7");

                if (Changed)
                {
                    this.NotifyPropertyChanged(() => this.HasItem7);
                }
            }
        }

        public bool HasItem7
        {
            get
            {
                return _Item7 != null;
            }
        }

        #endregion

        #region Item8

        private OpenRecentFileItem _Item8;
        public OpenRecentFileItem Item8
        {
            get
            {
                return _Item8;
            }

            set
            {
                bool Changed = this.SetPropertyValue(ref _Item8, value, "Item8");

                if (Changed)
                {
                    this.NotifyPropertyChanged(() => this.HasItem8);
                }
            }
        }

        public bool HasItem8
        {
            get
            {
                return _Item8 != null;
            }
        }

        #endregion

        #region Item9

        private OpenRecentFileItem _Item9;
        /// <summary>
        /// Last mirrored slot, filled only when the list has ten or more entries.
        /// </summary>
        public OpenRecentFileItem Item9
        {
            get
            {
                return _Item9;
            }

            set
            {
                bool Changed = this.SetPropertyValue(ref _Item9, value, "Item9");

                if (Changed)
                {
                    this.NotifyPropertyChanged(() => this.HasItem9);
                }
            }
        }

        public bool HasItem9
        {
            get
            {
                return _Item9 != null;
            }
        }

        #endregion
    }
}
