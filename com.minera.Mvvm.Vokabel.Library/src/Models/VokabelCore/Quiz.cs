/*
 * Runs a vocabulary quiz over a book. The constructor picks the words to ask, applying flag rules,
 * a maximum count and an order, and stores them as TotalQuizWords; nextQuiz then builds QuizWords,
 * the book positions asked in the current pass. answer grades one typed attempt against the
 * synonyms of the answer language, updates the per-word tallies and, unless the word must be asked
 * again, calls nextWord; nextWord starts the next round or requiz through nextQuiz when a pass
 * ends. Wrong words are collected in BadAnswerList for an AfterQuiz requiz, or kept current for
 * Immediately. serialize and the reader constructor store and rebuild the whole state in the same
 * field order. When the quiz is over, the tallies decide which book flags in the query language
 * get toggled.
 */
using com.minera.Mvvm.Utilities.ByteData;
using com.minera.Mvvm.Utilities.Collection;
using System;
using System.Collections.Generic;
using System.Text;

namespace com.minera.Mvvm.Vokabel.Library.Models.VokabelCore
{
    public class Quiz
    {
        /// <summary>
        /// Result of answer(). With NeedMoreAnswers the word stays current and its partial synonym
        /// matches are kept; every other result finishes the attempt.
        /// </summary>
        public enum AnswerResult
        {
            Wrong,
            AllRight,
            SomeRight,
            NeedMoreAnswers
        }

        /// <summary>
        /// Right and wrong tallies for one quiz word across all passes, keyed by the word's index
        /// in the book. Because CompareTo orders by that index, Sort puts the list back into book
        /// order.
        /// </summary>
        public class WordStatus : IComparable<WordStatus>
        {
            public readonly int BookPosition;

            public int RightAnswers;

            public int WrongAnswers;

            public int TotalAnswers
            {
                get
                {
                    return RightAnswers + WrongAnswers;
                }
            }

            public WordStatus(int bookPosition)
            {
                BookPosition = bookPosition;
            }

            /// <summary>
            /// Reads the three ints in the same order that serialize writes them.
            /// </summary>
            public WordStatus(ByteDataReader reader)
            {
                BookPosition = reader.ReadInt32();
                RightAnswers = reader.ReadInt32();
                WrongAnswers = reader.ReadInt32();
            }

            public void serialize(ByteDataWriter writer)
            {
                writer.Add(BookPosition);
                writer.Add(RightAnswers);
                writer.Add(WrongAnswers);
            }

            /// <summary>
            /// Orders by book position only; the tallies play no part.
            /// </summary>
            public int CompareTo(WordStatus another)
            {
                if (BookPosition < another.BookPosition)
                {
                    return -1;
                }

                if (BookPosition > another.BookPosition)
                {
                    return 1;
                }

                return 0;
            }
        }

        public readonly RequizTypeMode RequizType;

        public readonly CharacterCheckingMode CharacterChecking;

        public readonly bool CheckCasing;

        public readonly int QuizCount;

        public readonly int RequizCount;

        public readonly int LanguageQuery;

        public readonly int LanguageAnswer;

        public readonly QuizOrder Order;

        public readonly bool AllAnswerRequried;

        /// <summary>
        /// Book whose Words list every stored position indexes into.
        /// </summary>
        Book mBook;

        /// <summary>
        /// One status per chosen word for the whole quiz. Normal rounds are built from this list,
        /// and the flag methods read their tallies from it.
        /// </summary>
        public List<WordStatus> TotalQuizWords = new List<WordStatus>();

        /// <summary>
        /// Book positions for the current pass, in asking order. CurrentWordQuizPosition indexes
        /// into this list.
        /// </summary>
        public List<int> QuizWords = new List<int>();

        public int ErrorCount;

        public int RightCount;

        /// <summary>
        /// RunningQuiz during a normal round, RunningRequiz while the wrongly answered words are
        /// asked again.
        /// </summary>
        public QuizMode CurrentQuizType;

        /// <summary>
        /// Zero-based normal round. It starts at -1 so that the constructor's first nextQuiz call
        /// moves it to 0.
        /// </summary>
        public int CurrentQuiz;

        public bool AllQuizzesIsDone;

        /// <summary>
        /// Book positions answered wrong in the current pass when RequizType is AfterQuiz. This
        /// list becomes QuizWords for the next requiz pass.
        /// </summary>
        public List<int> BadAnswerList = new List<int>();

        /// <summary>
        /// Index of the requiz pass after the current round. It is limited by RequizCount only when
        /// RequizCount is positive.
        /// </summary>
        public int CurrentRequiz;

        public int CurrentWordQuizPosition;

        /// <summary>
        /// One entry per synonym of the current answer, set true once that synonym is matched. It
        /// is null between words, created at the first attempt, and kept across attempts only while
        /// answer returns NeedMoreAnswers.
        /// </summary>
        public bool[] mCurrentSynonymResult;

        /// <summary>
        /// Result of getCurrentPendingAnswers, cleared at the start of every answer call.
        /// </summary>
        string[] mCachedPendingAnswers;

        /// <summary>
        /// Chooses the quiz words and starts round 0. Word-list entries that are out of range or
        /// not quizzable are dropped; if none remain, or no list is given, every quizzable word in
        /// the book is a candidate. A maxWordCount of zero or less, or one at least as large as the
        /// candidate count, means all candidates.
        /// </summary>
        public Quiz(Book book, int quizcount, int maxWordCount,
            RequizTypeMode requiztype, int requizcount,
            bool lang1tolang2, QuizOrder order, bool allAnswerRequried,
            IncludeFlagMode flagsettings, int includeFlagPercent,
            CharacterCheckingMode charCheckMode, bool checkCasing,
            int[] wordList)
        {
            CharacterChecking = charCheckMode;
            CheckCasing = checkCasing;

            mBook = book;
            QuizCount = quizcount;
            RequizCount = requizcount;
            RequizType = requiztype;
            Order = order;
            AllAnswerRequried = allAnswerRequried;

            if (lang1tolang2)
            {
                LanguageQuery = 0;
                LanguageAnswer = 1;
            }
            else
            {
                LanguageQuery = 1;
                LanguageAnswer = 0;
            }

            // If the book's flag count equals its word count, or Book.isAllWordsFlagged accepts
            // the given list, the mode is raised to IncludeFlags so that every flagged candidate
            // goes into the extras pool below.
            if (flagsettings != IncludeFlagMode.IncludeFlags)
            {
                if (book.GetWordCount() == book.GetFlagCount(LanguageQuery))
                {
                    flagsettings = IncludeFlagMode.IncludeFlags;
                }
                else if ((wordList != null) && (book.isAllWordsFlagged(wordList, LanguageQuery)))
                {
                    flagsettings = IncludeFlagMode.IncludeFlags;
                }
            }

            // Keeps only positions that are in range and quizzable. An empty result falls back to
            // the whole book in the next step.
            if (wordList != null)
            {
                List<int> positions = new List<int>();

                foreach (int p in wordList)
                {
                    if (p < 0)
                    {
                        continue;
                    }

                    if (p >= book.Words.Count)
                    {
                        continue;
                    }

                    if (!book.Words[p].isQuizzable())
                    {
                        continue;
                    }

                    positions.Add(p);
                }

                if (positions.Count > 0)
                {
                    wordList = positions.ToArray();
                }
                else
                {
                    wordList = null;
                }
            }

            if ((wordList == null) || (wordList.Length <= 0))
            {
                List<int> positions = new List<int>();

                for (int i = 0; i < book.Words.Count; i++)
                {
                    if (!book.Words[i].isQuizzable())
                    {
                        continue;
                    }

                    positions.Add(i);
                }

                wordList = positions.ToArray();
            }

            Random ran = new Random();

            // For example, maxWordCount 0 with 40 candidates becomes 40.
            if ((maxWordCount <= 0) || (maxWordCount >= wordList.Length))
            {
                maxWordCount = wordList.Length;
            }

            // Flagged candidates that may top up the quiz if too few unflagged words were taken.
            List<WordStatus> extraWords = new List<WordStatus>();

            for (int j = 0; j < wordList.Length; j++)
            {
                int i = wordList[j];
                Word w = book.Words[i];
                // Flagged words are held back as extras; with RandomFlags each one joins with
                // includeFlagPercent percent chance, since Next(100) yields 0 to 99.
                if (w.Words[LanguageQuery].Flagged)
                {
                    if ((flagsettings == IncludeFlagMode.IncludeFlags) ||
                        ((flagsettings == IncludeFlagMode.RandomFlags) && (ran.Next(100) < includeFlagPercent)))
                    {
                        extraWords.Add(new WordStatus(i));
                    }
                }
                else
                {
                    TotalQuizWords.Add(new WordStatus(i));

                    // In fixed order the first maxWordCount unflagged words are taken. In random
                    // order all of them are collected so that the shuffle below can choose among
                    // them.
                    if (TotalQuizWords.Count >= maxWordCount)
                    {
                        if (Order != QuizOrder.RandomOrder)
                            break;
                    }
                }
            }

            // Runs when no unflagged candidate exists. It takes candidates in list order, ignoring
            // flags, until at least maxWordCount are held, so the extras step below adds nothing.
            if (TotalQuizWords.Count <= 0)
            {
                for (int j = 0; j < wordList.Length; j++)
                {
                    int i = wordList[j];

                    TotalQuizWords.Add(new WordStatus(i));

                    if (TotalQuizWords.Count >= maxWordCount)
                    {
                        if (Order != QuizOrder.RandomOrder)
                            break;
                    }
                }
            }

            // For example, 40 random-order candidates with a maximum of 10 leave 10 randomly
            // chosen words.
            if ((TotalQuizWords.Count > maxWordCount) && (Order == QuizOrder.RandomOrder))
            {
                ArrayTools.Shuffle(TotalQuizWords);

                List<WordStatus> ql = TotalQuizWords.GetRange(0, maxWordCount);
                TotalQuizWords = new List<WordStatus>();
                TotalQuizWords.AddRange(ql);
            }

            // Tops up from the shuffled extras, taking from the end of the list, then sorts
            // everything by book position.
            if ((TotalQuizWords.Count < maxWordCount) && (extraWords.Count > 0))
            {
                ArrayTools.Shuffle(extraWords);

                while ((TotalQuizWords.Count < maxWordCount) && (extraWords.Count > 0))
                {
                    TotalQuizWords.Add(extraWords[extraWords.Count - 1]);
                    extraWords.RemoveAt(extraWords.Count - 1);
                }

                TotalQuizWords.Sort();
            }

            // Together with the increment in nextQuiz this makes the first round 0. A QuizCount of
            // zero or less ends the quiz at once.
            CurrentQuiz = -1;

            nextQuiz();
        }

        /// <summary>
        /// Rebuilds a saved quiz. Fields are read in exactly the order serialize writes them, so
        /// the two methods must change together. The book is passed in rather than read.
        /// </summary>
        public Quiz(ByteDataReader reader, Book book)
        {
            mBook = book;

            RequizType = (RequizTypeMode)reader.ReadInt32();
            CharacterChecking = (CharacterCheckingMode)reader.ReadInt32();
            CheckCasing = reader.ReadBool();
            QuizCount = reader.ReadInt32();
            RequizCount = reader.ReadInt32();

            LanguageQuery = reader.ReadInt32();
            LanguageAnswer = reader.ReadInt32();

            Order = (QuizOrder)reader.ReadInt32();
            AllAnswerRequried = reader.ReadBool();

            ErrorCount = reader.ReadInt32();
            RightCount = reader.ReadInt32();

            // A count of 0 restores a null synonym array, matching what serialize writes for null.
            int count = reader.ReadInt32();
            if (count <= 0)
            {
                mCurrentSynonymResult = null;
            }
            else
            {
                mCurrentSynonymResult = new bool[count];
                for (int i = 0; i < mCurrentSynonymResult.Length; i++)
                {
                    mCurrentSynonymResult[i] = reader.ReadBool();
                }
            }

            CurrentQuizType = (QuizMode)reader.ReadInt32();
            AllQuizzesIsDone = reader.ReadBool();

            CurrentQuiz = reader.ReadInt32();
            CurrentRequiz = reader.ReadInt32();

            CurrentWordQuizPosition = reader.ReadInt32();

            count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                TotalQuizWords.Add(new WordStatus(reader));
            }

            count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                QuizWords.Add(reader.ReadInt32());
            }

            count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                BadAnswerList.Add(reader.ReadInt32());
            }
        }

        /// <summary>
        /// Layout: the settings, then ErrorCount and RightCount, then the synonym progress as a
        /// length followed by the flags, then the round state, then the three lists, each written
        /// as a count followed by its items. A zero-length synonym array is also written as 0, so
        /// it comes back as null.
        /// </summary>
        public void serialize(ByteDataWriter writer)
        {
            writer.Add(RequizType);
            writer.Add(CharacterChecking);
            writer.Add(CheckCasing);
            writer.Add(QuizCount);
            writer.Add(RequizCount);
            writer.Add(LanguageQuery);
            writer.Add(LanguageAnswer);
            writer.Add(Order);
            writer.Add(AllAnswerRequried);

            writer.Add(ErrorCount);
            writer.Add(RightCount);

            if (mCurrentSynonymResult == null)
            {
                writer.Add(0);
            }
            else
            {
                writer.Add(mCurrentSynonymResult.Length);
                for (int i = 0; i < mCurrentSynonymResult.Length; i++)
                {
                    writer.Add(mCurrentSynonymResult[i]);
                }
            }

            writer.Add(CurrentQuizType);
            writer.Add(AllQuizzesIsDone);
            writer.Add(CurrentQuiz);

            writer.Add(CurrentRequiz);

            writer.Add(CurrentWordQuizPosition);

            writer.Add(TotalQuizWords.Count);

            for (int i = 0; i < TotalQuizWords.Count; i++)
            {
                TotalQuizWords[i].serialize(writer);
            }

            writer.Add(QuizWords.Count);

            for (int i = 0; i < QuizWords.Count; i++)
            {
                writer.Add(QuizWords[i]);
            }

            writer.Add(BadAnswerList.Count);

            for (int i = 0; i < BadAnswerList.Count; i++)
            {
                writer.Add(BadAnswerList[i]);
            }
        }


        /// <summary>
        /// Replaces the book that the stored positions index into. The positions are not checked
        /// against the new book.
        /// </summary>
        public void setBook(Book book)
        {
            mBook = book;
        }

        /// <summary>
        /// Normalises both strings the same way and then compares them exactly. The steps are:
        /// optional lower-casing, WordUnit.removeComments, keeping only letters (plus spaces in
        /// LetterAndSpaces mode) unless the mode is All, and finally WordUnit.trim. For example,
        /// with casing off and letters-only mode, "Haus!" and "haus" match.
        /// </summary>
        public static bool compareStrings(string a, string b, bool checkcase, CharacterCheckingMode charCheckMode)
        {
            if (!checkcase)
            {
                a = a.ToLower();
                b = b.ToLower();
            }

            a = WordUnit.removeComments(a);
            b = WordUnit.removeComments(b);

            if (charCheckMode != CharacterCheckingMode.All)
            {
                StringBuilder aq = new StringBuilder();
                StringBuilder bq = new StringBuilder();

                for (int i = 0; i < a.Length; i++)
                {
                    char q = a[i];
                    if (char.IsLetter(q) ||
                        (q == ' ' && charCheckMode == CharacterCheckingMode.LetterAndSpaces))
                    {
                        aq.Append(q);
                    }
                }

                for (int i = 0; i < b.Length; i++)
                {
                    char q = b[i];
                    if (char.IsLetter(q) ||
                        (q == ' ' && charCheckMode == CharacterCheckingMode.LetterAndSpaces))
                    {
                        bq.Append(q);
                    }
                }

                a = aq.ToString();
                b = bq.ToString();
            }

            a = WordUnit.trim(a);
            b = WordUnit.trim(b);

            if (a.Equals(b))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies this quiz's casing and character-checking settings.
        /// </summary>
        public bool compareStrings(string a, string b)
        {
            return compareStrings(a, b, CheckCasing, CharacterChecking);
        }

        public Word getCurrentWord()
        {
            return mBook.Words[getCurrentWordBookPosition()];
        }

        public WordUnit getCurrentQuestion()
        {
            Word w = getCurrentWord();
            return w.Words[LanguageQuery];
        }

        public WordUnit getCurrentAnswer()
        {
            Word w = getCurrentWord();
            return w.Words[LanguageAnswer];
        }

        public WordUnit getNextAnswer()
        {
            return getNextX(LanguageAnswer);
        }

        public WordUnit getNextQuestion()
        {
            return getNextX(LanguageQuery);
        }

        /// <summary>
        /// Looks at the next word of the current pass. It returns null at the last position rather
        /// than looking into the next pass.
        /// </summary>
        WordUnit getNextX(int language)
        {
            if (CurrentWordQuizPosition + 1 >= QuizWords.Count)
            {
                return null;
            }

            int i = QuizWords[CurrentWordQuizPosition + 1];
            Word w = mBook.Words[i];

            return w.Words[language];
        }

        public int getCurrentQuizWordCount()
        {
            return QuizWords.Count;
        }

        public int getCurrentWordBookPosition()
        {
            return QuizWords[CurrentWordQuizPosition];
        }

        public String getQuestionLanguage()
        {
            return mBook.Language[LanguageQuery];
        }

        public String getAnswerLanguage()
        {
            return mBook.Language[LanguageAnswer];
        }

        /// <summary>
        /// Linear search by book position; returns null if the word is not in TotalQuizWords.
        /// </summary>
        WordStatus findStatus(int bookPosition)
        {
            for (int i = 0; i < TotalQuizWords.Count; i++)
            {
                WordStatus st = TotalQuizWords[i];
                if (st.BookPosition == bookPosition)
                {
                    return st;
                }
            }

            return null;
        }

        /// <summary>
        /// Number of synonyms matched so far; 0 before any attempt on this word.
        /// </summary>
        public int getCurrentAnswerCount()
        {
            if (mCurrentSynonymResult == null)
            {
                return 0;
            }

            int count = 0;

            for (int i = 0; i < mCurrentSynonymResult.Length; i++)
            {
                if (mCurrentSynonymResult[i])
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Returns the synonyms not yet matched, in their original order. Before any attempt it
        /// hands back the WordUnit's own array without caching it. For example, three synonyms with
        /// the second one matched give the first and third.
        /// </summary>
        public string[] getCurrentPendingAnswers()
        {
            if (mCachedPendingAnswers != null)
            {
                return mCachedPendingAnswers;
            }

            WordUnit wu = getCurrentAnswer();

            if (mCurrentSynonymResult == null)
            {
                return wu.Words;
            }

            // pc is the number of false entries, so pendings is filled exactly. This relies on the
            // flag array having one entry per synonym, which is how answer creates it.
            int pc = wu.Words.Length - getCurrentAnswerCount();
            int cp = 0;
            string[] pendings = new string[pc];
            for (int i = 0; i < mCurrentSynonymResult.Length; i++)
            {
                if (!mCurrentSynonymResult[i])
                {
                    pendings[cp] = wu.Words[i];
                    cp++;
                }
            }

            mCachedPendingAnswers = pendings;

            return pendings;
        }

        public int getCurrentAnswerTotalCount()
        {
            WordUnit wu = getCurrentAnswer();

            return wu.Words.Length;
        }

        /// <summary>
        /// Grades one attempt. The input is wrapped in a WordUnit, and each entry of its Words must
        /// match at least one synonym, otherwise the attempt is Wrong. Matches build up in
        /// mCurrentSynonymResult across NeedMoreAnswers attempts. If all synonyms are matched the
        /// result is AllRight; otherwise the flag argument forces Wrong, AllAnswerRequried returns
        /// NeedMoreAnswers, and failing both the result is SomeRight.
        /// </summary>
        public AnswerResult answer(string answer, bool allAnswersHasToBeAnsweredOtherwiseWrong = false)
        {
            mCachedPendingAnswers = null;

            Word rw = getCurrentWord();
            WordStatus status = findStatus(getCurrentWordBookPosition());

            bool aWrongFlag = false;
            int totalCount = 1;

            if (answer == null)
            {
                aWrongFlag = true;
            }
            else
            {
                WordUnit q = new WordUnit(answer);

                totalCount = rw.Words[LanguageAnswer].Words.Length;

                if (mCurrentSynonymResult == null)
                {
                    mCurrentSynonymResult = new bool[totalCount];
                }

                // An input with no parts counts as wrong.
                if (q.Words.Length <= 0)
                    aWrongFlag = true;

                for (int i = 0; i < q.Words.Length; i++)
                {
                    string rsw = q.Words[i];

                    Boolean anySimilar = false;

                    // A single typed part can mark several synonyms at once if more than one of
                    // them normalises to the same text.
                    for (int j = 0; j < totalCount; j++)
                    {
                        if (compareStrings(rw.Words[LanguageAnswer].Words[j], rsw))
                        {
                            mCurrentSynonymResult[j] = true;
                            anySimilar = true;
                        }
                    }

                    if (!anySimilar)
                    {
                        aWrongFlag = true;
                        // One unmatched part fails the whole attempt. Matches recorded earlier are
                        // then discarded by the reset below.
                        break;
                    }
                }
            }

            AnswerResult result;

            if (aWrongFlag)
            {
                result = AnswerResult.Wrong;
            }
            else
            {
                // For example, with 3 synonyms, one matched now and one matched on an earlier
                // attempt gives 2, which is not AllRight.
                int currentAnswerCount = getCurrentAnswerCount();

                if (currentAnswerCount == totalCount)
                {
                    result = AnswerResult.AllRight;
                }
                else
                {
                    if (allAnswersHasToBeAnsweredOtherwiseWrong)
                        result = AnswerResult.Wrong;
                    else
                    {
                        if (AllAnswerRequried)
                        {
                            // Returns before the reset, the scoring and the advance, so the word
                            // stays current and its matches carry over to the next attempt.
                            return AnswerResult.NeedMoreAnswers;
                        }
                        else
                        {
                            result = AnswerResult.SomeRight;
                        }
                    }
                }
            }

            // Clears the synonym progress so the next word starts fresh.
            mCurrentSynonymResult = null;

            // SomeRight counts as a right answer.
            if (result != AnswerResult.Wrong)
            {
                RightCount++;
                status.RightAnswers++;
            }
            else
            {
                // Only AfterQuiz collects wrong words for a later requiz pass.
                if (RequizType == RequizTypeMode.AfterQuiz)
                {
                    BadAnswerList.Add(status.BookPosition);
                }

                status.WrongAnswers++;
                ErrorCount++;
            }

            // In Immediately mode a wrong answer does not advance, so the same word is asked until
            // it is answered right. Every other case moves on.
            if ((result != AnswerResult.Wrong) ||
                RequizType != RequizTypeMode.Immediately)
            {
                nextWord();
            }

            return result;
        }

        /// <summary>
        /// Moves on within the pass. At the end of the pass it hands over to nextQuiz and returns
        /// its result, which is false once all rounds are done.
        /// </summary>
        public bool nextWord()
        {
            CurrentWordQuizPosition++;

            if (CurrentWordQuizPosition >= QuizWords.Count)
            {
                return nextQuiz();
            }

            return true;
        }

        /// <summary>
        /// Chooses the next pass: a requiz of BadAnswerList if AfterQuiz left wrong words and the
        /// requiz limit allows it, otherwise the next normal round, otherwise it marks the quiz
        /// done. It returns false only when the quiz is done.
        /// </summary>
        protected bool nextQuiz()
        {
            bool useBadAnswers = false;

            if ((BadAnswerList.Count > 0) && (RequizType == RequizTypeMode.AfterQuiz))
            {
                // After a normal round the first requiz always runs, counted as requiz 0.
                if (CurrentQuizType == QuizMode.RunningQuiz)
                {
                    CurrentRequiz = 0;

                    useBadAnswers = true;
                }
                else
                {
                    // Counts further requizzes. With RequizCount 2 there are at most two requiz
                    // passes per round; with zero or less, requizzes repeat until no wrong words
                    // are left.
                    CurrentRequiz++;
                    if (CurrentRequiz >= RequizCount && RequizCount > 0)
                    {
                        CurrentRequiz = 0;
                    }
                    else
                    {
                        useBadAnswers = true;
                    }
                }
            }

            if (useBadAnswers)
            {
                CurrentQuizType = QuizMode.RunningRequiz;
                CurrentWordQuizPosition = 0;

                // The wrong-answer list itself becomes the pass list, and a fresh list collects
                // the wrong answers of this pass.
                QuizWords = BadAnswerList;
                BadAnswerList = new List<int>();
            }
            else
            {
                // Wrong words still left when the requiz limit is reached are dropped.
                BadAnswerList = new List<int>();

                if (CurrentQuiz + 1 >= QuizCount)
                {
                    // Leaves the position on the last word of the finished pass so that
                    // getCurrentWord can still resolve a word after the end.
                    CurrentWordQuizPosition = QuizWords.Count - 1;
                    AllQuizzesIsDone = true;
                    return false;
                }

                CurrentQuizType = QuizMode.RunningQuiz;
                CurrentWordQuizPosition = 0;

                CurrentQuiz++;
                QuizWords.Clear();

                // Reverses TotalQuizWords, which the constructor may have sorted by book position.
                if (Order == QuizOrder.BackwardOrder)
                {
                    for (int p = TotalQuizWords.Count - 1; p >= 0; p--)
                    {
                        QuizWords.Add(TotalQuizWords[p].BookPosition);
                    }
                }
                else
                {
                    for (int p = 0; p < TotalQuizWords.Count; p++)
                    {
                        QuizWords.Add(TotalQuizWords[p].BookPosition);
                    }
                }
            }

            // Random order reshuffles every pass, requizzes included, by swapping each slot with a
            // randomly chosen slot.
            if (Order == QuizOrder.RandomOrder)
            {
                Random ranW = new System.Random();

                for (int i = 0; i < QuizWords.Count; i++)
                {
                    int p1 = ranW.Next(QuizWords.Count);
                    int p2 = QuizWords[i];
                    QuizWords[i] = QuizWords[p1];
                    QuizWords[p1] = p2;
                }
            }

            return true;
        }

        public bool allQuizIsDone()
        {
            return AllQuizzesIsDone;
        }

        /// <summary>
        /// True only at position 0 of round 0 during a normal round.
        /// </summary>
        public bool isVeryFirstQuestion()
        {
            if (CurrentQuiz == 0 && CurrentWordQuizPosition == 0 &&
                CurrentQuizType == QuizMode.RunningQuiz)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Differs from !isVeryFirstQuestion only when CurrentQuiz or the position is negative.
        /// </summary>
        public bool quizIsStarted()
        {
            return (CurrentQuiz > 0) || (CurrentWordQuizPosition > 0) || (CurrentQuizType != QuizMode.RunningQuiz);
        }

        /// <summary>
        /// A word qualifies when it was answered right at least once, never wrong, and is not yet
        /// flagged in the query language.
        /// </summary>
        public bool shouldWordFlagBeSet(int quizposition)
        {
            WordStatus qs = TotalQuizWords[quizposition];
            if ((qs.RightAnswers > 0) && (qs.WrongAnswers == 0) &&
                !mBook.Words[qs.BookPosition].Words[LanguageQuery].Flagged)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any wrong answer on a word already flagged in the query language marks that flag for
        /// clearing.
        /// </summary>
        public bool shouldWordFlagBeCleared(int quizposition)
        {
            WordStatus qs = TotalQuizWords[quizposition];
            if ((qs.WrongAnswers > 0) && mBook.Words[qs.BookPosition].Words[LanguageQuery].Flagged)
            {
                return true;
            }

            return false;
        }

        public int getNumberOfFlagsToBeSet()
        {
            int count = 0;
            for (int i = 0; i < TotalQuizWords.Count; i++)
            {
                if (shouldWordFlagBeSet(i))
                {
                    count++;
                }
            }

            return count;
        }

        public int getNumberOfFlagsToBeCleared()
        {
            int count = 0;
            for (int i = 0; i < TotalQuizWords.Count; i++)
            {
                if (shouldWordFlagBeCleared(i))
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Words with no answers yet are counted neither here nor in
        /// getNumberOfQuestionsWithErrors.
        /// </summary>
        public int getNumberOfQuestionsWithoutErrors()
        {
            int count = 0;
            for (int i = 0; i < TotalQuizWords.Count; i++)
            {
                WordStatus qs = TotalQuizWords[i];
                if ((qs.WrongAnswers <= 0) && (qs.RightAnswers > 0))
                {
                    count++;
                }
            }

            return count;
        }

        public int getNumberOfQuestionsWithErrors()
        {
            int count = 0;
            for (int i = 0; i < TotalQuizWords.Count; i++)
            {
                WordStatus qs = TotalQuizWords[i];
                if (qs.WrongAnswers > 0)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Collects the book positions whose flags should change. The set and clear conditions
        /// exclude each other, since one needs no wrong answers and an unflagged word and the other
        /// needs a wrong answer and a flagged word.
        /// </summary>
        public int[] getFlagToggleList(bool setPerfectAnswers, bool clearWrongAnswers)
        {
            List<int> list = new List<int>();

            for (int i = 0; i < TotalQuizWords.Count; i++)
            {
                if (setPerfectAnswers && shouldWordFlagBeSet(i))
                {
                    list.Add(TotalQuizWords[i].BookPosition);
                }
                else if (clearWrongAnswers && shouldWordFlagBeCleared(i))
                {
                    list.Add(TotalQuizWords[i].BookPosition);
                }
            }

            int[] r = new int[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                r[i] = list[i];
            }

            return r;
        }

        /// <summary>
        /// A toggle is enough for both cases, because each listed word was chosen only while its
        /// flag was in the opposite state.
        /// </summary>
        public void updateBookFlagList(bool setPerfectAnswers, bool clearWrongAnswers)
        {
            mBook.multiToggleFlag(getFlagToggleList(setPerfectAnswers, clearWrongAnswers), LanguageQuery);
        }

        /// <summary>
        /// Takes an index into TotalQuizWords, not a book position.
        /// </summary>
        public Word getBookWord(int quizPosition)
        {
            int bookPosition = TotalQuizWords[quizPosition].BookPosition;
            return mBook.Words[bookPosition];
        }
    }
}
