/*
 * Runs one multiple-choice round per word: the right answer lines plus up to three other quizzable
 * words of the book are shuffled onto four AnswerAlternative buttons. The other words are drawn
 * from two lists of book positions, split by the Flagged mark of the query language and built once
 * on first read. Building the buttons through GuessCommand also builds the first round. A chosen
 * alternative is passed to AnswerAsync and the right button is highlighted; CheckFadeOut then
 * starts the next round at once or closes with the result, and IsFadingOut blocks further choices
 * meanwhile.
 */
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using com.minera.Mvvm.Utilities.Collection;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities;
using com.minera.Mvvm.Common;

using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.BaseQuizViewModel;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.MultipleChoice
{
    [DataContract]
    public class MultipleChoiceViewModel : BaseQuizViewModel.BaseQuizViewModel, ICheckFadeOutInterface
    {
        /// <summary>
        /// Number of answer buttons: one right answer plus up to three distractors.
        /// </summary>
        public const int AlternativesCount = 4;

        bool IsFadingOut = false;

        /// <summary>
        /// Book positions of quizzable words whose query-language entry is not flagged; filled
        /// lazily by UpdateBookPositions together with _FlaggedBookPos.
        /// </summary>
        List<int> _UnflaggedBookPos; 

        List<int> _FlaggedBookPos;

        AnswerAlternative[] _GuessCommand;

        public MultipleChoiceViewModel() : base()
        {
        }

        public MultipleChoiceViewModel(Models.VokabelCore.Quiz quiz, String bookDocId)
            : base(quiz, bookDocId)
        {
        }

        public List<int> UnflaggedBookPos
        {
            get
            {
                if (_UnflaggedBookPos == null)
                {
                    UpdateBookPositions();
                }

                return _UnflaggedBookPos;
            }
        }

        public List<int> FlaggedBookPos
        {
            get
            {
                if (_FlaggedBookPos == null)
                {
                    UpdateBookPositions();
                }

                return _FlaggedBookPos;
            }
        }

        /// <summary>
        /// Splits every quizzable word of the book into the two position lists by the Flagged mark
        /// of its LanguageQuery entry; words that are not quizzable go into neither list.
        /// </summary>
        private void UpdateBookPositions()
        {           
            _FlaggedBookPos = new List<int>();
            _UnflaggedBookPos = new List<int>();

            Book book = VokabelDocument.Document;

            for (int i = 0; i < book.Words.Count; i++)
            {
                if (!book.Words[i].isQuizzable())
                {
                    continue;
                }

                if (book.Words[i].Words[QuizManager.LanguageQuery].Flagged)
                {
                    _FlaggedBookPos.Add(i);
                }
                else
                {
                    _UnflaggedBookPos.Add(i);
                }
            }
        }
        
        
        /// <summary>
        /// In design mode this only fills sample texts. Otherwise it hides every button and builds
        /// the list of alternatives with the current answer as its first entry.
        /// </summary>
        private void CreateGame()
        {
            if (IsInDesignMode)
            {
                GuessCommand[0].Lines = new string[] { "Alfa" };
                GuessCommand[1].Lines = new string[] { "Alfabetet" };
                GuessCommand[2].Lines = new string[] { "Alfabetat", "Betalare" };
                return;
            }

            string[] currentAnswer = CurrentAnswers;
            
            foreach(AnswerAlternative command in GuessCommand)
            {
                command.ExpectedState = ExpectedGameButtonState.FadedOut;
            }

            List<string[]> alternatives = new List<string[]>();            
            alternatives.Add(currentAnswer);
            
            // Copies let the draws below remove positions without changing the cached lists, and
            // removing the current word's position keeps it from showing up as its own distractor.
            List<int> bookPositionFlaggedClone = new List<int>(FlaggedBookPos);
            List<int> bookPositionUnflaggedClone = new List<int>(UnflaggedBookPos);

            bookPositionFlaggedClone.Remove(QuizManager.getCurrentWordBookPosition());
            bookPositionUnflaggedClone.Remove(QuizManager.getCurrentWordBookPosition());

            Random rnd = new Random();
            Book book = VokabelDocument.Document;

            // Stops early when the book has too few other quizzable words, so alternatives may
            // hold fewer than four entries.
            for (int i = 1; i < AlternativesCount && (bookPositionFlaggedClone.Count + bookPositionUnflaggedClone.Count) > 0; i++)
            {
                // Draws from unflagged words by default. Flagged words are used when no unflagged
                // ones remain, or with a 30% chance when any flagged ones exist. Each drawn
                // position is removed, so no word is offered twice.
                List<int> listToUse = bookPositionUnflaggedClone;

                if (bookPositionUnflaggedClone.Count <= 0 || (bookPositionFlaggedClone.Count != 0 && rnd.NextDouble() < 0.3))
                {
                    listToUse = bookPositionFlaggedClone;
                }

                int index = rnd.Next(listToUse.Count);

                alternatives.Add(book.Words[listToUse[index]].Words[QuizManager.LanguageAnswer].Words);
                listToUse.RemoveAt(index);
            }

            alternatives.Shuffle();

            for (int i = 0; i < alternatives.Count; i++)
            {
                // Reference comparison, so only the array added first is tagged Right, even if a
                // distractor has the same text.
                if (alternatives[i] == currentAnswer)
                {
                    GuessCommand[i].Tag = "Right";
                }
                else
                {
                    GuessCommand[i].Tag = null;
                }

                GuessCommand[i].FadeNewText(alternatives[i]);
            }

            // Buttons beyond the available alternatives stay hidden; a book with only two other
            // quizzable words fills buttons 0 to 2 and leaves button 3 faded out.
            for (int i = alternatives.Count; i < AlternativesCount; i++)
            {
                GuessCommand[i].ExpectedState = ExpectedGameButtonState.FadedOut;
            }

            CurrentVisibleQuestions = CurrentQuestions;
        }

        /// <summary>
        /// Handles a chosen alternative. It blocks further choices and marks the chosen button
        /// wrong, then marks the Right-tagged button right, so a correct choice ends up shown as
        /// right. The answer passed on is the text that WordUnit builds from the button's lines.
        /// </summary>
        async public void TestAnswer(AnswerAlternative alternative)
        {
            if(IsFadingOut)
            {
                return;
            }

            // Further answers are blocked until CheckFadeOut starts the next round.
            IsFadingOut = true;

            AutoClose = false;

            String answer = new WordUnit(alternative.Lines, false).ToString();

            alternative.BackgroundMode = GameButtonBackgroundMode.Wrong;

            // Find the right button.
            for (int i = 0; i < GuessCommand.Length; i++)
            {
                if (GuessCommand[i] != null && GuessCommand[i].Tag == "Right")
                {
                    GuessCommand[i].BackgroundMode = GameButtonBackgroundMode.Right;
                }
            }

            // Buttons are hidden and the next round is started only after AnswerAsync completes.
            await AnswerAsync(answer, true);

            foreach (AnswerAlternative command in GuessCommand)
            {
                command.ExpectedState = ExpectedGameButtonState.FadedOut;
            }

            StartFadeOut();
        }

        /// <summary>
        /// Only digit keys are handled, read as 1-based button numbers; any other key is ignored.
        /// </summary>
        public void HandleKeyPress(String s)
        {
            int keyNumber = 0;

            if (Int32.TryParse(s, out keyNumber))
            {
                HandleKeyPress(keyNumber - 1);
            }
        }

        /// <summary>
        /// Presses the button at a 0-based index; returns false when the index is out of range or
        /// the button cannot execute.
        /// </summary>
        public Boolean HandleKeyPress(int index)
        {
            if (index >= 0 && index < AlternativesCount && GuessCommand[index].CanExecute())
            {
                GuessCommand[index].OnCommandAction();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates the buttons on first read and then builds the first round. _GuessCommand is
        /// assigned before CreateGame runs, because CreateGame reads GuessCommand and would
        /// otherwise re-enter this branch.
        /// </summary>
        public AnswerAlternative[] GuessCommand
        {
            get
            {
                if (_GuessCommand == null)
                {
                    AnswerAlternative[] buttons = new AnswerAlternative[AlternativesCount];

                    for (int i = 0; i < AlternativesCount; i++)
                    {
                        buttons[i] = new AnswerAlternative(this);
                    }

                    if (IsInDesignMode)
                    {
                        buttons[0].Lines = new string[] { "alfa", "beta" };
                        buttons[1].Lines = new string[] { "alfa", "beta" };
                    }

                    _GuessCommand = buttons;

                    CreateGame();
                }

                return _GuessCommand;
            }

            set { SetPropertyValue(ref _GuessCommand, value); }
        }
        

        string[] _CurrentVisibleQuestions;

        /// <summary>
        /// Starts as CurrentQuestions and is replaced by CreateGame each round.
        /// </summary>
        public string[] CurrentVisibleQuestions
        {
            get
            {
                if (_CurrentVisibleQuestions == null)
                {
                    _CurrentVisibleQuestions = CurrentQuestions;
                }

                return _CurrentVisibleQuestions;
            }

            set { SetPropertyValue(ref _CurrentVisibleQuestions, value); }
        }

        /// <summary>
        /// There is no line fade to wait for here, so the round ends at once through CheckFadeOut.
        /// </summary>
        void StartFadeOut()
        {
            CheckFadeOut();
        }



        /// <summary>
        /// Clears IsFadingOut, then builds the next round, or closes and shows the result once
        /// IsDone is true.
        /// </summary>
        public void CheckFadeOut()
        {
            IsFadingOut = false;

            if (!IsDone)
            {
                // Start new game
                CreateGame();
            }
            else
            {
                CloseAndShowResult();
            }
        }




        
    }
}
