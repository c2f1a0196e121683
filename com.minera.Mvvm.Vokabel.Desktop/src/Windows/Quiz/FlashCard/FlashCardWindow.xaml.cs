using System.Windows;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Tools;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.FlashCard
{
    /// <summary>
    /// Interaction logic for FlashCardWindow.xaml
    /// </summary>
    public partial class FlashCardWindow : Window
    {
        public FlashCardWindow()
        {
            InitializeComponent();

            // Hides the owner while open, closes on Escape and speaks on F5.
            this.InitQuizManagement();
        }
    }
}
