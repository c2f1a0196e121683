/*
 * Maps a view-type string to a new WPF window, gives it a data context and shows it. Both OpenView
 * overloads end in the string-based one, which picks the window in an if/else chain. Most types
 * take the caller's data context as is. The two settings views instead get a freshly read settings
 * object with auto-save turned off. The editor is shown modelessly and the method returns at once;
 * every other window is owned by the active window, has its view model initialised when a data
 * context is present, and is shown as a modal dialog.
 */
using com.minera.Mvvm.Services.View;
using com.minera.Mvvm.Vokabel.Desktop.Windows.About;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Editor;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Editor.DocumentProperties;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Editor.Import;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Hangman;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Settings;
using com.minera.Mvvm.Vokabel.Library;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using System;
using System.Diagnostics;
using System.Linq;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Editor.OpenExample;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.FlashCard;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Anagram;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.MultipleChoice;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.NormalQuiz;
using com.minera.Mvvm.Wpf.Utilities;
using System.Windows;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.QuizResult;

namespace com.minera.Mvvm.Vokabel.Desktop.Services.View
{
    class ViewOpenerService : IViewOpener
    {
        /// <summary>
        /// Unpacks the request and forwards its three members to the string overload; viewData
        /// itself must not be null, since its members are read directly.
        /// </summary>
        public void OpenView(OpenViewData viewData)
        {
            OpenView(viewData.ViewType, viewData.DataContext, viewData.ObjectId);
        }

        /// <summary>
        /// viewtype is compared by value against the ViewTypes constants, so a null or unmatched
        /// value reaches the final branch and throws; datacontext may be reassigned in a branch
        /// before it is applied below.
        /// </summary>
        public void OpenView(string viewtype, object datacontext, object objectid)
        {
            Window window = null;

            if (viewtype == ViewTypes.AboutView)
            {
                window = new AboutWindow();
            }
            else if (viewtype == ViewTypes.SettingsView)
            {
                window = new SettingsWindow();

                // The settings view ignores the caller's datacontext and binds to its own copy
                // read from storage; AllowAutoSave is set to false only after ReadSettings has
                // filled the object.
                MainSettings main = new MainSettings();
                main.ReadSettings();
                main.AllowAutoSave = false;

                datacontext = main;
            }
            else if (viewtype == ViewTypes.QuizSettingsView)
            {
                window = new QuizSettingsWindow();

                // Same pattern as the settings view, but filled through ReadSettingsAndInit.
                QuizSettingsViewModel vm = new QuizSettingsViewModel();
                vm.ReadSettingsAndInit();
                vm.AllowAutoSave = false;

                datacontext = vm;
            }
            else if (viewtype == ViewTypes.EditorView)
            {
                // Another editor is a window of its own beside this one, not a dialog; it joins
                // itself to the view model it is given.
                window = new EditorWindow();
                window.DataContext = datacontext;
                window.Show();
                return;
            }
            else if (viewtype == ViewTypes.DocumentProperites)
            {
                window = new DocumentPropertiesWindow();

                window.DataContext = datacontext;
            }
            else if (viewtype == ViewTypes.ImportView)
            {
                window = new ImportWindow();

                window.DataContext = datacontext;
            }
            else if (viewtype == ViewTypes.SpeechSettings)
            {
                window = new SpeechSettingsWindow();

                window.DataContext = datacontext;
            }
            else if(viewtype == ViewTypes.OpenExampleView)
            {
                window = new OpenExampleWindow();

                window.DataContext = datacontext;
            }
            else if (viewtype == ViewTypes.Quiz_Normal)
            {
                window = new NormalQuizWindow();
                window.DataContext = datacontext;
            }
            else if (viewtype == ViewTypes.Quiz_Flashcard)
            {
                window = new FlashCardWindow();
                window.DataContext = datacontext;
            }
            else if (viewtype == ViewTypes.Quiz_Hangman)
            {
                window = new HangmanQuizWindow();
                window.DataContext = datacontext;
            }
            else if (viewtype == ViewTypes.Quiz_Anagram)
            {
                window = new AnagramQuizWindow();
                window.DataContext = datacontext;
            }
            else if (viewtype == ViewTypes.Quiz_Alternatives)
            {
                window = new MultipleChoiceQuizWindow();
                window.DataContext = datacontext;
            }
            else if (viewtype == ViewTypes.Quiz_Result)
            {
                window = new QuizResultWindow();
                window.DataContext = datacontext;
            }
            else
            {
                // An unknown type breaks into an attached debugger and then throws, so no window
                // is shown.
                Debugger.Break();
                throw new Exception("Unknown view type: " + viewtype);
            }

            // SingleOrDefault gives null when no window is active, leaving the dialog unowned, and
            // throws if more than one window reports IsActive.
            window.Owner = GetActiveWindow();

            // SettingsWindow and QuizSettingsWindow set their own DataContext in their
            // constructors, so this swaps in the opener's object, such as the MainSettings with
            // AllowAutoSave false; a null datacontext never replaces what the window set itself.
            if(window.DataContext != datacontext && datacontext != null)
            {
                window.DataContext = datacontext;
            }

            // Initialisation runs whenever some context is present, whether it came from the
            // caller or from the window's own constructor.
            if(window.DataContext != null)
            {
                window.InitViewModel();
            }

            // ShowDialog blocks until the window closes, so OpenView returns only after the dialog
            // is dismissed.
            window.ShowDialog();
        }

        private Window GetActiveWindow()
        {
            return Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
        }
    }
}
