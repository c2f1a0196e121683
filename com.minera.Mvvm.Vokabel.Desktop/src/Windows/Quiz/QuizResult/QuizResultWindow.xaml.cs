/*
 * Shows the quiz result in a window that closes on Escape; the key is caught in the preview phase
 * on the window itself, so it works wherever focus sits.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.QuizResult
{
    /// <summary>
    /// Interaction logic for QuizResultWindow.xaml
    /// </summary>
    public partial class QuizResultWindow : Window
    {
        public QuizResultWindow()
        {
            InitializeComponent();
            PreviewKeyDown += (sender, e) =>
            {
                if (e.Key == Key.Escape)
                {
                    Close();
                }
            };
        }
    }
}
