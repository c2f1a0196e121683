/*
 * Checks the online look-up commands and the About box by reading what the TestApp's URI launcher
 * received. It also checks that ApplicationVersion still finds a version in assembly names that do
 * not parse. A search acts on one word and is disabled once several rows are selected. Translate
 * joins the selected texts of one language with line breaks into a single request.
 */
using com.minera.Mvvm.Services.Version;
using com.minera.Mvvm.Vokabel.Library;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.ViewModels.AboutBox;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using System;
using System.Linq;
using Xunit;
using static com.minera.Mvvm.Vokabel.Tests.Editor.EditingTests;

namespace com.minera.Mvvm.Vokabel.Tests.Editor
{
    public class LookUpAndAboutTests
    {
        [Fact]
        public void Search_opens_the_chosen_service_for_one_word_and_translate_for_all_selected_rows()
        {
            TestApp app = new TestApp();
            Selection selection;
            // The first entry has two synonyms, and the searches below use only the first one,
            // dog.
            VokabelDocumentViewModel editor = EditorWith(app, out selection, "dog*hound", "Hund", "cat", "Katze");
            selection.Select(editor.Words[0]);

            editor.CommandLookUpOnlineSearch0.Execute(null);
            editor.CommandLookUpOnlineSearch1.Execute(null);
            // Choosing the third service changes the later first-language search, as the third
            // expected launch shows.
            editor.OnlineLookUpServiceSearch.Services[2].CommandSelect.Execute(null);
            editor.CommandLookUpOnlineSearch0.Execute(null);
            selection.Select(editor.Words[0], editor.Words[1]);
            // Search is disabled with two rows selected.
            Assert.False(editor.CommandLookUpOnlineSearch0.CanExecute(null));
            // Translate sends both selected second-language texts, in list order, as one escaped
            // text.
            editor.CommandLookUpOnlineTranslate1.Execute(null);

            Assert.Equal(new[]
            {
                "https://www.google.com/search?q=dog",
                "https://www.google.com/search?q=Hund",
                "http://www.wikipedia.org/wiki/dog",
                "https://translate.google.com/?text=" + Uri.EscapeDataString("Hund" + Environment.NewLine + "Katze")
            }, app.UriLauncher.Launched);
        }

        [Fact]
        public void About_shows_the_version_and_translators_and_opens_homepage_and_mail()
        {
            TestApp app = new TestApp();
            Selection selection;
            app.NewEditor(out selection).CommandAbout.Execute(null);
            Assert.Equal(ViewTypes.AboutView, app.ViewOpener.Opened[0].ViewType);

            // The window makes its own view model.
            AboutBoxViewModel about = new AboutBoxViewModel();
            about.CommandLaunchHomepage.Execute(null);
            about.CommandLaunchEmail.Execute(null);

            Assert.Contains("2.5.0.0", about.VersionString);
            // Each language set must name a translator, so the count of non-empty entries equals
            // the number of sets.
            Assert.Equal(Strings.LangagueSets.Length, about.Translators.Count(t => !string.IsNullOrEmpty(t.Translator)));
            Assert.Equal(new[] { Strings.Instance.About_Homepage_Url, "mailto:" + Strings.Instance.About_Support_Email }, app.UriLauncher.Launched);
        }

        /// <summary>
        /// Names the assembly-name parser refuses: with two parts only, and with a bad key token.
        /// </summary>
        [Theory]
        [InlineData("Unity\", version=2.1.505.0", "2.1.505.0")]
        [InlineData("Vokabel, Version=2.5.0.1, Culture=neutral, PublicKeyToken=zz", "2.5.0.1")]
        public void A_version_is_read_from_the_version_part_of_a_name_that_does_not_parse(string name, string version)
        {
            ApplicationVersion read = new ApplicationVersion();
            read.Init(name);

            // The version is found whether the key is written "version=" or "Version=", as the two
            // cases show.
            Assert.Equal(version, read.ToString());
        }
    }
}
