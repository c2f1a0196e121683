/*
 * Runs one anagram round per answer line. The expected word is scrambled by AnagramCreator into an
 * index order, and LetterCount tiles show the first letters of that order. The player must tap the
 * word's letters from left to right: each correct tap marks a letter in the GameLine and reloads
 * the tapped tile with the next scrambled letter, while a wrong tap reveals the word and ends the
 * round. mPosition and IsFadingOut are shared by the input and fade methods. IsFadingOut blocks
 * taps from the end of a round until CheckFadeOut finds the line faded out and builds the next
 * round or closes with the result, and the first round is built lazily when Line is first read.
 */
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using System;
using System.Runtime.Serialization;

using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.BaseQuizViewModel;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities;
using com.minera.Mvvm.Common;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Anagram
{
    [DataContract]
    public class AnagramViewModel : BaseQuizViewModel.BaseQuizViewModel, ICheckFadeOutInterface
    {
        /// <summary>
        /// Number of letter tiles on screen at once, and also the size of the window into the
        /// scrambled order that is used when a tile is refilled.
        /// </summary>
        public const int LetterCount = 5;

        #region Properties

        String EpectedAnswer;

        String Answer;

        /// <summary>
        /// Indexes into Answer in scrambled order; the first LetterCount entries fill the tiles,
        /// and each later entry is handed out when a correct tap frees a tile.
        /// </summary>
        int[] Anagram;

        /// <summary>
        /// Index of the next letter of Answer the player must tap; reaching Anagram.Length ends the
        /// round.
        /// </summary>
        int mPosition;

        /// <summary>
        /// True from the end of a round until CheckFadeOut finds the line faded out; put ignores
        /// taps while it is set.
        /// </summary>
        bool IsFadingOut;

        AnagramGuessCharacter[] _GuessCommand;

        GameLine _Line;

        public enum PutCharResult
        {
            Ok,
            Failed,
            Done
        }

        #endregion

        #region Constructors

        public AnagramViewModel()
            : base()
        {
        }

        public AnagramViewModel(Models.VokabelCore.Quiz quiz, String bookDocId) : base(quiz, bookDocId)
        {
         }
     

        #endregion

        #region Methods

        /// <summary>
        /// Builds a round from the answer line at CurrentWordAnswerCount. It strips comments and
        /// falls back to a single space so the word is never empty, resets mPosition, scrambles the
        /// word, fills the tiles and fades in a new GameLine.
        /// </summary>
        private void CreateGame()
        {
            String[] lines = CurrentAnswers;           

            EpectedAnswer = "";

            if(lines.Length > 0)
            {
                EpectedAnswer = WordUnit.removeComments(lines[CurrentWordAnswerCount]);
            }
            
            if(EpectedAnswer.Length <= 0)
            {
                EpectedAnswer = " ";
            }

            Answer = EpectedAnswer;
            
            mPosition = 0;

            Anagram = AnagramCreator.createSmartAnagram(Answer.Length, LetterCount);                       

            // All tiles are hidden first so that any tile not refilled below stays hidden; if
            // Anagram has three entries, tiles 0 to 2 get letters and tiles 3 and 4 stay faded
            // out.
            foreach (AnagramGuessCharacter command in GuessCommand)
            {
                command.ExpectedState = ExpectedGameButtonState.FadedOut;
            }

            for (int i = 0; i < LetterCount && i < this.Anagram.Length; i++)
            {             
                GuessCommand[i].FadeNewText(Answer[Anagram[i]] + "");
            }

            // Line must be assigned before IsAllLettersVisible is read below, because that
            // property reads Line, and reading a null Line would start CreateGame again.
            Line = new GameLine(EpectedAnswer, false, this);
            GameFadeHelper.FadeIn(Line);

            CurrentVisibleQuestions = CurrentQuestions;

            if(IsAllLettersVisible)
            {
                // Strange case. Maybe you just got the answer right.
                AnswerRight();
                StartFadeOut();
            }
        }

        /// <summary>
        /// Handles a tap on a tile by comparing the tile's first character with the letter of
        /// Answer at mPosition. Because it is async void, callers do not wait for the wrong-answer
        /// path to finish.
        /// </summary>
        public async void put(AnagramGuessCharacter guessCharacter)
        {
            if (IsFadingOut || mPosition >= Anagram.Length)
            {
                return;
            }

            AutoClose = false;

            char guessedLetter = guessCharacter.Text[0];

            char expectedLetter = Answer[mPosition];

            if (guessedLetter == expectedLetter)
            {
                Line.Letters[mPosition].State = LetterState.Answered;
                mPosition++;

                // The last letter was tapped, so the word counts as right and the round fades out.
                if (mPosition >= Anagram.Length)
                {
                    AnswerSingleAnswerRight(true);
                    StartFadeOut();
                    guessCharacter.ExpectedState = ExpectedGameButtonState.FadedOut;                  
                    return;
                }

                
                // Refills the freed tile with the scrambled entry not yet shown. With a six-letter
                // word and LetterCount 5, after the first correct tap mPosition is 1 and 1 + 4 = 5
                // < 6, so the tile gets Answer[Anagram[5]]. After the second tap, 2 + 4 = 6 is out
                // of range and the tile is hidden.
                if (mPosition + LetterCount - 1 < Anagram.Length)
                {
                    guessCharacter.FadeNewText(Answer[Anagram[mPosition + LetterCount - 1]]+"");                   
                }
                else
                {
                    guessCharacter.ExpectedState = ExpectedGameButtonState.FadedOut;
                }

                return;
            }
            else
            {
                guessCharacter.BackgroundMode = GameButtonBackgroundMode.Wrong;

                Line.Letters[mPosition].State = LetterState.AnsweredWrong;

                ShowAllLetters();
                // A single wrong letter ends the round; the full word is shown before the tiles
                // fade. Input is blocked from here, while the wrong answer is still shown.
                IsFadingOut = true;
                await AnswerWrong(true);

                foreach (AnagramGuessCharacter command in GuessCommand)
                {
                    command.ExpectedState = ExpectedGameButtonState.FadedOut;
                }

                StartFadeOut();

            }
        }

        /// <summary>
        /// Maps a typed key to a tile. A digit is first read as a 1-based tile number; if that tile
        /// is out of range or cannot execute, the key is then matched against tile text, so a typed
        /// "1" can still pick a tile showing 1. Otherwise the first executable tile whose text
        /// equals the key is pressed.
        /// </summary>
        public void HandleKeyPress(String s)
        {
            int keyNumber = 0;

            if(Int32.TryParse(s, out keyNumber))
            {
                if (HandleKeyPress(keyNumber - 1))
                {
                    return;
                }
            }

            for(int i = 0; i < LetterCount; i++)
            {
                if (GuessCommand[i].CanExecute() && GuessCommand[i].Text == s)
                {
                    GuessCommand[i].OnCommandAction();
                    return;
                }
            }
        }

        /// <summary>
        /// Presses the tile at a 0-based index; returns false for an index outside 0 to LetterCount
        /// - 1 or for a tile that cannot execute.
        /// </summary>
        public Boolean HandleKeyPress(int index)
        {
            if (index >= 0 && index < LetterCount && GuessCommand[index].CanExecute())
            {
                GuessCommand[index].OnCommandAction();

                return true;
            }

            return false;
        }


        #endregion

        #region Commands

        /// <summary>
        /// Creates the LetterCount tiles on first read; in design mode they show A, B, C and so on.
        /// </summary>
        public AnagramGuessCharacter[] GuessCommand
        {
            get
            {
                if (_GuessCommand == null)
                {                                           
                    AnagramGuessCharacter[] buttons = new AnagramGuessCharacter[LetterCount];

                    for (int i = 0; i < LetterCount; i++)
                    {
                        buttons[i] = new AnagramGuessCharacter(this);

                        if (SerializableBaseViewModel.IsInDesignMode)
                        {
                            buttons[i].Text = "" + (char)('A' + i);
                        }
                    }

                    _GuessCommand = buttons;
                }

                return _GuessCommand;
            }

            set
            {
                SetPropertyValue(ref _GuessCommand, value);
            }
        }

        /// <summary>
        /// Reading Line before any round exists builds the first round through CreateGame; in
        /// design mode a sample line is used instead.
        /// </summary>
        public GameLine Line
        {
            get
            {
                if (SerializableBaseViewModel.IsInDesignMode && _Line == null)
                {
                    _Line = new GameLine("Hello world", false, this);
                }

                if (_Line == null)
                {
                    CreateGame();
                }

                return _Line;
            }

            set { SetPropertyValue(ref _Line, value); }
        }

        string[] _CurrentVisibleQuestions;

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
        /// True when the GameLine reports every letter as visible.
        /// </summary>
        public bool IsAllLettersVisible
        {
            get
            {

                if (!Line.IsAllVisible)
                {
                    return false;
                }

                return true;
            }
        }
        #endregion


        /// <summary>
        /// Blocks input and starts fading out the line's letters; CheckFadeOut finishes the round
        /// once they are all gone.
        /// </summary>
        void StartFadeOut()
        {
            IsFadingOut = true;
            Line.StartFadeOut();
        }

        void ShowAllLetters()
        {            
             Line.ShowAllLetters();
        }

        /// <summary>
        /// Does nothing until every letter of the line has faded out. It then clears IsFadingOut
        /// and builds the next round, or, when IsDone is true, closes and shows the result.
        /// </summary>
        public void CheckFadeOut()
        {
            if (!Line.IsAllFadedOut)
            {
                return;
            }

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
