/*
 * Runs a hangman round for each quiz question: every current answer becomes a GameLine of letters,
 * and the player reveals letters by typing guesses. A guess that reveals every letter is scored
 * right. A guess with any unmatched character shows the whole answer and is scored wrong. Either
 * outcome starts a fade-out on all lines. While that runs, IsFadingOut blocks new guesses. The
 * lines call back through CheckFadeOut, which builds the next round or closes with the result once
 * the quiz is done.
 */
using System;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.BaseQuizViewModel;
using com.minera.Mvvm.Common;
using System.Collections.ObjectModel;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities;
using System.Runtime.Serialization;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.HangMan
{
    [DataContract]
    public class HangManViewModel : BaseQuizViewModel.BaseQuizViewModel, ICheckFadeOutInterface
    {
        public HangManViewModel()
        { }

        public HangManViewModel(Models.VokabelCore.Quiz quiz, string bookDocId) : base(quiz, bookDocId)
        {  }

        public ObservableCollection<GameLine> Lines
        {
            get
            {
                // Design mode gets eleven sample lines instead of real answers.
                if (SerializableBaseViewModel.IsInDesignMode && _Lines == null)
                {
                    _Lines = new ObservableCollection<GameLine>();
                    for (int i = 0; i < 10; i++)
                    {
                        _Lines.Add(new GameLine("Hello world", true, this));
                    }
                    _Lines.Add(new GameLine("Hangman is fun!", true, this));
                }

                if (_Lines == null)
                {
                    CreateLines();
                }

                return _Lines;
            }

            set
            {
                SetPropertyValue(ref _Lines, value);
            }
        }

        private ObservableCollection<GameLine> _Lines;

        private void CreateLines()
        {
            if (_Lines == null)
            {
                _Lines = new ObservableCollection<GameLine>();
            }

            _Lines.Clear();

            // Comments are stripped from each answer before it becomes a line, so they never have
            // to be guessed.
            foreach (String current in CurrentAnswers)
            {
                _Lines.Add(new GameLine(WordUnit.removeComments(current), true, this));
            }

            GameFadeHelper.FadeIn(_Lines);

            // Snapshots the questions that match these lines; only this method replaces it
            // afterwards.
            CurrentVisibleQuestions = CurrentQuestions;

            // An answer that starts fully visible is scored at once. With no answers, Lines is
            // empty and this check is vacuously true.
            if(IsAllLettersVisible)
            {
                AnswerRight();
                StartFadeOut();
            }
        }

        public String[] CurrentVisibleQuestions
        {
            get
            {
                if(_CurrentVisibleQuestions == null)
                {
                    _CurrentVisibleQuestions = CurrentQuestions;
                }

                return _CurrentVisibleQuestions;
            }

            set
            {
                SetPropertyValue(ref _CurrentVisibleQuestions, value);
            }

        }

        String[] _CurrentVisibleQuestions;

        RelayCommand _CommandGuess;

        public RelayCommand CommandGuess
        {
            get
            {

                return _CommandGuess
                    ?? (_CommandGuess = new RelayCommand(
                        () =>
                        {
                            // The input box is cleared after each guess, whatever its outcome.
                            Guess(GuessText);
                            GuessText = "";
                        }));
            }
        }

        /// <summary>
        /// Set while lines fade out and while a wrong answer is being shown; cleared only in
        /// CheckFadeOut.
        /// </summary>
        private bool IsFadingOut = false;

        private void StartFadeOut()
        {
            IsFadingOut = true;

            foreach (GameLine line in Lines)
            {
                line.StartFadeOut();
            }
        }

        private void ShowAllLetters()
        {
            foreach (GameLine line in Lines)
            {
                line.ShowAllLetters();
            }
        }

        /// <summary>
        /// Does nothing until every line reports IsAllFadedOut, so the last line to finish triggers
        /// the next step; an empty Lines passes at once.
        /// </summary>
        public void CheckFadeOut()
        {
            foreach (GameLine line in Lines)
            {
                if (!line.IsAllFadedOut)
                {
                    return;
                }
            }

            IsFadingOut = false;

            if (!IsDone)
            {
                CreateLines();
            }
            else
            {
                CloseAndShowResult();
            }
        }

        private async void Guess(string guess)
        {
            if(IsFadingOut)
            {
                return;
            }

            if(guess == null)
            {
                return;
            }

            bool IsWrongLetter = false;

            // Set to false before any letter is checked.
            AutoClose = false;

            // Whitespace is skipped. For answer "cat", guess "cx" reveals c but x misses, so the
            // guess counts as wrong.
            foreach (char ch in guess)
            {
                if (!Char.IsWhiteSpace(ch))
                {
                    if (!Guess(ch))
                    {
                        IsWrongLetter = true;
                    }
                }
            }

            // This is checked before the miss flag, so "catx" on "cat" reveals every letter and is
            // scored right despite the x.
            if (IsAllLettersVisible)
            {
                AnswerRight();
                StartFadeOut();
            }
            else if (IsWrongLetter)
            {
                // On a wrong guess the whole answer is shown before it fades out. Guesses are
                // blocked from here, while the wrong answer is still shown.
                ShowAllLetters();
                IsFadingOut = true;
                await AnswerWrong(true);
                StartFadeOut();
            }
        }

        /// <summary>
        /// Marks every matching letter in all lines. It returns true when any letter matches, even
        /// one already answered, so repeating a correct letter is not a miss.
        /// </summary>
        private bool Guess(char ch)
        {
            bool result = false;

            foreach (GameLine line in Lines)
            {
                foreach (GameLetter letter in line.Letters)
                {
                    if (ch == letter.Letter)
                    {
                        letter.State = LetterState.Answered;
                        result = true;
                    }
                    else if (!_CorrectionSettings.CheckCase && Char.ToLower(ch) == Char.ToLower(letter.Letter))
                    {
                        letter.State = LetterState.Answered;
                        result = true;
                    }
                }
            }

            return result;
        }

        public String GuessText
        {
            get
            {
                return _GuessText;
            }
            set
            {
                SetPropertyValue(ref _GuessText, value);
            }
        }

        private String _GuessText;

        /// <summary>
        /// Reading Lines can build the lines if they do not exist yet; an empty collection counts
        /// as all visible.
        /// </summary>
        public Boolean IsAllLettersVisible
        {
            get
            {
                foreach (GameLine line in Lines)
                {
                    if (!line.IsAllVisible)
                    {
                        return false;
                    }
                }

                return true;
            }
        }
    }
}
