using System.Windows;
using System.Windows.Controls;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Tools;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.BaseQuizViewModel;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.NormalQuiz
{
    /// <summary>
    /// Interaction logic for NormalQuizWindow.xaml
    /// </summary>
    public partial class NormalQuizWindow : Window
    {
        public NormalQuizWindow()
        {
            InitializeComponent();

            // Hides the owner while open, closes on Escape and speaks on F5.
            this.InitQuizManagement();

            // Each new question finds the keyboard in the answer box, also after a click on a button.
            DataContextChanged += (sender, e) =>
                {
                    var vm = DataContext as BaseQuizViewModel;
                    if (vm != null)
                    {
                        vm.OnNewQuestionStarted = () => AnswerBox.Focus();
                    }
                };
        }
    }
}
