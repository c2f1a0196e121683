/*
 * Edits a vocabulary book's header (the two language names, author and comment) on private copies,
 * so the Book changes only when OkCommand runs. OK copies all four values into the book, stores
 * both languages and the author as defaults, then calls OnViewModelClose. CancelCommand closes
 * without writing anything. The two speech commands open a SpeechSettingsViewModel for the
 * language name currently typed and are enabled only while that name is not blank. AutoUpdate
 * returns false, so the setters update only the copies.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using System;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument.Header
{
    public class VokabelDocumentHeaderViewModel : BaseViewModel, IViewModelCloseEvent
    {
        /// <summary>
        /// Only the Book constructor sets this; the parameterless one, used for design mode, leaves
        /// it null.
        /// </summary>
        private Book _Document;
        private string _Language0;
        private string _Language1;
        private string _Author;
        private string _Comment;

        public Strings T
        {
            get
            {
                return Strings.Instance;
            }
        }

        public Action OnViewModelClose
        {
            get; set;
        }

        public Book Document
        {
            get
            {
                return _Document;
            }
            set
            {
                SetPropertyValue(ref _Document, value);
            }
        }

        private bool AutoUpdate
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public VokabelDocumentHeaderViewModel()
        {
            // These are design-time sample values; at run time the fields stay null.
            if (IsInDesignMode)
            {
                _Language0 = "Swedish";
                _Language1 = "English";
                _Comment = "Comment";
                _Author = "Author";
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public VokabelDocumentHeaderViewModel(Book book)
        {
            // The values are copied once, so later changes made to the book elsewhere do not show
            // here.
            Document = book;

            _Language0 = Document.Language0;
            _Language1 = Document.Language1;

            _Comment = Document.Comment;
            _Author = Document.Author;
        }

        public string Language0
        {
            get
            {
                return _Language0;
            }
            set
            {
                // The command refresh below runs on every set, even without a change, so the
                // speech button follows whether the name is blank.
                if (SetPropertyValue(ref _Language0, value) && AutoUpdate)
                {
                    Document.Language0 = value;

                    if (!Platform.IsWindowsDesktop)
                    {
                        SaveDefaultSettings();
                    }
                }

                CommandOpenSpeechSettingsLanguage0.RaiseCanExecuteChanged();
            }
        }

        public string Language1
        {
            get
            {
                return _Language1;
            }
            set
            {
                if (SetPropertyValue(ref _Language1, value) && AutoUpdate)
                {
                    Document.Language1 = value;

                    if (!Platform.IsWindowsDesktop)
                    {
                        SaveDefaultSettings();
                    }
                }

                // This is the same refresh as for Language0, for the second speech button.
                CommandOpenSpeechSettingsLanguage1.RaiseCanExecuteChanged();
            }
        }

        public string Author
        {
            get
            {
                return _Author;
            }
            set
            {
                if (SetPropertyValue(ref _Author, value) && AutoUpdate)
                {
                    Document.Author = value;

                    if (!Platform.IsWindowsDesktop)
                    {
                        SaveDefaultSettings();
                    }
                }
            }
        }

        public string Comment
        {
            get
            {
                return _Comment;
            }
            set
            {
                // Comment is never written to the defaults, unlike the other three fields.
                if (SetPropertyValue(ref _Comment, value) && AutoUpdate)
                {
                    Document.Comment = value;
                }
            }
        }

        private com.minera.Mvvm.Common.RelayCommand _CommandOpenSpeechSettingsLanguage0;
        public RelayCommand CommandOpenSpeechSettingsLanguage0
        {
            get
            {
                return _CommandOpenSpeechSettingsLanguage0 ?? (_CommandOpenSpeechSettingsLanguage0 = new RelayCommand(ExecuteCommandOpenSpeechSettingsLanguage0, CanExecuteCommandOpenSpeechSettingsLanguage0));
            }
        }

        private bool CanExecuteCommandOpenSpeechSettingsLanguage0()
        {
            // A name of only whitespace counts as blank.
            return !string.IsNullOrWhiteSpace(Language0);
        }

        private void ExecuteCommandOpenSpeechSettingsLanguage0()
        {
            // The name passed is the typed one, which may not be saved yet. Speech settings are
            // looked up by language name, so a renamed language gets its own entry.
            SpeechSettingsViewModel viewModel = new SpeechSettingsViewModel(Language0);
            IoC.Resolve<com.minera.Mvvm.Services.View.IViewOpener>().OpenView(ViewTypes.SpeechSettings, viewModel, Language0);
        }

        private com.minera.Mvvm.Common.RelayCommand _CommandOpenSpeechSettingsLanguage1;
        public RelayCommand CommandOpenSpeechSettingsLanguage1
        {
            get
            {
                return _CommandOpenSpeechSettingsLanguage1 ?? (_CommandOpenSpeechSettingsLanguage1 = new RelayCommand(ExecuteCommandOpenSpeechSettingsLanguage1, CanExecuteCommandOpenSpeechSettingsLanguage1));
            }
        }

        private bool CanExecuteCommandOpenSpeechSettingsLanguage1()
        {
            return !string.IsNullOrWhiteSpace(Language1);
        }

        private void ExecuteCommandOpenSpeechSettingsLanguage1()
        {
            SpeechSettingsViewModel viewModel = new SpeechSettingsViewModel(Language1);
            IoC.Resolve<com.minera.Mvvm.Services.View.IViewOpener>().OpenView(ViewTypes.SpeechSettings, viewModel, Language1);
        }

        private void Close()
        {
            // With no listener attached, closing does nothing.
            if (OnViewModelClose != null)
                OnViewModelClose();
        }

        private com.minera.Mvvm.Common.RelayCommand _CancelCommand;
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

        private com.minera.Mvvm.Common.RelayCommand _OkCommand;
        public RelayCommand OkCommand
        {
            get
            {
                return _OkCommand ?? (_OkCommand = new RelayCommand(ExecuteOkCommand));
            }
        }

        private void ExecuteOkCommand()
        {
            // The book is updated and the defaults saved before Close, so the close handler sees
            // the new values.
            Document.Language0 = _Language0;
            Document.Language1 = _Language1;
            Document.Comment = _Comment;
            Document.Author = _Author;

            SaveDefaultSettings();

            Close();
        }

        private void SaveDefaultSettings()
        {
            // Comment is not one of the stored defaults.
            DefaultDocumentSettings.Language0 = _Language0;
            DefaultDocumentSettings.Language1 = _Language1;
            DefaultDocumentSettings.Author = _Author;
        }
    }
}
