/*
 * Code-behind for the main settings window, which binds to a freshly read MainSettings and gives
 * the update-check text block its own data context from the IoC container.
 */
namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Settings
{
    using com.minera.Mvvm.Utilities;
    using com.minera.Mvvm.Vokabel.Desktop.Utilities;
    using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        /// <summary>
        /// One-shot static flag: when set before construction, the next window shows in the taskbar
        /// and centres on screen, then the flag is cleared so later windows open normally.
        /// </summary>
        public static bool ForceShowInTaskBar;

        public SettingsWindow()
        {
            InitializeComponent();

            if (SettingsWindow.ForceShowInTaskBar)
            {
                this.ShowInTaskbar = true;
                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                SettingsWindow.ForceShowInTaskBar = false;
            }

            MainSettings vm = new MainSettings();
            vm.ReadSettings();
            this.DataContext = vm;

            TextBlockUpdateCheck.DataContext = IoC.Resolve<SoftwareVersionChecker>();
        }
    }
}
