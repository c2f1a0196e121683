using com.minera.Mvvm.Services.Clipboard;
using com.minera.Mvvm.Services.Dialog;
using com.minera.Mvvm.Services.Dispatcher;
using com.minera.Mvvm.Services.File;
using com.minera.Mvvm.Services.Media;
using com.minera.Mvvm.Services.Process;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Services.Text;
using com.minera.Mvvm.Services.Version;
using com.minera.Mvvm.Services.View;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Desktop.Services.Speech;
using com.minera.Mvvm.Vokabel.Desktop.Services.View;
using com.minera.Mvvm.Vokabel.Desktop.Utilities;
using com.minera.Mvvm.Vokabel.Desktop.Windows.Editor;
using com.minera.Mvvm.Vokabel.Library.Models.Settings;
using com.minera.Mvvm.Vokabel.Library.Services.Speech;
using com.minera.Mvvm.Vokabel.Library.Utilities;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using com.minera.Mvvm.Wpf.Services.Clipboard;
using com.minera.Mvvm.Wpf.Services.Dialog;
using com.minera.Mvvm.Wpf.Services.Dispatcher;
using com.minera.Mvvm.Wpf.Services.File;
using com.minera.Mvvm.Wpf.Services.Media;
using com.minera.Mvvm.Wpf.Services.Process;
using com.minera.Mvvm.Wpf.Services.Settings;
using com.minera.Mvvm.Wpf.Services.Text;
using System;
using System.IO;
using System.Windows;

namespace com.minera.Mvvm.Vokabel.Desktop
{
    /// <summary>
    /// Starts the program: registers the services and settings that every part resolves, then
    /// shows the editor.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The folder of the settings in the user's application-data folders.
        /// </summary>
        public const string SettingsFolderName = "Vokabel";

        private SpeechService _SpeechService;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The settings store comes first: almost everything reads it, the editor included.
            IoC.Register<ISettingsTypeResolver>(new SettingsTypeResolver(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), SettingsFolderName),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), SettingsFolderName)));

            IoC.Register<IFileManager>(new FileManager());
            IoC.Register<IDateTimeFormatter>(new DateTimeFormatter());
            IoC.Register<IUriLauncherService>(new UriLauncherService());
            IoC.Register<ISoundPlayerService>(new SoundPlayerService());
            IoC.Register<IDialogManager>(new DialogManager());
            IoC.Register<IFileDialogManager>(new FileDialogManager());
            IoC.Register<IClipboardManager>(new ClipboardManager());
            IoC.Register<IDispatcherService>(new DispatcherService());
            IoC.Register<IViewOpener>(new ViewOpenerService());
            _SpeechService = new SpeechService();
            IoC.Register<ISpeechService>(_SpeechService);

            ApplicationVersion version = new ApplicationVersion();
            version.Init(typeof(App).Assembly.FullName);
            IoC.Register(version);

            IoC.Register(new SharedObjects());

            // The language is set before any window is built.
            MainSettings mainSettings = new MainSettings();
            mainSettings.ReadSettingsAndSetLanguage();
            IoC.Register(mainSettings);

            // The shared quiz settings are changed from the editor too, and a quiz reads them
            // back from the store, so each change is stored at once.
            QuizSettings quizSettings = new QuizSettings();
            quizSettings.ReadSettings();
            quizSettings.AutoSaveSettings = true;
            IoC.Register(quizSettings);

            SpeechSettings speechSettings = new SpeechSettings();
            speechSettings.ReadSettings();
            IoC.Register(speechSettings);

            SoftwareVersionChecker versionChecker = new SoftwareVersionChecker();
            IoC.Register(versionChecker);
            versionChecker.Init();

            // Quizzes, import and open example find the editor by the id SharedObjects gives it.
            VokabelDocumentViewModel editor = new VokabelDocumentViewModel();
            IoC.Resolve<SharedObjects>().Add(editor);

            // A file named on the command line opens as any other, so a failed read shows its
            // message and leaves the empty book open.
            if (e.Args.Length > 0)
            {
                editor.OpenFile(new FileReference(e.Args[0]));
            }
            else if (mainSettings.AutoOpenLastUsedFile)
            {
                editor.LoadLatestUsedFile();
            }

            EditorWindow window = new EditorWindow();
            window.DataContext = editor;
            MainWindow = window;
            window.Show();
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            _SpeechService.Dispose();

            IoC.Resolve<MainSettings>().SaveSettings();
            IoC.Resolve<QuizSettings>().SaveSettings();
            IoC.Resolve<SpeechSettings>().SaveSettings();
        }
    }
}
