/*
 * Models a vocabulary entry as a pair of WordUnit values, where index 0 and index 1 are the two
 * languages, plus a comment. Equality and hashing combine the comment with both units.
 * WordComparer sorts entries by the unit of one language, or by comment when given index 2.
 */
using System;
using System.Collections.Generic;

namespace com.minera.Mvvm.Vokabel.Library.Models.VokabelCore
{
    public class Word
    {
        /// <summary>
        /// Set only by the constructors.
        /// </summary>
        private string _Comment;
        public string Comment
        {
            get
            {
                return _Comment;
            }

            private set
            {
                _Comment = value;
            }
        }

        /// <summary>
        /// Indexed by language number (0 or 1) by the quiz code and by WordComparer.
        /// </summary>
        public WordUnit[] Words
        {
            get
            {
                return _Words;
            }
            set
            {
                _Words = value;
            }
        }

        private WordUnit[] _Words = new WordUnit[2];



        public Word()
        {
            Words[0] = new WordUnit();
            Words[1] = new WordUnit();

            Comment = "";
        }

        public Word(WordUnit a, WordUnit b, string comment)
        {
            Words[0] = a;
            Words[1] = b;
            Comment = comment;
        }

        public Word(string a, string b)
        {
            Words[0] = new WordUnit(a);
            Words[1] = new WordUnit(b);

            Comment = "";
        }

        public Word(string a, string b, bool flagA, bool flagB, string comment)
        {
            Words[0] = new WordUnit(a, flagA);
            Words[1] = new WordUnit(b, flagB);

            Comment = comment;
        }

        /// <summary>
        /// Copies the units and comment of another entry, then rebuilds the unit of the given
        /// language through the WordUnit(WordUnit, bool) constructor.
        /// </summary>
        public Word(Word word, int toggleFlagLanguageId)
        {
            Words[0] = word.Words[0];
            Words[1] = word.Words[1];
            Comment = word.Comment;

            Words[toggleFlagLanguageId] = new WordUnit(Words[toggleFlagLanguageId], true);
        }

        /// <summary>
        /// Mixes both units and the comment using the multipliers 17, 31 and 13. ignoreFlag is
        /// passed on to each unit's own hash. Overflow wraps in C#'s default unchecked context.
        /// </summary>
        public int GetHashCode(bool ignoreFlag)
        {
            int hash = 1;
            hash = (hash * 17) + Words[0].GetHashCode(ignoreFlag);
            hash = (hash * 31) + Words[1].GetHashCode(ignoreFlag);
            hash = (hash * 13) + Comment.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            return Words[0] + " - " + Words[1];
        }

        /// <summary>
        /// The default hash passes false for ignoreFlag.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(false);
        }

        /// <summary>
        /// Checks the comment first, then each unit with WordUnit.Equals.
        /// </summary>
        public override bool Equals(object o)
        {
            if (!(o is Word))
            {
                return false;
            }

            Word w = (Word)o;

            if (!Comment.Equals(w.Comment))
            {
                return false;
            }

            if (!Words[0].Equals(w.Words[0]))
            {
                return false;
            }

            if (!Words[1].Equals(w.Words[1]))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// An entry is quizzable only when both of its language units are.
        /// </summary>
        public bool isQuizzable()
        {
            return Words[0].isQuizzable() && Words[1].isQuizzable();
        }
    }

    public class WordComparer : IComparer<Word>
    {
        public readonly int Language;

        public WordComparer(int language)
        {
            Language = language;
        }

        /// <summary>
        /// Language 0 or 1 compares that language's units with WordUnit.CompareTo. Language 2
        /// compares the comments with string.CompareTo, which is culture-sensitive.
        /// </summary>
        public int Compare(Word x, Word y)
        {
            if (Language == 2)
            {
                return x.Comment.CompareTo(y.Comment);
            }
            else
            {
                return x.Words[Language].CompareTo(y.Words[Language]);
            }
        }
    }
}
