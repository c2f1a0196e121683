/*
 * Shows the About window, binds its update-check text block to the version checker resolved from
 * IoC, and opens a fixed project link through the URI launcher service when its hyperlink is
 * clicked.
 */
using com.minera.Mvvm.Services.Process;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Desktop.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.About
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();

            TextBlockUpdateCheck.DataContext = IoC.Resolve<SoftwareVersionChecker>();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            IoC.Resolve<IUriLauncherService>().LaunchUri("https://github.com/fluentribbon/Fluent.Ribbon");
        }
    }
}
