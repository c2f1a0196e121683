using com.minera.Mvvm.Common;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities
{
    /// <summary>
    /// One line of a quiz answer, held as one GameLetter per character, with helpers that reveal
    /// the letters or fade them out together.
    /// </summary>
    public class GameLine : BaseViewModel
    {
        private ObservableCollection<GameLetter> _Letters = new ObservableCollection<GameLetter>();

        public GameLine(string line, bool showNoneCharacters, ICheckFadeOutInterface view)
        {
            foreach (char c in line.ToCharArray())
            {
                // With showNoneCharacters set, non-letters such as spaces or punctuation start as
                // AnsweredLight, so only letters stay NotAnswered and need to be answered.
                Letters.Add(new GameLetter(c, showNoneCharacters && !char.IsLetter(c) ? LetterState.AnsweredLight : LetterState.NotAnswered, view));
            }
        }

        public ObservableCollection<GameLetter> Letters
        {
            get
            {
                return _Letters;
            }

            set
            {
                SetPropertyValue(ref _Letters, value);
            }
        }

        public bool IsAllVisible
        {
            get
            {
                // True for an empty line as well, because no letter is left that is not visible.
                return Letters.Where(o => !o.IsVisible).Count() == 0;
            }
        }

        public void ShowAllLetters()
        {
            // Only NotAnswered letters change, so AnsweredLight characters keep their state and are not
            // turned into Answered ones.
            foreach (GameLetter letter in Letters.Where(o => o.State == LetterState.NotAnswered))
            {
                letter.State = LetterState.Answered;
            }
        }

        public bool IsAllFadedOut
        {
            get
            {
                // Like IsAllVisible, an empty line counts as all faded out.
                return Letters.Where(o => !o.IsFadedOut).Count() == 0;
            }
        }

        public void StartFadeOut()
        {
            foreach (GameLetter letter in Letters)
            {
                letter.ShouldFadeOut = true;
            }
        }
    }
}
