/*
 * Summarizes a finished quiz. The star change passed in at construction is exposed as a count, as
 * two flags and as a signed text. Every quiz word is sorted into one of three lists by its right
 * and wrong answer counts. Each list is built lazily from QuizManager.TotalQuizWords on first read
 * and then kept, while AllWords concatenates them anew on each read and renumbers the shared
 * items. WordQuizResultViewModel wraps one word: at construction it copies the word's counts and
 * its question- and answer-language strings, and it derives the answer total and hit rate from
 * those counts.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.BaseQuizViewModel;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Result
{
    [DataContract]
    public class QuizResultViewModel : BaseQuizViewModel.BaseQuizViewModel
    {
        [DataMember]
        private int _StarDiffCount;

        public QuizResultViewModel()
        {
            if (IsInDesignMode)
            {
                // Sample negative value so the designer shows the minus branch of StarDiffText.
                StarDiffCount = -45;
            }
        }

        public QuizResultViewModel(Vokabel.Library.Models.VokabelCore.Quiz quiz, string bookDocId, int starDiffCount)
            : base(quiz, bookDocId)
        {
            StarDiffCount = starDiffCount;
        }

        protected override void ExecuteCommandClose(object parameter)
        {
            // Only a null parameter closes the result view; a non-null parameter does nothing
            // here, and the base handling is not called.
            if (parameter == null)
            {
                Close();
            }
        }

        public int StarDiffCount
        {
            get
            {
                return _StarDiffCount;
            }
            private set 
            {
                SetPropertyValue(ref _StarDiffCount, value);
            }
        }

        /// <summary>
        /// This flag and HasPositiveStarDiff are computed from StarDiffCount on each read and raise
        /// no change notice of their own.
        /// </summary>
        public bool HasStarDiff
        {
            get
            {
                return (StarDiffCount != 0);
            }
        }
        public bool HasPositiveStarDiff
        {
            get
            {
                return (StarDiffCount > 0);
            }
        }

        public string StarDiffText
        {
            get
            {
                // Example: 3 gives "+3", -45 gives "-45" with the sign written explicitly, and 0
                // gives an empty string so no change is shown.
                if (StarDiffCount > 0)
                    return "+" + StarDiffCount;
                else if (StarDiffCount < 0)
                    return "-" + (-StarDiffCount);
                else
                    return "";
            }
        }

        public string Language0
        {
            get
            {
                return QuizManager.getQuestionLanguage();
            }
        }

        public string Language1
        {
            get
            {
                return QuizManager.getAnswerLanguage();
            }
        }
        private ObservableCollection<WordQuizResultViewModel> _AllRightWords;

        public ObservableCollection<WordQuizResultViewModel> AllRightWords
        {
            get
            {
                // Filled once on first read; later changes to the quiz words are not picked up
                // while the cached list is kept.
                if (_AllRightWords == null)
                {
                    _AllRightWords = new ObservableCollection<WordQuizResultViewModel>();

                    for (int i = 0; i < QuizManager.TotalQuizWords.Count; i++)
                    {
                        Vokabel.Library.Models.VokabelCore.Quiz.WordStatus wordStatus = QuizManager.TotalQuizWords[i];

                        // A word lands here only if it was answered right at least once and never
                        // wrong. The three list conditions put every word into exactly one list,
                        // e.g. right 2 / wrong 0 here, right 2 / wrong 1 in SomeWrongWords, right
                        // 0 / wrong 0 in NoAnswersWords.
                        if (wordStatus.RightAnswers > 0 && wordStatus.WrongAnswers <= 0)
                        {
                            // The item's ListIndex stays 0 until AllWords numbers the items.
                            _AllRightWords.Add(new WordQuizResultViewModel(QuizManager, i, i));
                        }
                    }
                }

                return _AllRightWords;
            }
            private set
            {
                SetPropertyValue(ref _AllRightWords, value);
            }
        }

        private ObservableCollection<WordQuizResultViewModel> _SomeWrongWords;

        public ObservableCollection<WordQuizResultViewModel> SomeWrongWords
        {
            get
            {
                if (_SomeWrongWords == null)
                {
                    _SomeWrongWords = new ObservableCollection<WordQuizResultViewModel>();

                    for (int i = 0; i < QuizManager.TotalQuizWords.Count; i++)
                    {
                        Vokabel.Library.Models.VokabelCore.Quiz.WordStatus wordStatus = QuizManager.TotalQuizWords[i];

                        // Any wrong answer puts the word here, whatever its right count.
                        if (wordStatus.WrongAnswers > 0)
                        {
                            _SomeWrongWords.Add(new WordQuizResultViewModel(QuizManager, i, i));
                        }
                    }
                }

                return _SomeWrongWords;
            }
            private set
            {
                SetPropertyValue(ref _SomeWrongWords, value);
            }
        }

        private ObservableCollection<WordQuizResultViewModel> _NoAnswersWords;

        public ObservableCollection<WordQuizResultViewModel> NoAnswersWords
        {
            get
            {
                if (_NoAnswersWords == null)
                {
                    _NoAnswersWords = new ObservableCollection<WordQuizResultViewModel>();

                    for (int i = 0; i < QuizManager.TotalQuizWords.Count; i++)
                    {
                        Vokabel.Library.Models.VokabelCore.Quiz.WordStatus wordStatus = QuizManager.TotalQuizWords[i];

                        // Words with neither a right nor a wrong answer recorded.
                        if (wordStatus.RightAnswers <= 0 && wordStatus.WrongAnswers <= 0)
                        {
                            _NoAnswersWords.Add(new WordQuizResultViewModel(QuizManager, i, i));
                        }
                    }
                }

                return _NoAnswersWords;
            }
            private set
            {
                SetPropertyValue(ref _NoAnswersWords, value);
            }
        }

        /// <summary>
        /// A new collection is built on every read, in the order right words, then words with wrong
        /// answers, then unanswered words.
        /// </summary>
        public ObservableCollection<WordQuizResultViewModel> AllWords
        {
            get
            {
                ObservableCollection<WordQuizResultViewModel> words = new ObservableCollection<WordQuizResultViewModel>();

                foreach (WordQuizResultViewModel word in AllRightWords)
                    words.Add(word);

                foreach (WordQuizResultViewModel word in SomeWrongWords)
                    words.Add(word);

                foreach (WordQuizResultViewModel word in NoAnswersWords)
                    words.Add(word);

                // These are the same instances held in the three cached lists, so their ListIndex
                // reflects the position in the latest AllWords read, e.g. with 2 right, 1 wrong
                // and 1 unanswered word, the unanswered one gets 3.
                for (int i = 0; i < words.Count; i++)
                {
                    words[i].ListIndex = i;
                }

                return words;
            }
        }
    }

    public class WordQuizResultViewModel : BaseViewModel
    {
        private int WordPos;

        public WordQuizResultViewModel()
        {
            // No word is wrapped, so WordPos holds -1 instead of a book position.
            WordPos = -1;
        }

        private ObservableCollection<string> _Language0Strings = new ObservableCollection<string>();
        private ObservableCollection<string> _Language1Strings = new ObservableCollection<string>();

        public WordQuizResultViewModel(Vokabel.Library.Models.VokabelCore.Quiz quiz, int pos, int listIndex)
        {
            // pos indexes TotalQuizWords, while WordPos keeps the word's position in the book,
            // read from its status.
            var wordStatus = quiz.TotalQuizWords[pos];
            WordPos = wordStatus.BookPosition;
            _RightCount = wordStatus.RightAnswers;
            _WrongCount = wordStatus.WrongAnswers;
            // The book word is looked up by quiz position; its Words are indexed by the quiz's
            // query and answer languages below.
            var bookWord = quiz.getBookWord(pos);

            // Language0Strings holds the question language's strings and Language1Strings the
            // answer language's, matching Language0 and Language1.
            foreach (string s in bookWord.Words[quiz.LanguageQuery].Words)
                _Language0Strings.Add(s);

            foreach (string s in bookWord.Words[quiz.LanguageAnswer].Words)
                _Language1Strings.Add(s);
        }

        public ObservableCollection<string> Language0Strings
        {
            get { return _Language0Strings; }
            private set
            {
                SetPropertyValue(ref _Language0Strings, value);
            }
        }

        public ObservableCollection<string> Language1Strings
        {
            get { return _Language1Strings; }
            private set
            {
                SetPropertyValue(ref _Language1Strings, value);
            }
        }


        private int _RightCount;
        private int _WrongCount;

        public int RightCount
        {
            get { return _RightCount; }
        }

        public int WrongCount
        {
            get { return _WrongCount; }
        }

        public int AnswerCount
        {
            get { return _RightCount + _WrongCount; }
        }

        public double RightPercent
        {
            get
            {
                // Guards the zero case, where 0/0 in double arithmetic would give NaN. Otherwise,
                // e.g. 3 right and 1 wrong give 100.0 * 3 / 4 = 75.0.
                if (AnswerCount == 0)
                    return 0.0;
                else
                    return 100.0 * RightCount / (RightCount + WrongCount);
            }
        }

        /// <summary>
        /// Position in the combined AllWords list, set there rather than at construction.
        /// </summary>
        private int _ListIndex;

        public int ListIndex
        {
            get
            {
                return _ListIndex;
            }
            set
            {
                SetPropertyValue(ref _ListIndex, value);
            }
        }
    }
}
