/*
 * Covers typing into the word list, the undo and redo stack for each list command, moving words,
 * and closing a book with unsaved changes. The two helpers here are shared with the other editor
 * test classes through using static. EditorWith types word pairs in through TestApp.AddWord and
 * ends editing. Rows turns the whole list into one string, so a list state is checked with one
 * comparison. Keyboard input goes through OnKeyPress and OnCharacterPress as the window calls
 * them, and each list command is checked as do, undo and redo on the same selection.
 */
using com.minera.Mvvm.Misc;
using com.minera.Mvvm.Services.Dialog;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using com.minera.Mvvm.Vokabel.Tests.Desktop;
using System.IO;
using System.Linq;
using Xunit;
using KeyType = com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument.VokabelDocumentViewModel.KeyType;

namespace com.minera.Mvvm.Vokabel.Tests.Editor
{
    public class EditingTests
    {
        /// <summary>
        /// An editor holding the given word pairs, typed in as a user does, not editing any more.
        /// </summary>
        internal static VokabelDocumentViewModel EditorWith(TestApp app, out Selection selection, params string[] words)
        {
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            // The arguments must come in pairs, first language then second, so i steps by 2 and
            // reads words[i + 1].
            for (int i = 0; i < words.Length; i += 2)
            {
                TestApp.AddWord(editor, words[i], words[i + 1]);
            }
            // Ends any edit the last AddWord left open, so callers start from a list where no row
            // is editing.
            editor.StopEdit();
            return editor;
        }

        /// <summary>
        /// The word rows as the list shows them: a star before a starred language, synonyms
        /// joined by "/", the note in brackets.
        /// </summary>
        internal static string Rows(VokabelDocumentViewModel editor)
        {
            // Count - 1 leaves out the last entry, the empty new-word row, so an empty book gives
            // "". For example, a starred dog with Hund and the note pet gives "*dog - Hund (pet)".
            return string.Join(", ", editor.Words.Take(editor.Words.Count - 1).Select(w =>
                (w.Language0Flagged ? "*" : "") + string.Join("/", w.Language0Strings.Select(t => t.Text)) + " - " +
                (w.Language1Flagged ? "*" : "") + string.Join("/", w.Language1Strings.Select(t => t.Text)) +
                (string.IsNullOrEmpty(w.Comment.Text) ? "" : " (" + w.Comment.Text + ")")));
        }

        [Fact]
        public void Typing_into_the_new_word_row_adds_a_word_and_typing_on_a_word_changes_it()
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            Assert.False(editor.Document.IsDirty);

            // A character typed on the new-word row starts the edit and enters that character. The
            // test then appends the rest of the word directly.
            editor.OnCharacterPress('d', null);
            editor.Words[0].Language0Strings[0].Text += "og";
            // The second language is still empty, so Enter goes there instead of ending the edit.
            editor.OnKeyPress(KeyType.Enter);
            Assert.Equal(1, editor.SelectedColumn);
            editor.Words[0].Language1Strings[0].Text = "Hund";
            editor.OnKeyPress(KeyType.Enter);
            editor.OnKeyPress(KeyType.Escape);
            Assert.Equal("dog - Hund", Rows(editor));
            Assert.True(editor.Document.IsDirty);

            editor.SelectedWordListIndex = 0;
            editor.SelectedColumn = 1;
            // On the existing word, x followed by Escape is discarded. Then e followed by Enter is
            // appended to the second language, turning Hund into Hunde.
            editor.OnCharacterPress('x', null);
            editor.OnKeyPress(KeyType.Escape);
            editor.OnCharacterPress('e', null);
            editor.OnKeyPress(KeyType.Enter);
            Assert.Equal("dog - Hunde", Rows(editor));

            // The first undo reverts Hunde to Hund and the second removes the added word. Two
            // undos reaching an empty list show that the discarded x left no undo step.
            editor.OnKeyPress(KeyType.ControlZ);
            Assert.Equal("dog - Hund", Rows(editor));
            editor.OnKeyPress(KeyType.ControlZ);
            Assert.Equal("", Rows(editor));
            editor.OnKeyPress(KeyType.ControlY);
            editor.OnKeyPress(KeyType.ControlY);
            Assert.Equal("dog - Hunde", Rows(editor));

            // A click on another row commits a word typed into the new-word row; no row stays editing.
            editor.StartEdit(1);
            editor.Words[1].Language0Strings[0].Text = "cat";
            editor.Words[1].Language1Strings[0].Text = "Katze";
            editor.SelectedWordListIndex = 0;
            Assert.Equal("dog - Hunde, cat - Katze", Rows(editor));
            Assert.Equal(0, editor.SelectedWordListIndex);
            Assert.DoesNotContain(editor.Words, w => w.IsEditing);
        }

        /// <summary>
        /// Each case starts from the same four words, with cat starred and cat and bird selected.
        /// Each expected string shows one command's effect.
        /// </summary>
        [Theory]
        [InlineData("delete", "dog - Hund, ant - Ameise")]
        [InlineData("move up", "*cat - Katze, bird - Vogel, dog - Hund, ant - Ameise")]
        [InlineData("move down", "dog - Hund, ant - Ameise, *cat - Katze, bird - Vogel")]
        [InlineData("sort 0", "ant - Ameise, bird - Vogel, *cat - Katze, dog - Hund")]
        [InlineData("sort 1", "ant - Ameise, dog - Hund, *cat - Katze, bird - Vogel")]
        [InlineData("swap", "dog - Hund, Katze - *cat, Vogel - bird, ant - Ameise")]
        [InlineData("set stars", "dog - Hund, *cat - Katze, *bird - Vogel, ant - Ameise")]
        [InlineData("clear stars", "dog - Hund, cat - Katze, bird - Vogel, ant - Ameise")]
        [InlineData("toggle stars", "dog - Hund, cat - Katze, *bird - Vogel, ant - Ameise")]
        [InlineData("edit", "dog - Hunde, *cat - Katze, bird - Vogel, ant - Ameise")]
        [InlineData("add", "dog - Hund, *cat - Katze, bird - Vogel, ant - Ameise, emu - Emu")]
        public void Each_change_to_the_list_is_undone_and_redone(string change, string after)
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = EditorWith(app, out selection, "dog", "Hund", "cat", "Katze", "bird", "Vogel", "ant", "Ameise");
            editor.Words[1].Language0Flagged = true;
            string before = Rows(editor);
            selection.Select(editor.Words[1], editor.Words[2]);

            switch (change)
            {
                case "delete": editor.OnKeyPress(KeyType.Delete); break;
                case "move up": editor.CommandMoveUp.Execute(null); break;
                case "move down": editor.CommandMoveDown.Execute(null); break;
                // Sorting reorders every row, not just the selection: by first language for 0, and
                // by second language for 1 (Ameise, Hund, Katze, Vogel).
                case "sort 0": editor.Sort(0); break;
                case "sort 1": editor.Sort(1); break;
                // Only the selected rows swap their languages, and cat's star moves with its word
                // to the second column.
                case "swap": editor.CommandSwapLanguageData.Execute(null); break;
                // Set stars marks the first language of each selected word. Clear stars removes
                // the marks, including the one cat already had.
                case "set stars": editor.CommandSetStars.Execute(null); break;
                case "clear stars": editor.CommandClearStars.Execute(null); break;
                // Space toggles each selected word's star on its own: cat loses its star and bird
                // gains one.
                case "toggle stars": editor.OnKeyPress(KeyType.Space); break;
                case "edit":
                    editor.SelectedWordListIndex = 0;
                    editor.SelectedColumn = 1;
                    editor.OnCharacterPress('e', null);
                    editor.OnKeyPress(KeyType.Enter);
                    break;
                case "add": TestApp.AddWord(editor, "emu", "Emu"); editor.StopEdit(); break;
            }

            Assert.Equal(after, Rows(editor));
            // One undo must bring back the whole before string, so every command, even one that
            // touches two rows, is a single undo step.
            editor.CommandUndo.Execute(null);
            Assert.Equal(before, Rows(editor));
            editor.CommandRedo.Execute(null);
            Assert.Equal(after, Rows(editor));
        }

        [Fact]
        public void Moved_words_stay_selected_and_stop_at_the_ends_of_the_list()
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = EditorWith(app, out selection, "dog", "Hund", "cat", "Katze", "bird", "Vogel", "ant", "Ameise");
            selection.Select(editor.Words[1], editor.Words[3]);

            // ant is already last and stays there, but cat still moves down one, past bird.
            editor.CommandMoveDown.Execute(null);
            Assert.Equal("dog - Hund, bird - Vogel, cat - Katze, ant - Ameise", Rows(editor));
            // The first move up gives dog, cat, ant, bird and the second gives cat, ant, dog,
            // bird. The third finds cat at the top and changes nothing.
            editor.CommandMoveUp.Execute(null);
            editor.CommandMoveUp.Execute(null);
            editor.CommandMoveUp.Execute(null);
            Assert.Equal("cat - Katze, ant - Ameise, dog - Hund, bird - Vogel", Rows(editor));
            // The fifth entry is the new-word row, which is never selected here.
            Assert.Equal(new[] { true, true, false, false, false }, editor.Words.Select(w => w.IsSelected));

            // The selection still names the moved words where they now stand.
            editor.OnKeyPress(KeyType.Delete);
            Assert.Equal("dog - Hund, bird - Vogel", Rows(editor));
        }

        [Fact]
        public void Undoing_a_star_toggle_shows_the_first_toggled_word()
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = EditorWith(app, out selection, "a", "1", "b", "2", "c", "3", "d", "4", "e", "5");
            selection.Select(editor.Words[3], editor.Words[4]);
            // Space toggles rows 3 and 4. Both undo and redo must select row 3, the first toggled
            // row, rather than the last one.
            editor.OnKeyPress(KeyType.Space);

            editor.CommandUndo.Execute(null);
            Assert.Equal(3, editor.SelectedWordListIndex);
            editor.CommandRedo.Execute(null);
            Assert.Equal(3, editor.SelectedWordListIndex);
        }

        /// <summary>
        /// Each answer comes from the one dialog shown. Yes saves to the queued pick and closes
        /// afterwards, No closes without saving, and Cancel keeps the window open.
        /// </summary>
        [Theory]
        [InlineData(DialogManagerButton.Yes)]
        [InlineData(DialogManagerButton.No)]
        [InlineData(DialogManagerButton.Cancel)]
        public void Closing_a_changed_book_asks_to_save_it_first(DialogManagerButton answer)
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = app.NewEditor(out selection);
            // The only word is still being typed, without Enter, when the window closes.
            editor.StartEdit(0);
            editor.Words[0].Language0Strings[0].Text = "dog";
            editor.Words[0].Language1Strings[0].Text = "Hund";
            int closed = 0;
            // Counts the closes the editor itself triggers after the window's own close request.
            editor.OnViewModelClose = () => closed++;
            string path = app.FilePath("pets.gls");
            app.FileDialogs.Picks.Enqueue(new[] { path });
            app.Dialogs.Answers.Enqueue(answer);

            // As the window does on closing: it stays open while CancelClose is set.
            ExecuteCloseCommandArgs args = new ExecuteCloseCommandArgs();
            editor.CommandClose.Execute(args);

            Assert.Single(app.Dialogs.Titles);
            // Only No lets the window close straight away.
            Assert.Equal(answer != DialogManagerButton.No, args.CancelClose);
            if (answer == DialogManagerButton.Yes)
            {
                // The save ends after the window has asked, so the editor closes it then.
                TestApp.WaitFor(() => closed == 1);
                Assert.True(File.Exists(path));
                Assert.False(editor.Document.IsDirty);
                // Once saved, the window title takes the new file's name.
                Assert.Contains("pets", editor.WindowTitle);
            }
            else
            {
                // With No or Cancel nothing is written and the book stays changed.
                Assert.Equal(0, closed);
                Assert.False(File.Exists(path));
                Assert.True(editor.Document.IsDirty);
            }
        }
    }
}
