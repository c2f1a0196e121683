/*
 * End-to-end checks of the desktop start path. The tests save a book and open it again, open a
 * file that vanishes while it is read, read main and quiz settings back through a second settings
 * store, and run a save whose writer throws. Each test first creates a TestApp. Its queued file
 * picks and dialog answers stand in for what a user would click. Commands that open or save files
 * are not awaited, so the tests wait on visible state such as the file existing, IsBusy or the
 * word count before they assert.
 */
using com.minera.Mvvm.Services.File;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.Models.Settings;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using com.minera.Mvvm.Wpf.Services.File;
using com.minera.Mvvm.Wpf.Services.Settings;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace com.minera.Mvvm.Vokabel.Tests.Desktop
{
    public class StartTests
    {
        /// <summary>
        /// The third word is typed but not committed when Save as runs. The three expected rows
        /// therefore show that Save as commits the pending edit before it writes.
        /// </summary>
        [Fact]
        public void A_new_book_saved_as_a_file_opens_again_and_heads_the_recent_files()
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            editor.Document.Language0 = "English";
            editor.Document.Language1 = "Deutsch";
            TestApp.AddWord(editor, "dog", "Hund");
            TestApp.AddWord(editor, "cat", "Katze");
            // The last word is still being typed, without Enter, when Save as is chosen.
            editor.StartEdit(editor.Words.Count - 1);
            editor.Words.Last().Language0Strings[0].Text = "bird";
            editor.Words.Last().Language1Strings[0].Text = "Vogel";

            string path = app.FilePath("animals.gls");
            // The queued pick is the answer the file dialog gives when Save as asks for a target
            // path.
            app.FileDialogs.Picks.Enqueue(new[] { path });
            editor.CommandSaveAs.Execute(null);
            // The save runs on without being awaited, so the test waits for the file and for
            // IsBusy to clear before it reads the file.
            TestApp.WaitFor(() => File.Exists(path) && !editor.IsBusy);

            // What the window's bindings read when the view model announces the labels and the flag.
            VokabelDocumentViewModel reopened = app.NewEditor(out selection);
            var announced = new System.Collections.Generic.List<string>();
            // Records the label text at the moment each direction property is announced. Any other
            // property adds null, which the Contains checks below ignore.
            reopened.PropertyChanged += (s, e) => announced.Add(e.PropertyName == "Language0To1" ? reopened.Language0To1 : e.PropertyName == "Language1To0" ? reopened.Language1To0 : null);
            bool recentFilesEnabled = false;
            // Keeps the last announced HasRecentFileList value and leaves it unchanged on any
            // other property change. The assertion below sees what a bound menu item would have
            // been set to.
            reopened.RecentFileList.PropertyChanged += (s, e) => recentFilesEnabled = e.PropertyName == "HasRecentFileList" ? reopened.RecentFileList.HasRecentFileList : recentFilesEnabled;
            reopened.OpenFile(new FileReference(path));
            // Opening also runs in the background, so the test waits until all three words are
            // loaded.
            TestApp.WaitFor(() => reopened.Document.Words.Count == 3);

            Assert.Equal(new[] { "dog - Hund", "cat - Katze", "bird - Vogel" }, reopened.Document.Words.Select(w => w.ToString()));
            // Both arrow labels are built from the language names read back from the file, and
            // both must be announced.
            Assert.Contains("English → Deutsch", announced);
            Assert.Contains("Deutsch → English", announced);
            // The saved path heads the stored recent-files list, and the editor's list shows its
            // name without the extension.
            Assert.Equal(path, IoC.Resolve<ISettingsTypeResolver>().RecentFiles.GetMostRecentFiles()[0].FullPathAndFileName);
            Assert.Equal("animals", reopened.RecentFileList.RecentFiles[0].FileName);
            Assert.True(recentFilesEnabled);
        }

        /// <summary>
        /// The file is read, then deleted when its change time is refreshed. The editor must still
        /// become idle and show exactly one dialog, titled with the open-error text.
        /// </summary>
        [Fact]
        public void A_book_gone_once_read_leaves_the_editor_idle_and_says_so()
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            string path = app.FilePath("gone.txt");
            File.WriteAllText(path, "dog\nHund\n");

            editor.OpenFile(new GoneOnceRead(path));
            TestApp.WaitFor(() => !editor.IsBusy);

            Assert.Equal(new[] { Strings.Instance.Editor_Dialog_File_Open_ErrorTitle }, app.Dialogs.Titles);
        }

        /// <summary>
        /// A file deleted right after it was read: its change time can't be had.
        /// </summary>
        private class GoneOnceRead : IFileReference
        {
            /// <summary>
            /// Every member forwards to this real reference, so the only difference is the delete
            /// inside the sync change-time refresh.
            /// </summary>
            private readonly FileReference File;

            public GoneOnceRead(string path) { File = new FileReference(path); }

            public string UserFriendlyFileName { get { return File.UserFriendlyFileName; } }

            public string FullPathAndFileName { get { return File.FullPathAndFileName; } }

            public DateTime? LatestChangedTime { get { return File.LatestChangedTime; } }

            /// <summary>
            /// The async refresh goes through the sync one, so either path deletes the file before
            /// the time is looked up.
            /// </summary>
            public Task<bool> UpdateLatestChangedTimeAsync() { return Task.FromResult(UpdateLatestChangedTimeSync()); }

            public Task<bool> UpdateFileNameAsync() { return File.UpdateFileNameAsync(); }

            public bool UpdateLatestChangedTimeSync()
            {
                // The file is deleted before the wrapped reference looks up its change time, so
                // that lookup finds no file.
                System.IO.File.Delete(FullPathAndFileName);
                return File.UpdateLatestChangedTimeSync();
            }

            public bool UpdateFileNameSync() { return File.UpdateFileNameSync(); }
        }

        [Fact]
        public void Settings_written_by_the_main_and_quiz_settings_read_back_in_a_new_instance()
        {
            TestApp app = new TestApp();
            MainSettings main = new MainSettings();
            // The values are read first, so the save below writes the current store's values with
            // only the two changed ones different.
            main.ReadSettings();
            main.SoftwareUpdateCheckIntervall = MainSettings.SoftwareUpdateCheckIntervallEnum.OncePerMonth;
            main.ShowTips = false;
            main.SaveSettings();
            QuizSettings quiz = new QuizSettings();
            quiz.IncludeFlagMode = QuizSettings.IncludeFlags.Percent30;
            quiz.Order = QuizOrder.BackwardOrder;
            quiz.SaveSettings();

            // A new store over the same folder reads what the first one wrote.
            IoC.Register<ISettingsTypeResolver>(new SettingsTypeResolver(Path.Combine(app.Folder, "local"), Path.Combine(app.Folder, "roaming")));
            MainSettings mainRead = new MainSettings();
            mainRead.ReadSettings();
            QuizSettings quizRead = new QuizSettings();
            quizRead.ReadSettings();

            Assert.Equal(MainSettings.SoftwareUpdateCheckIntervallEnum.OncePerMonth, mainRead.SoftwareUpdateCheckIntervall);
            Assert.False(mainRead.ShowTips);
            Assert.Equal(QuizSettings.IncludeFlags.Percent30, quizRead.IncludeFlagMode);
            Assert.Equal(QuizOrder.BackwardOrder, quizRead.Order);
        }

        /// <summary>
        /// The writer callback writes one byte and then throws. The IOException must reach the
        /// caller, and the file must still hold its old text, so the partial write never replaced
        /// it.
        /// </summary>
        [Fact]
        public async Task A_failed_save_leaves_the_old_file_whole()
        {
            TestApp app = new TestApp();
            string path = app.FilePath("book.gls");
            File.WriteAllText(path, "old");

            await Assert.ThrowsAsync<IOException>(() => new FileManager().WriteFileAsync(new FileReference(path),
                (file, stream, token) => { stream.WriteByte(1); throw new IOException("disk full"); }, CancellationToken.None));

            Assert.Equal("old", File.ReadAllText(path));
        }
    }
}
