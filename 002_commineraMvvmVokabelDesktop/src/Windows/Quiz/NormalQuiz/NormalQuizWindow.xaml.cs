using System.Windows;
using System.Windows.Controls;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Tools;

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
        }
    }
}
