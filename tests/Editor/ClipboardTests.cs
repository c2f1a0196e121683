/*
 * Checks copy, cut and paste between editors through the TestApp clipboard. The cases are whole
 * rows with stars, synonyms and notes, one language column as plain lines, tab-separated text from
 * other programs, and how cutting affects the quiz command. Editors are built with EditorWith, so
 * no row is still being edited when a command runs. Results are compared as Rows strings, one
 * string per list state.
 */
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using System;
using Xunit;
using static com.minera.Mvvm.Vokabel.Tests.Editor.EditingTests;
using KeyType = com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument.VokabelDocumentViewModel.KeyType;

namespace com.minera.Mvvm.Vokabel.Tests.Editor
{
    public class ClipboardTests
    {
        [Fact]
        public void Rows_copied_or_cut_paste_into_another_book_with_their_synonyms_stars_and_notes()
        {
            TestApp app = new TestApp();
            Selection from, to;
            // "cat*kitty" is typed as one entry. The copied text and the rows below show it as the
            // two synonyms cat and kitty.
            VokabelDocumentViewModel source = EditorWith(app, out from, "dog", "Hund", "cat*kitty", "Katze", "bird", "Vogel");
            source.Words[1].Language0Flagged = true;
            source.StartEdit(1);
            source.Words[1].Comment.Text = "pet";
            source.StopEdit();
            VokabelDocumentViewModel target = EditorWith(app, out to, "ant", "Ameise");
            // Nothing has been copied yet, so paste is unavailable.
            Assert.False(target.CommandPaste.CanExecute(null));

            from.Select(source.Words[0], source.Words[1]);
            source.CommandCopy.Execute(null);
            Assert.True(target.CommandPaste.CanExecute(null));
            // Each row becomes one line: first language, tab, second language, tab, note. Synonyms
            // are joined by " * ", and the star is not written into the text.
            Assert.Equal("dog\tHund\t" + Environment.NewLine + "cat * kitty\tKatze\tpet" + Environment.NewLine, app.Clipboard.GetText());
            target.CommandPaste.Execute(null);
            // The pasted rows are appended after the target's word and still carry the star and
            // the note, which the plain text alone does not hold.
            Assert.Equal("ant - Ameise, dog - Hund, *cat/kitty - Katze (pet)", Rows(target));

            from.Select(source.Words[2]);
            // Ctrl+X removes the selected row from the source and Ctrl+V appends it to the target.
            // Undo in the source puts the cut row back where it was, at the end.
            source.OnKeyPress(KeyType.ControlX);
            Assert.Equal("dog - Hund, *cat/kitty - Katze (pet)", Rows(source));
            target.OnKeyPress(KeyType.ControlV);
            Assert.Equal("ant - Ameise, dog - Hund, *cat/kitty - Katze (pet), bird - Vogel", Rows(target));
            source.CommandUndo.Execute(null);
            Assert.Equal("dog - Hund, *cat/kitty - Katze (pet), bird - Vogel", Rows(source));

            // Only text or the editor's own rows can be pasted.
            app.Clipboard.SetData(new byte[1], "Bitmap");
            Assert.False(target.CommandPaste.CanExecute(null));
        }

        [Fact]
        public void A_column_copied_as_text_pastes_line_by_line_into_a_column_from_the_selected_row()
        {
            TestApp app = new TestApp();
            Selection from, to;
            VokabelDocumentViewModel source = EditorWith(app, out from, "dog", "Hund", "cat", "Katze", "bird", "Vogel");
            VokabelDocumentViewModel target = EditorWith(app, out to, "a", "1", "b", "2");
            // The rows are selected in the order 2, 0, 1, but the copied lines come out in list
            // order.
            from.Select(source.Words[2], source.Words[0], source.Words[1]);
            source.CommandCopyLanguage1.Execute(null);
            Assert.Equal("Hund" + Environment.NewLine + "Katze" + Environment.NewLine + "Vogel" + Environment.NewLine, app.Clipboard.GetText());

            // Rows from the selected one on are overwritten, lines beyond the end become new words.
            target.SelectedWordListIndex = 1;
            target.CommandPasteLanguage0.Execute(null);
            // Three lines are pasted from row 1 on. Row 1 becomes Hund - 2, and two new words get
            // the rest with an empty second language. One undo reverts the whole paste.
            Assert.Equal("a - 1, Hund - 2, Katze - , Vogel - ", Rows(target));
            target.CommandUndo.Execute(null);
            Assert.Equal("a - 1, b - 2", Rows(target));
        }

        /// <summary>
        /// A third tab-separated field becomes the note, a trailing line break adds no empty word,
        /// and a line without a tab adds no word at all.
        /// </summary>
        [Theory]
        [InlineData("dog\tHund", "dog - Hund")]
        [InlineData("dog\tHund\r\ncat\tKatze\tpet\r\n", "dog - Hund, cat - Katze (pet)")]
        [InlineData("a line without a tab", "")]
        public void Text_from_other_programs_pastes_its_tab_separated_lines_as_words(string text, string rows)
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            app.Clipboard.SetText(text);

            editor.CommandPaste.Execute(null);

            Assert.Equal(rows, Rows(editor));
        }

        /// <summary>
        /// Cutting the only word leaves just the new-word row, and the quiz command is then
        /// disabled.
        /// </summary>
        [Fact]
        public void Cutting_every_word_leaves_nothing_to_quiz()
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = EditorWith(app, out selection, "dog", "Hund");
            Assert.True(editor.CommandStartQuizNormal.CanExecute(null));
            selection.Select(editor.Words[0]);

            editor.CommandCut.Execute(null);

            Assert.False(editor.CommandStartQuizNormal.CanExecute(null));
        }
    }
}
