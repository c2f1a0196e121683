using com.minera.Mvvm.Common;
using com.minera.Mvvm.Services.File;
using com.minera.Mvvm.Interfaces;

namespace com.minera.Mvvm.Utilities.RecentFile
{
    /// <summary>
    /// One entry of the recent-file list. Built with no arguments it is a placeholder: IsValid is
    /// false, FileName is "???" and the open command does nothing.
    /// </summary>
    public class OpenRecentFileItem
    {
        /// <summary>
        /// Reference to the file.
        /// </summary>
        private IFileReference FileRef;

        /// <summary>
        /// Object to call when this should be opened.
        /// </summary>
        private IViewModelOpenRecentFile ViewModel;

        /// <summary>
        /// Construct empty instance.
        /// </summary>
        public OpenRecentFileItem()
        {
        }

        /// <summary>
        /// Construct from a file reference and a target to call.
        /// </summary>
        /// <param name="fileref">File to reference.</param>
        /// <param name="baseViewModel">Object to call when the file should be opened.</param>
        public OpenRecentFileItem(IFileReference fileref, IViewModelOpenRecentFile baseViewModel)
        {
            FileRef = fileref;
            ViewModel = baseViewModel;

            return;
        }

        /// <summary>
        /// Returns if this refernce to the file is valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return FileRef != null;
            }
        }

        /// <summary>
        /// Returns a user friendly name for the file.
        /// </summary>
        public string FileName
        {
            get
            {
                if (FileRef != null)
                {
                    return FileRef.UserFriendlyFileName;
                }

                // Text shown for placeholder slots that hold no file.
                return "???";
            }
        }

        /// <summary>
        /// Returns the file name of this item.
        /// </summary>
        /// <returns>The file name of the file.</returns>
        public override string ToString()
        {
            return FileName;
        }

        /// <summary>
        /// Lazy loaded command, to handle open requests via the UI.
        /// </summary>
        private RelayCommand _OpenFileCommand;

        /// <summary>
        /// Command to open the file (via UI).
        /// </summary>
        public RelayCommand OpenFileCommand
        {
            get
            {
                // Created on first access and reused afterwards, so bindings always see the same
                // command.
                return _OpenFileCommand
                    ?? (_OpenFileCommand = new RelayCommand(ExecuteOpenFileCommandCommand));
            }
        }

        /// <summary>
        /// Execute "open file command".
        /// </summary>
        private async void ExecuteOpenFileCommandCommand()
        {
            // async void so it fits the parameterless RelayCommand action. An exception from
            // OnOpenRecentFile does not reach the command's caller. Only the view model is
            // checked; FileRef is passed as is.
            if (ViewModel != null)
            {
                await ViewModel.OnOpenRecentFile(FileRef);
            }
        }
    }
}
