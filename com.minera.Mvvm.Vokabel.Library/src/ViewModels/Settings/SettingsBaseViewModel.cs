/*
 * Base for settings view models. Derived classes override ReadSettings and SaveSettings, and their
 * setters call AutoSaveSettings. OkCommand and CancelCommand close the page through
 * OnViewModelClose.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Interfaces;
using System;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Settings
{
    public class SettingsBaseViewModel : BaseViewModel, IViewModelCloseEvent
    {
        public Action OnViewModelClose { get; set; }

        public bool AllowAutoSave
        {
            get;set;
        }

        public SettingsBaseViewModel()
        {
            // On desktop, changes wait for OkCommand. On other platforms each change is saved as
            // it happens, so CancelCommand cannot undo what auto-save already wrote.
            if (Platform.IsWindowsDesktop)
            {
                AllowAutoSave = false;
            }
            else
            {
                AllowAutoSave = true;
            }
        }

        public virtual void ReadSettings()
        {
        }

        public virtual void SaveSettings()
        {
        }

        public void AutoSaveSettings()
        {
            if (AllowAutoSave)
            {
                SaveSettings();
            }
        }

        private void Close()
        {
            // Nothing happens when no close handler was set.
            OnViewModelClose?.Invoke();
        }

        private RelayCommand _CancelCommand;

        /// <summary>
        /// This is the command cancel changes made by the user.
        /// </summary>
        public RelayCommand CancelCommand
        {
            get
            {
                return _CancelCommand ?? (_CancelCommand = new RelayCommand(ExecuteCancelCommand));
            }
        }

        private void ExecuteCancelCommand()
        {
            Close();
        }

        private RelayCommand _OkCommand;

        /// <summary>
        /// This is the command used for saving the
        /// current changes made by the user.
        /// </summary>
        public RelayCommand OkCommand
        {
            get
            {
                return _OkCommand ?? (_OkCommand = new RelayCommand(ExecuteOkCommand));
            }
        }

        private void ExecuteOkCommand()
        {
            // This saves whatever AllowAutoSave says, then closes.
            SaveSettings();
            Close();
        }
    }
}
