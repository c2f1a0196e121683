using System.Windows;
using System.Windows.Input;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Tools;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Anagram;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Anagram
{
    /// <summary>
    /// Interaction logic for AnagramQuizWindow.xaml
    /// </summary>
    public partial class AnagramQuizWindow : Window
    {
        public AnagramQuizWindow()
        {
            InitializeComponent();

            // Hides the owner while open, closes on Escape and speaks on F5.
            this.InitQuizManagement();
        }

        /// <summary>
        /// Every typed text input picks a tile, by its number or by its letter. Input is ignored
        /// unless the DataContext is an AnagramViewModel.
        /// </summary>
        private void Window_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var vm = DataContext as AnagramViewModel;
            if (vm != null)
            {
                vm.HandleKeyPress(e.Text);
            }
        }
    }
}
