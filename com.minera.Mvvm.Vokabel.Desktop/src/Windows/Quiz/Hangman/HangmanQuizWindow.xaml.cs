/*
 * Runs the hangman quiz window: the shared quiz window handling is attached at construction, and
 * each piece of typed text is passed straight to the view model as a guess.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Tools;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.HangMan;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Hangman
{
    /// <summary>
    /// Interaction logic for HangmanQuizWindow.xaml
    /// </summary>
    public partial class HangmanQuizWindow : Window
    {
        public HangmanQuizWindow()
        {
            InitializeComponent();

            this.InitQuizManagement();
        }

        /// <summary>
        /// Each text input becomes GuessText and is guessed at once; without a HangManViewModel as
        /// DataContext the input is ignored.
        /// </summary>
        private void Window_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var vm = DataContext as HangManViewModel;
            if (vm != null)
            {
                vm.GuessText = e.Text;
                vm.CommandGuess.Execute(null);
            }
        }
    }
}
