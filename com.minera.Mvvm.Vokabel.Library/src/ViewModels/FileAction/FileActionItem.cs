/*
 * Represents one selectable entry on the start screen: either a fixed action such as creating or
 * opening a file, or a recent file with its reference, name, change time and book header. Its
 * localized description is built from a string id plus an optional format argument, and it is
 * raised again when the language changes. Activating the entry does nothing by itself; it hands
 * the item to the owning FileActionViewModel's ActivateCommand, which decides by ItemType what to
 * open.
 */
namespace com.minera.Mvvm.Vokabel.Library.ViewModels.FileAction
{
    using global::com.minera.Mvvm.Common;
    using Models.VokabelCore;
    using Resources;
    using global::com.minera.Mvvm.Services.File;
    using Utilities.Localization;

    public class FileActionItem : LanguageSensitiveViewModel
    {
        /// <summary>
        /// The owning view model acts on CreateFile, OpenFile, OpenExample and OpenRecent; it has
        /// no branch for OpenRecentFetching, so activating such an item does nothing.
        /// </summary>
        public enum FileActionItemType
        {
            CreateFile,

            OpenFile,

            OpenExample,

            OpenRecentFetching,
            
            OpenRecent,
        }

        /// <summary>
        /// Internal so the owning view model can pass it into the start-up job when a recent file
        /// is opened; it is null for the fixed actions.
        /// </summary>
        internal IFileReference FileRef;

        private FileActionItemType _ItemType = FileActionItemType.CreateFile;

        public FileActionItemType ItemType
        {
            get
            {
                return _ItemType;
            }

            set
            {
                SetPropertyValue(ref _ItemType, value, () => ItemType);
            }
        }

        private FileActionViewModel ViewModel;
        private int StringId;
        private string DescriptionArgument;

        /// <summary>
        /// descriptionId is looked up through Strings.Instance.GetString. When descriptionArgument is
        /// given, that string is used as a format with descriptionArgument as its argument.
        /// </summary>
        public FileActionItem(
            FileActionViewModel vm,
            FileActionItemType type, 
            int descriptionId,
            string descriptionArgument = null, 
            IFileReference filereference = null)
        {
            this.ItemType = type;
            // Title defaults to the enum name, for example "OpenRecent", until a caller sets it.
            this.Title = type.ToString();
            this.StringId = descriptionId;
            this.DescriptionArgument = descriptionArgument;
            this.LatestChanged = null;
            this.FileRef = filereference;
            ViewModel = vm;
        }

        private RelayCommand _CommandActivate;

        public RelayCommand CommandActivate
        {
            get
            {
                // Created on the first get and cached, so every binding shares one command
                // instance.
                return _CommandActivate = _CommandActivate ?? new RelayCommand(ExecuteCommandActivate);
            }
        }

        private void ExecuteCommandActivate()
        {
            // Passes this item as the parameter; ActivateCommand ignores any parameter that is not
            // a FileActionItem.
            ViewModel.ActivateCommand.Execute(this);
        }
        
        private System.Nullable<System.DateTime> _LatestChanged;

        public System.Nullable<System.DateTime> LatestChanged
        {
            get
            {
                return _LatestChanged;
            }
            set
            {
                SetPropertyValue(ref _LatestChanged, value, () => LatestChanged);
            }
        }

        /// <summary>
        /// Only Description depends on the string table here; Title is a plain stored value and is
        /// not raised again.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            NotifyPropertyChanged(() => Description);
        }

        private BookHeader _Header;

        public BookHeader Header
        {
            get
            {
                return _Header;
            }

            set
            {
                SetPropertyValue(ref _Header, value, nameof(Header));
            }
        }

        public string Description 
        {
            get
            {
                // Without descriptionArgument the string is used as is. This avoids calling Format on
                // text that may contain braces.
                if (DescriptionArgument == null)
                {
                    return Strings.Instance.GetString(StringId);
                }

                // Example: a recent-file item built with Start_OpenFileName and the file's
                // user-friendly name has that name substituted into the localized format. If the
                // format string has no placeholder, it is returned unchanged.
                return string.Format(Strings.Instance.GetString(StringId), DescriptionArgument);
            }
        }

        private string _Title;

        public string Title
        {
            get
            {
                return _Title;
            }

            set
            {
                SetPropertyValue(ref _Title, value, () => Title);
            }
        }

        private string _Filename;

        public string Filename
        {
            get
            {
                return _Filename;
            }

            set
            {
                SetPropertyValue(ref _Filename, value, () => Filename);
            }
        }
    }
}
