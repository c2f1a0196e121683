/*
 * Holds the summary of a vocabulary book: creator, note, the two language names, the word count
 * and a star count for each language. Each stored value is set through the base class's
 * SetPropertyValue, and the two percentage properties are worked out from the counts on every
 * read.
 */
using com.minera.Mvvm.Utilities.Collection;

namespace com.minera.Mvvm.Vokabel.Library.Models.VokabelCore
{
    public class BookHeader : Common.BaseViewModel
    {
        string _Creator;
        public string Creator
        {
            get { return _Creator; }
            set { SetPropertyValue(ref _Creator, value); }
        }
        string _Note;
        public string Note
        {
            get { return _Note; }
            set { SetPropertyValue(ref _Note, value); }
        }

        string _Language0;
        public string Language0
        {
            get { return _Language0; }
            set { SetPropertyValue(ref _Language0, value); }
        }

        string _Language1;
        public string Language1
        {
            get { return _Language1; }
            set { SetPropertyValue(ref _Language1, value); }
        }

        int _NumberOfWords;
        public int NumberOfWords
        {
            get { return _NumberOfWords; }
            set { SetPropertyValue(ref _NumberOfWords, value); }
        }

        int _StarCount0;
        public int StarCount0
        {
            get { return _StarCount0; }
            set { SetPropertyValue(ref _StarCount0, value); }
        }

        int _StarCount1;
        public int StarCount1
        {
            get { return _StarCount1; }
            set { SetPropertyValue(ref _StarCount1, value); }
        }

        /// <summary>
        /// Worked out on each read and never stored. The cast to double keeps the division from
        /// truncating, so 15 stars of 60 words gives 25.0. A word count of zero or less returns 0,
        /// which avoids dividing by zero.
        /// </summary>
        public double Star0Percent
        {
            get
            {
                if (NumberOfWords <= 0)
                {
                    return 0;
                }

                return 100 * (double)_StarCount0 / NumberOfWords;
            }
        }

        /// <summary>
        /// Same rule as Star0Percent, but uses the second language's star count.
        /// </summary>
        public double Star1Percent
        {
            get
            {
                if (NumberOfWords <= 0)
                {
                    return 0;
                }

                return 100 * (double)_StarCount1 / NumberOfWords;
            }
        }
    }
}
