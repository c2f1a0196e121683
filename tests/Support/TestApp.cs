/*
 * Sets up the IoC container for tests with the desktop settings store, file manager and formatter,
 * plus recording doubles for the window-bound services, and offers helpers to create an editor,
 * type words into it and wait for async commands. IoC is reached through static calls, so its
 * registrations are shared by every test in the process. The assembly attribute runs test classes
 * one at a time, so one TestApp's doubles cannot replace another's in the middle of a test. Tests
 * queue answers on the public doubles and then read back what the code under test asked for.
 */
using com.minera.Mvvm.Interfaces;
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
using com.minera.Mvvm.Vokabel.Library.Models.Settings;
using com.minera.Mvvm.Vokabel.Library.Services.Speech;
using com.minera.Mvvm.Vokabel.Library.Utilities;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using com.minera.Mvvm.Wpf.Services.File;
using com.minera.Mvvm.Wpf.Services.Settings;
using com.minera.Mvvm.Wpf.Services.Text;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.minera.Mvvm.Vokabel.Tests
{
    /// <summary>
    /// Registers what App registers, in its order: the desktop's own settings store, file manager
    /// and date formatter, with doubles only for the WPF-bound services. Each test gets a fresh
    /// settings folder.
    /// </summary>
    public class TestApp
    {
        /// <summary>
        /// A GUID in "N" format gives 32 hex digits with no hyphens, so each TestApp gets its own
        /// folder under the temp path. The folder is not created here; FilePath creates it on first
        /// use.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "vokabel-tests", Guid.NewGuid().ToString("N"));
        /// <summary>
        /// These fields are the same instances registered below, so tests can queue answers and
        /// read records on what the code under test resolves.
        /// </summary>
        public readonly Dialogs Dialogs = new Dialogs();
        public readonly FileDialogs FileDialogs = new FileDialogs();
        public readonly Clipboard Clipboard = new Clipboard();
        public readonly ViewOpener ViewOpener = new ViewOpener();
        public readonly UriLauncher UriLauncher = new UriLauncher();
        public readonly SoundPlayer SoundPlayer = new SoundPlayer();
        public readonly SpeechOutput Speech = new SpeechOutput();

        public TestApp()
        {
            // The local and roaming stores both sit under Folder, so no two TestApp instances
            // share stored settings.
            IoC.Register<ISettingsTypeResolver>(new SettingsTypeResolver(Path.Combine(Folder, "local"), Path.Combine(Folder, "roaming")));
            IoC.Register<IFileManager>(new FileManager());
            IoC.Register<IDateTimeFormatter>(new DateTimeFormatter());
            IoC.Register<IUriLauncherService>(UriLauncher);
            IoC.Register<ISoundPlayerService>(SoundPlayer);
            IoC.Register<IDialogManager>(Dialogs);
            IoC.Register<IFileDialogManager>(FileDialogs);
            IoC.Register<IClipboardManager>(Clipboard);
            IoC.Register<IDispatcherService>(new Dispatcher());
            IoC.Register<IViewOpener>(ViewOpener);
            IoC.Register<ISpeechService>(Speech);

            ApplicationVersion version = new ApplicationVersion();
            // Init takes a name-and-version string; a fixed one is passed in place of the running
            // assembly's.
            version.Init("Vokabel, Version=2.5.0.0");
            IoC.Register(version);

            // SharedObjects must be registered before NewEditor resolves it to add each editor.
            IoC.Register(new SharedObjects());

            MainSettings mainSettings = new MainSettings();
            mainSettings.ReadSettingsAndSetLanguage();
            IoC.Register(mainSettings);

            QuizSettings quizSettings = new QuizSettings();
            quizSettings.ReadSettings();
            quizSettings.AutoSaveSettings = true;
            IoC.Register(quizSettings);

            SpeechSettings speechSettings = new SpeechSettings();
            speechSettings.ReadSettings();
            IoC.Register(speechSettings);
        }

        /// <summary>
        /// An editor as App creates it, added to SharedObjects, with the selection a window gives it.
        /// </summary>
        public VokabelDocumentViewModel NewEditor(out Selection selection)
        {
            VokabelDocumentViewModel editor = new VokabelDocumentViewModel();
            IoC.Resolve<SharedObjects>().Add(editor);
            selection = new Selection();
            editor.SelectionManager = selection;
            return editor;
        }

        /// <summary>
        /// Types a word into the new-word row, as the list's cells do.
        /// </summary>
        public static void AddWord(VokabelDocumentViewModel editor, string word0, string word1)
        {
            // The last row is taken as the new-word row. Words must hold at least one row; with
            // zero rows, row would be -1.
            int row = editor.Words.Count - 1;
            // The text is set between StartEdit and StopEdit, as a cell edit would do it. Only the
            // first string of each language is filled.
            editor.StartEdit(row);
            editor.Words[row].Language0Strings[0].Text = word0;
            editor.Words[row].Language1Strings[0].Text = word1;
            editor.StopEdit();
        }

        public string FilePath(string name)
        {
            // CreateDirectory does nothing when the folder already exists, so repeated calls are
            // harmless.
            Directory.CreateDirectory(Folder);
            return Path.Combine(Folder, name);
        }

        /// <summary>
        /// The commands run async; this waits until their effect shows.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            // The loop checks the condition at most 500 times, 10 ms apart, so it gives up after
            // about 5 seconds. It stops early once the condition holds.
            for (int i = 0; i < 500 && !condition(); i++)
            {
                Thread.Sleep(10);
            }

            // The condition is checked once more after the loop, so a timeout fails the test here
            // instead of passing silently.
            Assert.True(condition());
        }
    }

    /// <summary>
    /// The selected rows of the word list, as the window's list hands them on.
    /// </summary>
    public class Selection : ISelectionManager
    {
        private List<object> _Items = new List<object>();

        public event SelectionChangedEventHandler SelectionChanged;

        public void Select(params object[] items)
        {
            // Select replaces the selection instead of extending it, and Select() with no items
            // clears it. The event is raised even when the items are unchanged.
            _Items = items.ToList();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool HasSelection { get { return _Items.Count > 0; } }

        public int SelectionCount { get { return _Items.Count; } }

        /// <summary>
        /// An index outside the selection throws as the List indexer does.
        /// </summary>
        public object this[int pos] { get { return _Items[pos]; } }

        public bool Contains(object obj) { return _Items.Contains(obj); }

        public IEnumerator GetEnumerator() { return _Items.GetEnumerator(); }
    }

    /// <summary>
    /// Answers as a user would: with the queued buttons, else with the default button.
    /// </summary>
    public class Dialogs : IDialogManager
    {
        /// <summary>
        /// Every dialog kind, the OK dialog included, takes the next queued answer in FIFO order.
        /// Example: with No queued, the first yes/no dialog returns No and a second returns its
        /// default, Yes.
        /// </summary>
        public readonly Queue<DialogManagerButton> Answers = new Queue<DialogManagerButton>();
        public readonly List<string> Titles = new List<string>();

        /// <summary>
        /// While set, a dialog stays open until the test answers through it.
        /// </summary>
        public TaskCompletionSource<DialogManagerButton> Held;

        private Task<DialogManagerButton> Answer(string title, DialogManagerButton defaultButton)
        {
            // The title is recorded before the Held check, so held dialogs also show up in Titles.
            Titles.Add(title);
            if (Held != null)
            {
                // Held takes precedence over the queue and leaves it untouched. The caller's await
                // finishes only when the test completes Held's task.
                return Held.Task;
            }
            return Task.FromResult(Answers.Count > 0 ? Answers.Dequeue() : defaultButton);
        }

        public Task<DialogManagerButton> OpenYesNoCancelDialogAsync(string title, string message, string yesText, string noText, string cancelText, DialogManagerImage image, DialogManagerButton defaultButton = DialogManagerButton.Yes, DialogManagerButton escapeButton = DialogManagerButton.Cancel)
        {
            return Answer(title, defaultButton);
        }

        public Task<DialogManagerButton> OpenYesNoDialogAsync(string title, string message, string yesText, string noText, DialogManagerImage image, DialogManagerButton defaultButton = DialogManagerButton.Yes, DialogManagerButton escapeButton = DialogManagerButton.No)
        {
            return Answer(title, defaultButton);
        }

        public Task<DialogManagerButton> OpenOKCancelDialogAsync(string title, string message, string okText, string cancelText, DialogManagerImage image, DialogManagerButton defaultButton = DialogManagerButton.OK, DialogManagerButton escapeButton = DialogManagerButton.Cancel)
        {
            return Answer(title, defaultButton);
        }

        public Task<DialogManagerButton> OpenOKDialogAsync(string title, string message, string okText, DialogManagerImage image)
        {
            return Answer(title, DialogManagerButton.OK);
        }
    }

    /// <summary>
    /// The user picks the queued files; with none queued the dialog is cancelled.
    /// </summary>
    public class FileDialogs : IFileDialogManager
    {
        /// <summary>
        /// Each entry is the pick for one dialog.
        /// </summary>
        public readonly Queue<string[]> Picks = new Queue<string[]>();

        public Task<IFileReference[]> ShowOpenFileDialogAsync(string title, string okButtonText, IFileReference defaultPath, string defaultExtension, FileFilter[] filters, bool multiSelect = false, int defaultFilterId = 0)
        {
            // The open dialog returns every path in the pick; with an empty queue it returns null,
            // which stands for a cancelled dialog.
            IFileReference[] result = Picks.Count > 0 ? Picks.Dequeue().Select(p => (IFileReference)new FileReference(p)).ToArray() : null;
            return Task.FromResult(result);
        }

        public Task<IFileReference> ShowSaveFileDialogAsync(string title, string okButtonText, IFileReference defaultPath, string defaultFilename, string defaultExtension, FileFilter[] filters, int defaultFilterId = 0)
        {
            // The save dialog uses only the first path of the pick and ignores the rest.
            IFileReference result = Picks.Count > 0 ? new FileReference(Picks.Dequeue()[0]) : null;
            return Task.FromResult(result);
        }
    }

    /// <summary>
    /// Holds what it is given, under each format, until the next set.
    /// </summary>
    public class Clipboard : IClipboardManager
    {
        private readonly Dictionary<string, object> _Data = new Dictionary<string, object>();

        public event ClipboardChangedEventHandler OnClipboardChanged;

        private void Set(object data, string dataformat, string text)
        {
            // Clearing first means each set replaces every format. Example: SetText after SetData
            // leaves only "Text", and ContainsData for the earlier format returns false.
            _Data.Clear();
            if (dataformat != null)
            {
                _Data[dataformat] = data;
            }
            if (text != null)
            {
                // Text is stored under the "Text" key. Given both, a data format also named "Text"
                // would be overwritten by the text.
                _Data["Text"] = text;
            }
            OnClipboardChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetText(string text) { Set(null, null, text); }

        /// <summary>
        /// Returns an empty string rather than null when no text is held.
        /// </summary>
        public string GetText() { return ContainsText() ? (string)_Data["Text"] : ""; }

        public bool ContainsText() { return _Data.ContainsKey("Text"); }

        public void SetData(object data, string dataformat) { Set(data, dataformat, null); }

        public void SetDataAndText(object data, string dataformat, string text) { Set(data, dataformat, text); }

        /// <summary>
        /// Returns null for a format that was not set.
        /// </summary>
        public object GetData(string dataformat) { return _Data.ContainsKey(dataformat) ? _Data[dataformat] : null; }

        public bool ContainsData(string dataformat) { return _Data.ContainsKey(dataformat); }
    }

    /// <summary>
    /// Runs every action synchronously on the calling thread, so work posted for the UI has already
    /// finished when the call returns.
    /// </summary>
    public class Dispatcher : IDispatcherService
    {
        public void CheckBeginInvokeOnUI(Action action) { action(); }

        public void RunLaterOnUI(Action action) { action(); }
    }

    /// <summary>
    /// Records what is opened instead of showing it.
    /// </summary>
    public class ViewOpener : IViewOpener
    {
        public readonly List<OpenViewData> Opened = new List<OpenViewData>();

        public void OpenView(string viewtype, object datacontext, object objectid = null)
        {
            Opened.Add(new OpenViewData(viewtype, datacontext, objectid));
        }

        public void OpenView(OpenViewData viewData) { Opened.Add(viewData); }

        public T Last<T>(string viewtype)
        {
            // Returns the data context of the most recent view of that type. It throws when no
            // such view was opened, and the cast throws when the context is not a T.
            return (T)Opened.Last(o => o.ViewType == viewtype).DataContext;
        }
    }

    public class UriLauncher : IUriLauncherService
    {
        public readonly List<string> Launched = new List<string>();

        public void LaunchUri(string uri) { Launched.Add(uri); }

        /// <summary>
        /// A Uri is recorded by its AbsoluteUri, so both overloads put plain strings in Launched.
        /// </summary>
        public void LaunchUri(Uri uri) { Launched.Add(uri.AbsoluteUri); }

        /// <summary>
        /// Emails are recorded with a "mailto:" prefix, so tests can tell them from other URIs.
        /// </summary>
        public void LaunchEmail(string emailAddress) { Launched.Add("mailto:" + emailAddress); }
    }

    public class SoundPlayer : ISoundPlayerService
    {
        public readonly List<string> Played = new List<string>();

        public void PlaySound(Type typeFromAssembly, string resourceName) { PlaySound(typeFromAssembly.Assembly, resourceName); }

        public void PlaySound(System.Reflection.Assembly assembly, string resourceName)
        {
            // The assertion fails the test when the named resource is missing from the assembly,
            // so every played sound is checked to exist.
            Assert.NotNull(assembly.GetManifestResourceStream(resourceName));
            Played.Add(resourceName);
        }

        /// <summary>
        /// Streams have no name, so each one is recorded as "stream".
        /// </summary>
        public void PlaySound(Stream stream) { Played.Add("stream"); }
    }

    /// <summary>
    /// One installed voice per language named in Voices; records what is spoken.
    /// </summary>
    public class SpeechOutput : ISpeechService
    {
        public readonly List<SpeechData> Voices = new List<SpeechData>();
        public readonly List<string> Spoken = new List<string>();

        /// <summary>
        /// Always false, so code that waits for speech to end never waits.
        /// </summary>
        public bool IsSpeaking { get { return false; } }

        /// <summary>
        /// A copy is returned, so callers cannot change Voices through it.
        /// </summary>
        public List<SpeechData> GetInstalledVoices() { return Voices.ToList(); }

        public bool Speech(string voiceid, string text, double volume, double speed)
        {
            // The text is recorded even when no voice matches.
            Spoken.Add(text);
            // The return value is true only when a voice in Voices has the given id.
            return Voices.Any(v => v.Id == voiceid);
        }

        /// <summary>
        /// This overload records the text without checking the voice.
        /// </summary>
        public void Speech(SpeechData voice, string text, double volume, double speed) { Spoken.Add(text); }

        public void Stop() { }
    }
}
