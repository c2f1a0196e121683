/*
 * Splits a string into successive pieces at a separator given on each call. ReadPos is a sentinel
 * before the first read, an index just past the last separator during reading, and a second
 * sentinel once the remainder has been returned.
 */
namespace com.minera.Mvvm.Vokabel.Library.Models.VokabelCore
{
    public class StringSplitter
    {
        protected static readonly int NotStartedPos = -1;
        protected static readonly int FinishPos = -2;

        protected string Data;

        protected int ReadPos = NotStartedPos;

        public StringSplitter(string s)
        {
            SetString(s);
        }

        public void SetString(string s)
        {
            Data = s;

            ReadPos = NotStartedPos;
        }

        /// <summary>
        /// Returns the text up to the next splitter and moves past it. When no further splitter
        /// exists it returns the remainder and finishes, after which it returns null. For example,
        /// "a;b" split on ";" gives "a", then "b", then null.
        /// </summary>
        public string NextString(string splitter)
        {
            if (ReadPos == FinishPos)
            {
                return null;
            }

            int start = 0;
            if (ReadPos != NotStartedPos)
            {
                start = ReadPos;
            }

            int end = Data.IndexOf(splitter, start);
            if (end < 0)
            {
                ReadPos = FinishPos;
                return Data.Substring(start);
            }

            ReadPos = end + splitter.Length;

            return Data.Substring(start, end - start);
        }

        /// <summary>
        /// Returns the unread remainder without moving ReadPos; null once finished.
        /// </summary>
        public string GetRest()
        {
            if (ReadPos == FinishPos)
            {
                return null;
            }

            int start = 0;
            if (ReadPos != NotStartedPos)
            {
                start = ReadPos;
            }

            return Data.Substring(start);
        }
    }
}
