/*
 * A WPF user control shows one quiz answer, either as a single text block or as a list of lines,
 * tints its background by answer result and fades itself in and out. The bound ExpectedState says
 * where the button should end up, and UpdateStateMachine compares it with the private
 * _CurrentState to start a fade storyboard. Each storyboard's Completed handler records the state
 * it reached and calls UpdateStateMachine again, so a request made during an animation is carried
 * out once that animation ends. CurrentState mirrors _CurrentState for outside readers. Command is
 * passed on to the inner button.
 */
using System.Windows.Controls;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities;
using System.Windows.Input;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Utilities
{
    public partial class GameButtonControl : UserControl
    {
        /// <summary>
        /// Stored as a dependency property so it can be bound; only the change callback applies it
        /// to TextBlockLetter.
        /// </summary>
        public System.Windows.Thickness TextBlockMargin
        {
            get { return (System.Windows.Thickness)GetValue(TextBlockMarginProperty); }
            set { SetValue(TextBlockMarginProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty TextBlockMarginProperty = System.Windows.DependencyProperty.Register("TextBlockMargin", typeof(System.Windows.Thickness), typeof(GameButtonControl),
                    new System.Windows.PropertyMetadata(default(System.Windows.Thickness), OnTextBlockMarginChanged));
        
        /// <summary>
        /// Runs only when the value changes, so the default Thickness is never copied and
        /// TextBlockLetter keeps its XAML margin until a different value is set.
        /// </summary>
        private static void OnTextBlockMarginChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            GameButtonControl TheGameButtonControl = (GameButtonControl)d;
            TheGameButtonControl.TextBlockLetter.Margin = (System.Windows.Thickness)e.NewValue;            
        }

        /// <summary>
        /// A plain property that reads and writes TextBlockLetter directly, so it cannot be a
        /// binding target.
        /// </summary>
        public double FontSize
        {
            get { return TextBlockLetter.FontSize; }
            set 
            {
                TextBlockLetter.FontSize = value;
            }
        }

        public System.Windows.Media.Brush TextColor
        {
            get { return TextBlockLetter.Foreground; }
            set { TextBlockLetter.Foreground = value; }
        }

        /// <summary>
        /// Sets the Border's Background directly; the background storyboards also animate colour,
        /// so a value set here may be replaced by the next mode change.
        /// </summary>
        public System.Windows.Media.Brush BackgroundColor
        {
            get { return BorderBackground.Background; }
            set { BorderBackground.Background = value; }
        }

        /// <summary>
        /// The text is read only when a fade-in starts, so a change made while the button is
        /// visible shows up on the next fade-in.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty TextProperty = System.Windows.DependencyProperty.Register("Text", typeof(string), typeof(GameButtonControl),
            new System.Windows.PropertyMetadata(null, OnTextChanged));

        private static void OnTextChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Handed to LinesControl only when a fade-in starts and ShowLines is true.
        /// </summary>
        public string[] Lines
        {
            get { return (string[])GetValue(LinesProperty); }
            set { SetValue(LinesProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty LinesProperty = System.Windows.DependencyProperty.Register("Lines", typeof(string[]), typeof(GameButtonControl),
            new System.Windows.PropertyMetadata(null, OnLinesChanged));
        
        private static void OnLinesChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }

        public bool ShowLines
        {
            get { return (bool)GetValue(ShowLinesProperty); }
            set { SetValue(ShowLinesProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty ShowLinesProperty = System.Windows.DependencyProperty.Register("ShowLines", typeof(bool), typeof(GameButtonControl),
            new System.Windows.PropertyMetadata(false, OnShowLinesChanged));

        /// <summary>
        /// Keeps exactly one of LinesBox and TextBlockLetter visible. The callback does not run for
        /// the default false, so the starting visibility comes from the XAML.
        /// </summary>
        private static void OnShowLinesChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            GameButtonControl TheGameButtonControl = (GameButtonControl)d;

            if(TheGameButtonControl.ShowLines)
            {
                TheGameButtonControl.LinesBox.Visibility = System.Windows.Visibility.Visible;
                TheGameButtonControl.TextBlockLetter.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                TheGameButtonControl.LinesBox.Visibility = System.Windows.Visibility.Collapsed;
                TheGameButtonControl.TextBlockLetter.Visibility = System.Windows.Visibility.Visible;
            }
        }

        public GameButtonBackgroundMode BackgroundMode
        {
            get { return (GameButtonBackgroundMode)GetValue(BackgroundModeProperty); }
            set { SetValue(BackgroundModeProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty BackgroundModeProperty = System.Windows.DependencyProperty.Register("BackgroundMode", typeof(GameButtonBackgroundMode), typeof(GameButtonControl),
            new System.Windows.PropertyMetadata(GameButtonBackgroundMode.Unanswered, OnBackgroundModeChanged));

        private static void OnBackgroundModeChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            GameButtonControl TheGameButtonControl = (GameButtonControl)d;

            // Every colour storyboard is stopped first, so only the one for the new mode is
            // active. Unanswered and any other value go to light gray.
            TheGameButtonControl.StoryboardBackgroundToRight.Stop();
            TheGameButtonControl.StoryboardBackgroundToWrong.Stop();
            TheGameButtonControl.StoryboardBackgroundToUnanswered.Stop();

            // For example, setting Wrong stops all three storyboards and then begins
            // StoryboardBackgroundToWrong.
            GameButtonBackgroundMode TheMode = (GameButtonBackgroundMode)e.NewValue;

            if (TheMode == GameButtonBackgroundMode.Right)
            {
                TheGameButtonControl.StoryboardBackgroundToRight.Begin();
            }
            else if (TheMode == GameButtonBackgroundMode.Wrong)
            {
                TheGameButtonControl.StoryboardBackgroundToWrong.Begin();
            }
            else
            {
                TheGameButtonControl.StoryboardBackgroundToUnanswered.Begin();
            }
        }

        /// <summary>
        /// The requested end state; setting it runs UpdateStateMachine through the change callback.
        /// </summary>
        public ExpectedGameButtonState ExpectedState
        {
            get { return (ExpectedGameButtonState)GetValue(ExpectedStateProperty); }
            set 
            { 
                SetValue(ExpectedStateProperty, value); 
            }
        }
        
        /// <summary>
        /// The default FadedOut matches the button's starting Opacity of 0 and the FadedOut start of
        /// _CurrentState.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ExpectedStateProperty = System.Windows.DependencyProperty.Register("ExpectedState", typeof(ExpectedGameButtonState), typeof(GameButtonControl),
            new System.Windows.PropertyMetadata(ExpectedGameButtonState.FadedOut, OnExpectedStateChanged));

         /// <summary>
         /// A new value reaches the state machine at once, but a fade already under way is only cut
         /// short when a fade-out is requested during a fade-in.
         /// </summary>
         private static void OnExpectedStateChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            GameButtonControl TheGameButtonControl = (GameButtonControl)d;

            TheGameButtonControl.UpdateStateMachine();
        }

        public CurrentGameButtonState CurrentState
        {
            get { return (CurrentGameButtonState)GetValue(CurrentStateProperty); }
            set
            {
                SetValue(CurrentStateProperty, value);
            }
        }

        /// <summary>
        /// Registered without a callback, so writing CurrentState from outside starts no animation;
        /// the state machine decides from _CurrentState alone.
        /// </summary>
        public static readonly System.Windows.DependencyProperty CurrentStateProperty = System.Windows.DependencyProperty.Register("CurrentState", typeof(CurrentGameButtonState), typeof(GameButtonControl),
            new System.Windows.PropertyMetadata(CurrentGameButtonState.FadedOut));


        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty CommandProperty =
            System.Windows.DependencyProperty.Register("Command", typeof(ICommand), typeof(GameButtonControl), new System.Windows.PropertyMetadata(null, OnCommandChanged));


        private static void OnCommandChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            GameButtonControl TheGameButtonControl = (GameButtonControl)d;
            // A value that is not an ICommand, or null, leaves the inner button with no command.
            TheGameButtonControl.TheButton.Command = e.NewValue as ICommand;
        }

        /// <summary>
        /// The state the machine decides from; every change goes through UpdateStateMachine or a
        /// Completed handler, which also copy it into CurrentState.
        /// </summary>
        private CurrentGameButtonState _CurrentState = CurrentGameButtonState.FadedOut;

        public GameButtonControl()
        {
            this.InitializeComponent();
            // Subscribed once here, which works because the Resources lookup hands back the same
            // storyboard object each time.
            StoryboardFadeIn.Completed += StoryboardFadeIn_Completed;
            StoryboardFadeOut.Completed += StoryboardFadeOut_Completed;
        }

        /// <summary>
        /// Looked up by key from the control's resources on each access, so the XAML must define a
        /// Storyboard under this exact key.
        /// </summary>
        private System.Windows.Media.Animation.Storyboard StoryboardFadeIn
        {
            get { return (System.Windows.Media.Animation.Storyboard)this.Resources["StoryboardFadeIn"]; }
        }

        private System.Windows.Media.Animation.Storyboard StoryboardFadeOut
        {
            get { return (System.Windows.Media.Animation.Storyboard)this.Resources["StoryboardFadeOut"]; }
        }

        private System.Windows.Media.Animation.Storyboard StoryboardBackgroundToWrong
        {
            get { return (System.Windows.Media.Animation.Storyboard)this.Resources["StoryboardBackgroundToWrong"]; }
        }

        private System.Windows.Media.Animation.Storyboard StoryboardBackgroundToRight
        {
            get { return (System.Windows.Media.Animation.Storyboard)this.Resources["StoryboardBackgroundToRight"]; }
        }

        private System.Windows.Media.Animation.Storyboard StoryboardBackgroundToUnanswered
        {
            get { return (System.Windows.Media.Animation.Storyboard)this.Resources["StoryboardBackgroundToUnanswered"]; }
        }

        void StoryboardFadeIn_Completed(object sender, object e)
        {
            // The fade-in has finished. Calling the machine again lets a fade-out requested during
            // the animation begin now.
            CurrentState = _CurrentState = CurrentGameButtonState.FadedIn;
            UpdateStateMachine();
        }

        void StoryboardFadeOut_Completed(object sender, object e)
        {
            // After a fade-out, UpdateStateMachine starts a fade-in if FadedIn was requested in
            // the meantime.
            CurrentState = _CurrentState = CurrentGameButtonState.FadedOut;
            UpdateStateMachine();
        }

        /// <summary>
        /// Called on every ExpectedState change and after each fade ends. Trace: the button is
        /// FadedIn, ExpectedState becomes FadedOut, so the state goes to FadingOut and the fade-out
        /// begins. If ExpectedState switches back to FadedIn meanwhile, nothing happens until the
        /// fade-out completes. Its handler then sets FadedOut, calls this again, and the fade-in
        /// starts. When the requested state is already reached, neither branch acts.
        /// </summary>
        private void UpdateStateMachine()
        {
            if (ExpectedState == ExpectedGameButtonState.FadedOut)
            {
                if (_CurrentState == CurrentGameButtonState.FadedIn)
                {
                    // The state is set before Begin so that a call arriving during the animation
                    // sees FadingOut and does not start a second fade-out.
                    CurrentState = _CurrentState = CurrentGameButtonState.FadingOut;
                    StoryboardFadeOut.Begin();
                }
                else if (_CurrentState == CurrentGameButtonState.FadingIn)
                {
                    // Fading out was asked for during a fade-in. The fade-in is cut short and the
                    // state set to FadedIn, so the recursive call takes the FadedIn branch and starts
                    // the fade-out.
                    StoryboardFadeIn.Stop();
                    CurrentState = _CurrentState = CurrentGameButtonState.FadedIn;
                    UpdateStateMachine();
                }
            }
            else if (ExpectedState == ExpectedGameButtonState.FadedIn)
            {
                // Only FadedOut starts a fade-in. During FadingOut nothing happens here: the fade-out
                // finishes first, and its Completed handler calls back in to fade in.
                if (_CurrentState == CurrentGameButtonState.FadedOut)
                {
                    // The content is loaded while the button is still invisible, so the new answer
                    // appears as part of the fade-in and never replaces the text of a visible
                    // button.
                    if(!ShowLines)
                    {
                        TextBlockLetter.Text = Text;
                    }
                    else
                    {
                        LinesControl.ItemsSource = Lines;
                    }
                    // As with the fade-out, FadingIn is recorded before the storyboard starts, so
                    // the FadedOut branch can later cut this fade-in short.
                    CurrentState = _CurrentState = CurrentGameButtonState.FadingIn;
                    StoryboardFadeIn.Begin();
                }
            }
        }
    }
}
