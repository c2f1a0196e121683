/*
 * Gives a quiz window its shared behaviour: its owner window is hidden while it is shown and made
 * visible again on close, Escape closes it, and F5 runs the view model's speak command.
 */
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.BaseQuizViewModel;
using System.Windows;
using System.Windows.Input;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Tools
{
    public static class QuizWindowHelper
    {
        /// <summary>
        /// Call it from the constructor, before the window loads, so the Loaded handler is attached
        /// in time.
        /// </summary>
        public static void InitQuizManagement(this Window w)
        {
            // The window needs an Owner by the time it loads and closes, since both handlers use
            // it directly.
            w.Loaded += (sender, e) =>
                {
                    w.Owner.Visibility = Visibility.Hidden;
                };

            w.Closed += (sender, e) =>
                {
                    w.Owner.Visibility = Visibility.Visible;
                };

            w.PreviewKeyDown += (sender, e) =>
                {
                    if (e.Key == Key.Escape)
                    {
                        w.Close();
                    }
                    else if (e.Key == Key.F5)
                    {
                        // F5 does nothing unless the DataContext is a BaseQuizViewModel.
                        var vm = w.DataContext as BaseQuizViewModel;
                        if (vm != null)
                        {
                            vm.CommandSpeak.Execute(null);
                        }
                    }
                };
        }
    }
}
