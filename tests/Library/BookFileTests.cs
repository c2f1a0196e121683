/*
 * Checks that Book writes and reads its files and keeps an undo history. Each reading test builds
 * its bytes in memory: a book saved to a stream, a Windows-1252 text in the 1.2 layout, or a bare
 * list of lines. It passes them through Read and checks which format ReadFile reports, the header,
 * the words and the Flagged mark on each side. The last test edits a word and steps back and forth
 * with undo and redo.
 */
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace com.minera.Mvvm.Vokabel.Tests.Library
{
    public class BookFileTests
    {
        /// <summary>
        /// ReadFile fills a fresh Book and returns the format it recognised. Read hands that back
        /// as version, so a test can compare it with Book.Vokabel23, Vokabel12 or TextFile.
        /// </summary>
        private static Book Read(byte[] data, out int version)
        {
            Book book = new Book();
            version = book.ReadFile(data);
            return book;
        }

        [Fact]
        public void A_book_written_in_the_2_3_format_reads_back_whole()
        {
            Book book = new Book();
            book.setHeader("English", "Deutsch", "Anna", "Animals");
            // "dog * hound" puts two synonyms on side 0; the test expects them back as the
            // separate entries "dog" and "hound". The two booleans come back as the Flagged marks
            // of side 0 and side 1.
            book.addWord("dog * hound", "Hund", true, false, "a pet");
            book.addWord("cat", "Katze", false, true, "");

            MemoryStream stream = new MemoryStream();
            // Only the stream's bytes are used afterwards, through ToArray, so its position after
            // save does not matter.
            book.save(null, stream, CancellationToken.None);

            int version;
            Book read = Read(stream.ToArray(), out version);

            Assert.Equal(Book.Vokabel23, version);
            Assert.Equal(new[] { "English", "Deutsch", "Anna", "Animals" }, new[] { read.Language0, read.Language1, read.Author, read.Comment });
            Assert.Equal(2, read.Words.Count);
            Assert.Equal(new[] { "dog", "hound" }, read.Words[0].Words[0].Words);
            Assert.Equal("a pet", read.Words[0].Comment);
            Assert.True(read.Words[0].Words[0].Flagged);
            Assert.False(read.Words[0].Words[1].Flagged);
            Assert.True(read.Words[1].Words[1].Flagged);
            // A book just read from bytes is expected to count as saved.
            Assert.True(read.IsSaved);
        }

        [Fact]
        public void An_old_1_2_book_in_Windows_1252_reads_its_stars_and_umlauts()
        {
            string text = "Vokabel 1.2\r\nBob\r\nNote\r\nSvenska\r\nDeutsch\r\n2\r\n\r\n!k\u00e4rlek\r\nLiebe\r\nhus\r\n!Haus\r\n";

            int version;
            // Code page 1252 stores the umlaut as a single byte. The test expects ReadFile to
            // decode it back to the same character.
            Book read = Read(CodePagesEncodingProvider.Instance.GetEncoding(1252).GetBytes(text), out version);

            Assert.Equal(Book.Vokabel12, version);
            Assert.Equal("Svenska", read.Language0);
            Assert.Equal(2, read.Words.Count);
            Assert.Equal("k\u00e4rlek", read.Words[0].Words[0].ToString());
            Assert.True(read.Words[0].Words[0].Flagged);
            Assert.True(read.Words[1].Words[1].Flagged);
            Assert.False(read.Words[1].Words[0].Flagged);
        }

        [Fact]
        public void A_plain_text_list_reads_as_pairs_of_lines()
        {
            int version;
            // With no header, the lines pair up into side 0 and side 1. Five lines give three
            // words, and the odd last line "three" gets an empty side 1.
            Book read = Read(Encoding.UTF8.GetBytes("one\neins\ntwo\nzwei\nthree\n"), out version);

            Assert.Equal(Book.TextFile, version);
            Assert.Equal(3, read.Words.Count);
            Assert.Equal("zwei", read.Words[1].Words[1].ToString());
            Assert.Equal("", read.Words[2].Words[1].ToString());
        }

        [Fact]
        public void Undo_and_redo_bring_back_a_changed_word()
        {
            Book book = new Book();
            book.addWord("dog", "Hund", false, false, "");
            book.updateWord(0, "cat", "Katze", false, true, "pet");

            // undo returns the index of the word it restored, here 0. ToString then shows both
            // sides joined as "side0 - side1".
            Assert.Equal(0, book.undo());
            Assert.Equal("dog - Hund", book.Words[0].ToString());
            Assert.True(book.canRedo());

            book.redo();
            Assert.Equal("cat - Katze", book.Words[0].ToString());
            Assert.True(book.Words[0].Words[1].Flagged);
        }
    }
}
