/*
 * Holds the view-model state of one quiz button: its text lines, expected and current fade states,
 * fade ratio, background mode and tag, all stored through SetPropertyValue. Clicks go through a
 * RelayCommand, created on first use, that runs the OnCommandAction delegate set by subclasses.
 * The command is enabled only when a delegate is set and the current state is neither FadedOut nor
 * FadingOut. Changing either of these re-raises CanExecuteChanged. FadeNewText requests a fade
 * out, swaps the lines and background, then requests a fade in.
 */
using com.minera.Mvvm.Common;
using System;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities
{
    public class GameButton : BaseViewModel
    {
        private string[] _Lines;

        private ExpectedGameButtonState _ExpectedState;

        /// <summary>
        /// Because it starts FadedOut, CanExecute returns false until the current state is set to
        /// something else.
        /// </summary>
        private CurrentGameButtonState _CurrentState = CurrentGameButtonState.FadedOut;

        private double _FadeRatio;

        private GameButtonBackgroundMode _BackgroundMode;

        private string _Tag;

        private Action _OnCommandAction;

        private RelayCommand _CommandExecute;

        public GameButton()
        {
            this.Text = "";
        }

        public GameButton(string text)
        {
            this.Text = text;
        }

        public string Text
        {
            get
            {
                // Text reads only the first line, so for Lines of "a" and "b" it returns "a", and
                // an empty array gives null.
                if (this.Lines != null && this.Lines.Length > 0)
                    return Lines[0];

                return null;
            }
            set
            {
                // Setting Text replaces every line with a single-element array, and null clears
                // the lines entirely.
                if (value == null)
                    this.Lines = null;
                else
                    this.Lines = new string[] { value };
            }
        }

        public string[] Lines
        {
            get
            {
                return _Lines;
            }
            set
            {
                if (this.SetPropertyValue(ref _Lines, value))
                {
                    // Text is derived from Lines, so its change is announced only when
                    // SetPropertyValue reports that Lines actually changed.
                    this.NotifyPropertyChanged(() => Text);
                }
            }
        }

        public ExpectedGameButtonState ExpectedState
        {
            get
            {
                return _ExpectedState;
            }
            set
            {
                this.SetPropertyValue(ref _ExpectedState, value);
            }
        }

        public CurrentGameButtonState CurrentState
        {
            get
            {
                return _CurrentState;
            }
            set
            {
                if (this.SetPropertyValue(ref _CurrentState, value))
                {
                    // The fade state feeds CanExecute, so the command must be told to re-query
                    // whether it is enabled.
                    this.UpdateClickability();
                }
            }
        }

        public double FadeRatio
        {
            get
            {
                return _FadeRatio;
            }
            set
            {
                this.SetPropertyValue(ref _FadeRatio, value);
            }
        }

        public GameButtonBackgroundMode BackgroundMode
        {
            get
            {
                return _BackgroundMode;
            }
            set
            {
                this.SetPropertyValue(ref _BackgroundMode, value);
            }
        }

        public string Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                this.SetPropertyValue(ref _Tag, value);
            }
        }

        public Action OnCommandAction
        {
            get
            {
                return _OnCommandAction;
            }
            set
            {
                if (this.SetPropertyValue(ref _OnCommandAction, value))
                {
                    this.UpdateClickability();
                }
            }
        }

        protected void UpdateClickability()
        {
            this.CommandExecute.RaiseCanExecuteChanged();
        }

        public RelayCommand CommandExecute
        {
            get
            {
                // The command is built on first access and reused afterwards, so the
                // UpdateClickability calls made from setters also create it.
                return _CommandExecute ?? (_CommandExecute = new RelayCommand(ExecuteCommandExecute, CanExecute));
            }
        }

        public bool CanExecute()
        {
            if (this.OnCommandAction == null)
                return false;

            if (this.CurrentState == CurrentGameButtonState.FadedOut || this.CurrentState == CurrentGameButtonState.FadingOut)
                return false;

            return true;
        }

        private void ExecuteCommandExecute()
        {
            // This re-check covers an execute call that arrives without CanExecute having been
            // consulted.
            if (this.OnCommandAction != null)
            {
                this.OnCommandAction();
            }
        }

        public override string ToString()
        {
            return "Expected state: " + this.ExpectedState;
        }

        public void FadeNewText(string nextText)
        {
            this.FadeNewText(new string[] { nextText });
        }

        public void FadeNewText(string[] nextLines)
        {
            // The expected state goes to FadedOut before and FadedIn after the content swap, so
            // the new lines and Unanswered background fall between the two requests.
            this.ExpectedState = ExpectedGameButtonState.FadedOut;
            this.Lines = nextLines;
            this.BackgroundMode = GameButtonBackgroundMode.Unanswered;
            this.ExpectedState = ExpectedGameButtonState.FadedIn;
        }
    }
}
