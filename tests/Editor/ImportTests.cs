/*
 * Drives the import window from the editor. The test takes the ImportViewModel from the view
 * opener and feeds it a plain text list and a saved word book through one queued two-file pick. It
 * then runs the import and checks the counts, the merged rows, undo, and the remembered star
 * option. The book stores its languages in the other order from the editor's, and the expected
 * rows show its words arriving in the editor's order.
 */
using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Vokabel.Library;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument.Import;
using System.IO;
using System.Threading;
using Xunit;
using static com.minera.Mvvm.Vokabel.Tests.Editor.EditingTests;

namespace com.minera.Mvvm.Vokabel.Tests.Editor
{
    public class ImportTests
    {
        [Theory]
        [InlineData(true, "dog - Hund, Cat - Katze, bird - Vogel")]
        [InlineData(false, "dog - Hund, Cat - Katze, *bird - Vogel")]
        public void A_text_file_and_a_word_book_import_their_new_words_into_the_editor(bool removeStars, string rows)
        {
            TestApp app = new TestApp();
            Selection selection;
            VokabelDocumentViewModel editor = EditorWith(app, out selection, "dog", "Hund");
            editor.Document.Language0 = "English";
            editor.Document.Language1 = "German";

            // A plain text list has no language names: its words keep their order and case.
            string text = app.FilePath("list.txt");
            File.WriteAllText(text, "Cat\nKatze\ndog\nHund\n");
            // This book holds its languages the other way round.
            Book book = new Book();
            book.setHeader("German", "English", "", "");
            book.addWord("Katze", "Cat", false, false, "");
            // The fourth argument stars bird, which sits in the book's second language. After the
            // languages are matched it is the editor's first language, hence "*bird" when stars
            // are kept.
            book.addWord("Vogel", "bird", false, true, "");
            string gls = app.FilePath("birds.gls");
            using (FileStream stream = File.Create(gls))
            {
                book.save(null, stream, CancellationToken.None);
            }

            editor.CommandImportFiles.Execute(null);
            ImportViewModel import = app.ViewOpener.Last<ImportViewModel>(ViewTypes.ImportView);
            int closed = 0;
            import.OnViewModelClose = () => closed++;
            app.FileDialogs.Picks.Enqueue(new[] { text, gls });
            import.OnNavigatedTo(NavigationToReason.CurrentViewCreated);
            Assert.Equal(2, import.FilesToImport.Count);
            import.RemoveAllStars = removeStars;
            import.CommandImportFiles.Execute(null);
            TestApp.WaitFor(() => import.State == ImportViewModel.ImportState.Done);

            // Two files were imported. The new words are Cat from the list and bird from the book.
            // The duplicates are dog from the list and the book's Katze - Cat, which matches the
            // Cat just taken from the list.
            Assert.Equal(new[] { 2, 2, 2 }, new[] { import.ImportedFileCount, import.NewWordCount, import.DuplicateCount });
            import.CommandOk.Execute(null);
            Assert.Equal(1, closed);
            Assert.Equal(rows, Rows(editor));
            // One undo removes every imported word at once.
            editor.CommandUndo.Execute(null);
            Assert.Equal("dog - Hund", Rows(editor));

            // The choice is offered again next time.
            Assert.Equal(removeStars, new ImportViewModel(editor.ObjectId).RemoveAllStars);
        }
    }
}
