/*
 * Models one letter tile of a quiz letter game: its character, its answer state, a visibility flag
 * derived from that state, and fade fields that a view drives. Setting IsFadedOut to true calls
 * back into the ICheckFadeOutInterface given at construction, so the owner is asked to check
 * fading after a tile fades out.
 */
using com.minera.Mvvm.Common;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities
{
    public class GameLetter : BaseViewModel
    {
        /// <summary>
        /// Must be non-null by the time IsFadedOut is set to true.
        /// </summary>
        private ICheckFadeOutInterface View;

        public GameLetter(char letter, LetterState state, ICheckFadeOutInterface view)
        {
            Letter = letter;
            State = state;
            View = view;
        }

        private LetterState _State;

        public LetterState State
        {
            get
            {
                return _State;
            }
            set 
            {
                SetPropertyValue(ref _State, value);
            }
        }

        private char _Letter;

        public char Letter
        {
            get
            {
                return _Letter;
            }
            set
            {
                SetPropertyValue(ref _Letter, value);
            }
        }

        /// <summary>
        /// Recomputed on each read: a NotAnswered letter is hidden, and any other state shows it.
        /// No change notice for this property is raised when State changes.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return (State != LetterState.NotAnswered);
            }
        }

        private bool _IsFadedOut;

        public bool IsFadedOut
        {
            get
            {
                return _IsFadedOut;
            }
            set
            {
                SetPropertyValue(ref _IsFadedOut, value);

                // Runs on every set to true, even when the value was already true, since the
                // result of SetPropertyValue is not checked.
                if (_IsFadedOut)
                    View.CheckFadeOut();
            }
        }

        private bool _ShouldFadeOut;

        public bool ShouldFadeOut
        {
            get
            {
                return _ShouldFadeOut;
            }
            set
            {
                SetPropertyValue(ref _ShouldFadeOut, value);
            }
        }

        private double _FadeRatio;

        public double FadeRatio
        {
            get
            {
                return _FadeRatio;
            }
            set
            {
                SetPropertyValue(ref _FadeRatio, value);
            }
        }
    }
}
