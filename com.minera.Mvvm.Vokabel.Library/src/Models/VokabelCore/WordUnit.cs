/*
 * Holds one vocabulary entry as an ordered array of synonym strings plus a flag. Raw text is split
 * into synonyms by createWordList, and ToString joins them back with a separator. Equals and
 * GetHashCode take both the words and the flag into account, while CompareTo orders
 * case-insensitively by words alone. isQuizzable removes bracketed comments and caches whether any
 * synonym still has text.
 */
using System;
using System.Collections.Generic;

namespace com.minera.Mvvm.Vokabel.Library.Models.VokabelCore
{
    public class WordUnit : IComparable<WordUnit>
    {
        public static readonly char SynonymSeparator = '*';

        public static readonly string SynonymSeparatorString = " " + SynonymSeparator + " ";

        public static readonly char CommentStart = '[';

        public static readonly char CommentEnd = ']';

        public string[] Words
        {
            get
            {
                return _Words;
            }
            private set
            {
                _Words = value;
            }
        }
        private string[] _Words;

        public bool Flagged
        {
            get
            {
                return _Flagged;
            }
            private set
            {
                _Flagged = value;
            }
        }
        private bool _Flagged;

        /// <summary>
        /// Cached result of isQuizzable: null until the first call, then kept for the life of the
        /// object.
        /// </summary>
        bool? mIsQuizzable = null;

        public WordUnit()
        {
            Words = new string[0];
            Flagged = false;
        }


        /// <summary>
        /// The new unit shares the same Words array reference as unit; only the flag may differ.
        /// </summary>
        public WordUnit(WordUnit unit, bool toggleFlag)
        {
            Words = unit.Words;
            if (toggleFlag)
            {
                Flagged = !unit.Flagged;
            }
            else
            {
                Flagged = unit.Flagged;
            }
        }

        public WordUnit(string word)
        {
            Words = createWordList(word);
            Flagged = false;
        }

        public WordUnit(string word, bool flagged)
        {
            Words = createWordList(word);
            Flagged = flagged;
        }

        public WordUnit(string[] words, bool flagged)
        {
            Words = words;
            Flagged = flagged;
        }

        /// <summary>
        /// Line breaks become separators, so "a\r\nb" turns into "a**b". Each piece is then
        /// trimmed, and empty ones are skipped, which gives the two synonyms a and b.
        /// </summary>
        protected static string[] createWordList(string word)
        {
            // Add the line feeds and such to the synonym seperator.
            word = word.Replace('\r', SynonymSeparator);
            word = word.Replace('\n', SynonymSeparator);

            // Do not want \t!!
            word = word.Replace('\t', ' ');

            // Remove bad white spaces...
            while (word.IndexOf("  ") >= 0)
            {
                word = word.Replace("  ", " ");
            }

            List<String> r = new List<String>();

            StringSplitter ss = new StringSplitter(word);
            String s = null;

            // A null from NextString ends the loop.
            while ((s = ss.NextString("" + SynonymSeparator)) != null)
            {
                s = s.Trim();

                if (s.Length > 0)
                {
                    r.Add(s);
                }
            }

            return r.ToArray();
        }

        public override string ToString()
        {
            return ToString(" " + SynonymSeparator + " ");
        }



        public override int GetHashCode()
        {
            return GetHashCode(false);
        }

        /// <summary>
        /// Each word after the first is preceded by synSeperator. An empty Words array yields "".
        /// </summary>
        public string ToString(string synSeperator)
        {
            string r = "";
            for (int i = 0; i < Words.Length; i++)
            {
                if (i != 0)
                    r = r + synSeperator + Words[i];
                else
                    r = Words[i];

            }

            return r;
        }




        /// <summary>
        /// Each pass searches again from the start for the first '[' and cuts everything through
        /// the next ']'. For example, "go [irr.] away" becomes "go  away", which trim reduces to
        /// "go away". A '[' with no ']' after it stops the loop and is left in the string.
        /// </summary>
        public static string removeComments(string s)
        {
            int p = 0;
            while ((p = s.IndexOf(CommentStart)) >= 0)
            {
                int p2 = s.IndexOf(CommentEnd, p);

                if (p2 < 0)
                    break;

                s = s.Substring(0, p) + s.Substring(p2 + 1);
                s = trim(s);
            }

            return s;
        }

        public static string trim(string s)
        {
            s = s.Trim();

            while (s.IndexOf("  ") >= 0)
                s = s.Replace("  ", " ");

            return s;
        }


        public override bool Equals(object o)
        {
            if (!(o is WordUnit))
                return false;

            WordUnit unit = (WordUnit)o;

            // Unlike CompareTo, equality is case-sensitive and also requires the same flag.
            if (Flagged != unit.Flagged)
                return false;

            if (Words.Length != unit.Words.Length)
                return false;

            for (int i = 0; i < Words.Length; i++)
            {
                if (!Words[i].Equals(unit.Words[i]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Words are compared pairwise, ignoring case. If one list is a prefix of the other, the
        /// shorter one sorts first: ["a"] before ["a","b"].
        /// </summary>
        public int CompareTo(WordUnit other)
        {
            for (int i = 0; i < Words.Length; i++)
            {
                if (i >= other.Words.Length)
                    return 1;

                int r = String.Compare(Words[i], other.Words[i], StringComparison.OrdinalIgnoreCase);
                if (r != 0)
                    return r;
            }

            if (Words.Length < other.Words.Length)
                return -1;

            return 0;
        }

        /// <summary>
        /// Besides the standard GetHashCode() this method can be called with the ignoreFlag parameter set to true.
        /// This can be useful if one wants to compare if the WordUnits have the same content but one of them is flagged and not the other.
        /// </summary>
        internal int GetHashCode(bool ignoreFlag)
        {
            // The hash starts from the word count and folds in each word times 7, so the order of
            // words matters. A set flag adds 83 unless ignoreFlag is true, which keeps the result
            // in step with Equals.
            int hash = Words.Length;

            for (int i = 0; i < Words.Length; i++)
            {
                hash = hash * 7 + Words[i].GetHashCode();
            }


            if (!ignoreFlag && Flagged)
                hash += 83;

            return hash;
        }


        public bool isQuizzable()
        {
            if (mIsQuizzable.HasValue)
            {
                return mIsQuizzable.Value;
            }

            // Defaults to false, so a unit with no words, or whose words are only comments such as
            // "[note]", is not quizzable.
            mIsQuizzable = false;

            foreach (string s in Words)
            {
                if (!String.IsNullOrEmpty(removeComments(s)))
                {
                    mIsQuizzable = true;
                }
            }

            return mIsQuizzable.Value;
        }
    }
}
