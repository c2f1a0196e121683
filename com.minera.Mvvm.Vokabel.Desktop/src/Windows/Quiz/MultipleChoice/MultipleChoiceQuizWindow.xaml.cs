using System.Windows;
using System.Windows.Input;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Tools;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.MultipleChoice;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.MultipleChoice
{
    /// <summary>
    /// Interaction logic for MultipleChoiceQuizWindow.xaml
    /// </summary>
    public partial class MultipleChoiceQuizWindow : Window
    {
        public MultipleChoiceQuizWindow()
        {
            InitializeComponent();

            // Hides the owner while open, closes on Escape and speaks on F5.
            this.InitQuizManagement();
        }

        /// <summary>
        /// A typed digit picks the alternative with that number. Input is ignored unless the
        /// DataContext is a MultipleChoiceViewModel.
        /// </summary>
        private void Window_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var vm = DataContext as MultipleChoiceViewModel;
            if (vm != null)
            {
                vm.HandleKeyPress(e.Text);
            }
        }
    }
}
