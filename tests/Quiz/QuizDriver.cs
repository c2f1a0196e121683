using com.minera.Mvvm.Common;
using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Vokabel.Library;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Result;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using com.minera.Mvvm.Vokabel.Tests.Desktop;
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.minera.Mvvm.Vokabel.Tests.Quizzes
{
    /// <summary>
    /// Plays the user's and the views' part in a quiz.
    /// </summary>
    internal static class QuizDriver
    {
        /// <summary>
        /// An editor with the words "question=answer", English to German, and one quiz round.
        /// </summary>
        public static VokabelDocumentViewModel Editor(TestApp app, params string[] words)
        {
            Selection selection;
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            editor.Document.Language0 = "English";
            editor.Document.Language1 = "German";
            foreach (string word in words)
            {
                TestApp.AddWord(editor, word.Split('=')[0], word.Split('=')[1]);
            }

            Settings(s => s.QuizSettings.QuizCount = 1);
            return editor;
        }

        /// <summary>
        /// Changes the quiz settings in their dialog and presses OK.
        /// </summary>
        public static void Settings(Action<QuizSettingsViewModel> change)
        {
            QuizSettingsViewModel settings = new QuizSettingsViewModel();
            settings.ReadSettingsAndInit();
            change(settings);
            settings.OkCommand.Execute(null);
        }

        public static T Start<T>(TestApp app, RelayCommand command, string viewType)
        {
            command.Execute(null);
            return app.ViewOpener.Last<T>(viewType);
        }

        /// <summary>
        /// As GameButtonControl once its fades have ended: the button stands as it is expected to.
        /// </summary>
        public static void Settle(IEnumerable<GameButton> buttons)
        {
            foreach (GameButton button in buttons)
            {
                button.CurrentState = button.ExpectedState == ExpectedGameButtonState.FadedIn ? CurrentGameButtonState.FadedIn : CurrentGameButtonState.FadedOut;
            }
        }

        /// <summary>
        /// As GameLetterControl when its fade-out storyboard ends: HasFadedOut, bound two way.
        /// </summary>
        public static void FadeOut(IEnumerable<GameLine> lines)
        {
            foreach (GameLetter letter in lines.SelectMany(l => l.Letters).Where(l => l.ShouldFadeOut).ToList())
            {
                letter.IsFadedOut = true;
            }
        }

        public static string Shown(GameLine line)
        {
            return new string(line.Letters.Select(l => l.IsVisible ? l.Letter : '_').ToArray());
        }

        /// <summary>
        /// The editor window becomes active again and opens what was queued on it.
        /// </summary>
        public static QuizResultViewModel Result(TestApp app, VokabelDocumentViewModel editor)
        {
            editor.OnNavigatedTo(NavigationToReason.CurrentViewRestored);
            TestApp.WaitFor(() => app.ViewOpener.Opened.Any(o => o.ViewType == ViewTypes.Quiz_Result));
            return app.ViewOpener.Last<QuizResultViewModel>(ViewTypes.Quiz_Result);
        }

        public static string Stars(VokabelDocumentViewModel editor, int language)
        {
            return string.Join(",", editor.Document.Words.Where(w => w.Words[language].Flagged).Select(w => w.Words[0].ToString()));
        }
    }
}
