/*
 * Code-behind for the quiz settings window: its constructor binds it to a new
 * QuizSettingsViewModel filled by ReadSettingsAndInit, a context that the view opener may replace
 * afterwards.
 */
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using System.Windows;
using System.Windows.Controls;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Settings
{
    /// <summary>
    /// Interaction logic for QuizSettingsWindow.xaml
    /// </summary>
    public partial class QuizSettingsWindow : Window
    {
        public QuizSettingsWindow()
        {
            InitializeComponent();

            QuizSettingsViewModel vm = new QuizSettingsViewModel();
            vm.ReadSettingsAndInit();

            this.DataContext = vm;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }
    }
}
