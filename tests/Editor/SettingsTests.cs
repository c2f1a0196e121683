/*
 * Covers the settings windows the editor opens. These are document properties with a voice for
 * each language, the main settings with interface language and recent files, and the quiz and
 * correction settings. Each editor command is checked by the view it opens in the TestApp view
 * opener. The test then takes that view model, or builds a fresh one as the desktop does, and
 * checks that OK stores and applies changes while Cancel drops them. Tests that change the
 * interface language or culture put them back in finally, because Strings.Instance and
 * CultureInfo.CurrentUICulture are shared beyond one test.
 */
using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Services.Dialog;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library;
using com.minera.Mvvm.Vokabel.Library.Models.Settings;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Services.Speech;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument.Header;
using com.minera.Mvvm.Vokabel.Tests.Desktop;
using com.minera.Mvvm.Wpf.Services.File;
using System.Globalization;
using System.IO;
using Xunit;
using static com.minera.Mvvm.Vokabel.Tests.Editor.EditingTests;
using KeyType = com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument.VokabelDocumentViewModel.KeyType;

namespace com.minera.Mvvm.Vokabel.Tests.Editor
{
    public class SettingsTests
    {
        /// <summary>
        /// The settings view as the desktop opens it: a fresh instance that saves only on OK.
        /// </summary>
        private static MainSettings OpenSettings(VokabelDocumentViewModel editor, TestApp app)
        {
            editor.CommandShowSettings.Execute(null);
            Assert.Equal(ViewTypes.SettingsView, app.ViewOpener.Opened[app.ViewOpener.Opened.Count - 1].ViewType);
            MainSettings settings = new MainSettings();
            settings.ReadSettings();
            // Auto-save is turned off so that setting a property does not store it by itself. The
            // Cancel checks below depend on this.
            settings.AllowAutoSave = false;
            return settings;
        }

        [Fact]
        public void Document_properties_are_written_on_OK_and_a_voice_chosen_for_a_language_speaks_it()
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            editor.OnNavigatedTo(NavigationToReason.CurrentViewCreated);

            editor.CommandShowDocumentProperties.Execute(null);
            VokabelDocumentHeaderViewModel header = app.ViewOpener.Last<VokabelDocumentHeaderViewModel>(ViewTypes.DocumentProperites);
            header.Author = "Anna";
            // Cancel leaves the document's author empty and the book unchanged.
            header.CancelCommand.Execute(null);
            Assert.Equal("", editor.Document.Author);
            Assert.False(editor.Document.IsDirty);

            editor.CommandShowDocumentProperties.Execute(null);
            header = app.ViewOpener.Last<VokabelDocumentHeaderViewModel>(ViewTypes.DocumentProperites);
            header.Language0 = "Svenska";
            header.Language1 = "Deutsch";
            header.Author = "Anna";
            header.Comment = "Greetings";
            header.OkCommand.Execute(null);
            Assert.Equal(new[] { "Svenska", "Deutsch", "Anna", "Greetings" },
                new[] { editor.Document.Language0, editor.Document.Language1, editor.Document.Author, editor.Document.Comment });
            Assert.True(editor.Document.IsDirty);
            // No voice is stored for the new language yet, so it cannot be spoken.
            Assert.False(editor.IsLanguage0Speakable);

            // This voice is added before the speech settings open. The Id check at the end
            // confirms it is the one at Voices[1].
            app.Speech.Voices.Add(new SpeechData("voice-sv", "Alva", false, "", "sv"));
            header.CommandOpenSpeechSettingsLanguage0.Execute(null);
            SpeechSettingsViewModel speech = app.ViewOpener.Last<SpeechSettingsViewModel>(ViewTypes.SpeechSettings);
            Assert.Equal("Svenska", speech.Language);
            speech.SelectedVoice = speech.Voices[1];
            speech.SelectedRateItem = speech.SpeedItems[5];
            speech.Volume = 40;
            speech.OkCommand.Execute(null);

            SpeechSettings.SpeechSettingItem stored = IoC.Resolve<SpeechSettings>().FindSpeechSetting("Svenska");
            // The sixth speed item is stored as rate 2, and volume 40 is stored as 0.4, that is 40
            // of 100.
            Assert.Equal(new[] { 2, 0.4 }, new[] { stored.Rate, stored.Volume });
            Assert.True(editor.IsLanguage0Speakable);
            Assert.False(editor.IsLanguage1Speakable);
            TestApp.AddWord(editor, "hej", "hallo");
            editor.SelectedWordListIndex = 0;
            // F5 speaks the selected word's first language with the stored voice, and exactly one
            // utterance is expected.
            editor.OnKeyPress(KeyType.F5);
            Assert.Equal("hej", Assert.Single(app.Speech.Spoken).Trim());
            // A new view model for the same language reads back the voice chosen before.
            Assert.Equal("voice-sv", new SpeechSettingsViewModel("Svenska").SelectedVoice.Id);
        }

        [Fact]
        public void Speech_settings_are_offered_once_a_language_is_named()
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            // A plain text list names no languages.
            string path = app.FilePath("list.txt");
            File.WriteAllText(path, "dog\nHund\n");
            editor.OpenFile(new FileReference(path));
            TestApp.WaitFor(() => editor.HasFileName && !editor.IsBusy);

            editor.CommandShowDocumentProperties.Execute(null);
            VokabelDocumentHeaderViewModel header = app.ViewOpener.Last<VokabelDocumentHeaderViewModel>(ViewTypes.DocumentProperites);
            // A plain list names no languages, so the command starts disabled. Naming Language0
            // must both enable it and raise CanExecuteChanged, so a bound button updates.
            Assert.False(header.CommandOpenSpeechSettingsLanguage0.CanExecute(null));
            int changed = 0;
            header.CommandOpenSpeechSettingsLanguage0.CanExecuteChanged += (sender, e) => changed++;
            header.Language0 = "English";

            Assert.True(changed > 0 && header.CommandOpenSpeechSettingsLanguage0.CanExecute(null));
        }

        [Fact]
        public void Settings_change_the_language_at_once_and_keep_only_what_OK_stores()
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            try
            {
                // Position 0 is the system's language, then English, Swedish, German.
                MainSettings settings = OpenSettings(editor, app);
                settings.LanguagePosition = 3;
                settings.SoftwareUpdateCheckIntervall = MainSettings.SoftwareUpdateCheckIntervallEnum.Never;
                settings.ShowTips = false;
                settings.OkCommand.Execute(null);
                // OK with position 3 switches the interface texts to German at once.
                Assert.Equal("Abbrechen", Strings.Instance.GeneralButtonCancel);
                Assert.Equal(MainSettings.SoftwareUpdateCheckIntervallEnum.Never, editor.Settings.SoftwareUpdateCheckIntervall);
                Assert.False(editor.Settings.ShowTips);

                settings = OpenSettings(editor, app);
                settings.ShowTips = true;
                settings.LanguagePosition = 1;
                settings.CancelCommand.Execute(null);
                // Cancel kept neither ShowTips set to true nor English. A new instance still reads
                // false and the German text remains.
                Assert.False(OpenSettings(editor, app).ShowTips);
                Assert.Equal("Abbrechen", Strings.Instance.GeneralButtonCancel);
            }
            finally
            {
                // Puts back English, since Strings.Instance is shared by every test.
                Strings.Instance.SetActiveLanguageSet("en");
            }
        }

        [Fact]
        public void Choosing_the_system_language_on_a_system_without_its_texts_falls_back_to_English()
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            CultureInfo culture = CultureInfo.CurrentUICulture;
            try
            {
                MainSettings settings = OpenSettings(editor, app);
                // Position 2 is Swedish, which proves the switch works before the fallback case
                // below.
                settings.LanguagePosition = 2;
                settings.OkCommand.Execute(null);
                Assert.Equal("Avbryt", Strings.Instance.GeneralButtonCancel);

                // The language list has no French texts, so choosing position 0 below falls back
                // to English while the stored position stays 0.
                CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
                settings = OpenSettings(editor, app);
                settings.LanguagePosition = 0;
                settings.OkCommand.Execute(null);

                Assert.Equal("Cancel", Strings.Instance.GeneralButtonCancel);
                Assert.Equal(0, editor.Settings.LanguagePosition);
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
                Strings.Instance.SetActiveLanguageSet("en");
            }
        }

        [Fact]
        public void Clearing_the_recent_files_asks_first()
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            string path = app.FilePath("pets.gls");
            File.WriteAllText(path, "");
            IoC.Resolve<ISettingsTypeResolver>().RecentFiles.AddMostRecentFile(new FileReference(path));
            // The editor's list follows the store without any call on the editor, hence the wait.
            TestApp.WaitFor(() => editor.RecentFileList.RecentFiles.Count == 1);

            // The dialog's default answer keeps the list.
            OpenSettings(editor, app).ClearRecentFiles.Execute(null);
            Assert.Single(editor.RecentFileList.RecentFiles);
            // Yes confirms the clear, and the list empties without being awaited, hence the wait
            // below.
            app.Dialogs.Answers.Enqueue(DialogManagerButton.Yes);
            OpenSettings(editor, app).ClearRecentFiles.Execute(null);

            // One dialog is shown for each clear attempt, two in all.
            Assert.Equal(2, app.Dialogs.Titles.Count);
            TestApp.WaitFor(() => editor.RecentFileList.RecentFiles.Count == 0);
        }

        [Fact]
        public void Quiz_settings_are_stored_on_OK_and_dropped_on_cancel()
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            editor.CommandShowQuizSettings.Execute(null);
            Assert.Equal(ViewTypes.QuizSettingsView, app.ViewOpener.Opened[0].ViewType);

            QuizSettingsViewModel quiz = new QuizSettingsViewModel();
            quiz.ReadSettingsAndInit();
            quiz.AllowAutoSave = false;
            quiz.QuizSettings.QuestionCount = 10;
            quiz.CorrectionSettings.CheckCase = !quiz.CorrectionSettings.CheckCase;
            quiz.CancelCommand.Execute(null);
            // Cancel stores nothing, so the editor still reads the question count it had before.
            Assert.Equal(50, editor.QuizSettings.QuestionCount);

            // OK on the same instance after Cancel still stores 10. Cancel therefore only skips
            // storing and leaves the instance's edited values as they were.
            quiz.OkCommand.Execute(null);
            Assert.Equal(10, editor.QuizSettings.QuestionCount);
            CorrectionSettings correction = new CorrectionSettings();
            correction.ReadSettings();
            // The same OK also stores the correction settings, as a freshly read instance shows.
            Assert.Equal(quiz.CorrectionSettings.CheckCase, correction.CheckCase);
        }
    }
}
