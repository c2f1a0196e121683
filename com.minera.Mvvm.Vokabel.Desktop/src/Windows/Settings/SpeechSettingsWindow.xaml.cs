/*
 * Code-behind for the speech settings window: it binds to a freshly read MainSettings and passes
 * hyperlink navigation requests to the IUriLauncherService from the IoC container.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using com.minera.Mvvm.Services.Process;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Settings
{
    /// <summary>
    /// Interaction logic for SpeechSettingsWindow.xaml
    /// </summary>
    public partial class SpeechSettingsWindow : Window
    {
        public SpeechSettingsWindow()
        {
            InitializeComponent();

            MainSettings vm = new MainSettings();
            vm.ReadSettings();

            this.DataContext = vm;
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The service is resolved on each click rather than kept in a field, and the link's
            // Uri is passed on unchanged.
            IoC.Resolve<IUriLauncherService>().LaunchUri(e.Uri);
        }
    }
}
