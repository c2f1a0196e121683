/*
 * Shows one letter of a word game as an animated tile driven by dependency properties. On load it
 * fades the tile in after a delay scaled by FadeRatio, and from then on each change of State
 * replays the show-letter storyboard with a colour derived from that state. Setting ShouldFadeOut
 * starts the fade-out storyboard, but only once a show-letter run has completed; until then the
 * request is stored and started from that run's Completed handler. When the fade-out ends,
 * HasFadedOut becomes true. State set before loading is held back and played when Loaded finishes
 * setting up.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Quiz.Utilities
{
    /// <summary>
    /// Interaction logic for GameLetterControl.xaml
    /// </summary>
    public partial class GameLetterControl : UserControl
    {
        /// <summary>
        /// One shared generator, so tiles loaded at the same moment still get different fade-out
        /// delays.
        /// </summary>
        private static Random FadeOutDelayRandom = new Random();

        public static readonly DependencyProperty LetterProperty =
            DependencyProperty.Register(
                "Letter",
                typeof(string),
                typeof(GameLetterControl),
                new PropertyMetadata(
                    "X",
                    OnLetterChanged));

        /// <summary>
        /// The default NotAnswered plays no animation; changes replay the show-letter storyboard
        /// once the control has loaded.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register(
                "State",
                typeof(LetterState),
                typeof(GameLetterControl),
                new PropertyMetadata(
                    LetterState.NotAnswered,
                    OnStateChanged));

        /// <summary>
        /// Only a change to true acts; setting it back to false cancels neither a running nor a
        /// pending fade-out.
        /// </summary>
        public static readonly DependencyProperty ShouldFadeOutProperty =
            DependencyProperty.Register(
                "ShouldFadeOut",
                typeof(bool),
                typeof(GameLetterControl),
                new PropertyMetadata(
                    false,
                    OnShouldFadeOutChanged));

        /// <summary>
        /// Set to true by the fade-out storyboard's Completed handler; nothing in the control
        /// resets it.
        /// </summary>
        public static readonly DependencyProperty HasFadedOutProperty =
            DependencyProperty.Register(
                "HasFadedOut",
                typeof(bool),
                typeof(GameLetterControl),
                new PropertyMetadata(
                    false));

        /// <summary>
        /// Scales the fade-in start delay: 0 starts at once, 1 waits three quarters of the
        /// fade-in's second key time.
        /// </summary>
        public static readonly DependencyProperty FadeRatioProperty =
            DependencyProperty.Register(
                "FadeRatio",
                typeof(double),
                typeof(GameLetterControl),
                new PropertyMetadata(
                    0.0));

        /// <summary>
        /// Set at the end of Loaded; until then State changes run no storyboard, since the
        /// Completed handlers are not yet attached.
        /// </summary>
        private bool SetupIfFinished;

        /// <summary>
        /// The show-letter storyboard's target colour as loaded, before any state changed it.
        /// </summary>
        private Color? ShowLetterColor;

        /// <summary>
        /// Looked up in the control's resources by key on each access, so each storyboard must
        /// exist under its exact name.
        /// </summary>
        private Storyboard StoryboardFadeIn
        {
            get
            {
                return (Storyboard)this.Resources["StoryboardFadeIn"];
            }
        }

        private Storyboard StoryboardFadeOut
        {
            get
            {
                return (Storyboard)this.Resources["StoryboardFadeOut"];
            }
        }

        private Storyboard StoryboardShowLetter
        {
            get
            {
                return (Storyboard)this.Resources["StoryboardShowLetter"];
            }
        }

        public GameLetterControl()
        {
            InitializeComponent();

            // Both start false: a fade-out request has to wait for a show-letter run to finish.
            ShowLetterIsFinished = FadeOutWhenShowLetterIsFinished = false;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Example: if the second key frame is at 0.4 s and FadeRatio is 0.5, the fade-in
            // starts after 0.4 × 0.75 × 0.5 = 0.15 s.
            TimeSpan t = ((DoubleAnimationUsingKeyFrames)StoryboardFadeIn.Children[0]).KeyFrames[1].KeyTime.TimeSpan;
            StoryboardFadeIn.BeginTime = new TimeSpan((long)(t.Ticks * 0.75 * FadeRatio));
            StoryboardFadeIn.Begin();

            // Next(600) gives 0 to 599, so each tile's fade-out begins 200 to 799 ms after it is
            // started.
            StoryboardFadeOut.BeginTime = new TimeSpan(0, 0, 0, 0, 200 + FadeOutDelayRandom.Next(600));
            StoryboardFadeOut.Completed += new EventHandler(StoryboardFadeOut_Completed);

            // Handlers are attached before SetupIfFinished is set, so every storyboard run after
            // this reports back.
            StoryboardShowLetter.Completed += new EventHandler(StoryboardShowLetter_Completed);

            SetupIfFinished = true;
            // Plays a State that was set before loading.
            RunStoryboardShowLetterIfRequested();
        }

        /// <summary>
        /// Marks the show-letter run as done and starts a fade-out requested before or during it.
        /// </summary>
        void StoryboardShowLetter_Completed(object sender, object e)
        {
            ShowLetterIsFinished = true;

            if (FadeOutWhenShowLetterIsFinished)
            {
                StoryboardFadeOut.Begin();
            }
        }

        void StoryboardFadeOut_Completed(object sender, object e)
        {
            HasFadedOut = true;
        }

        private void RunStoryboardShowLetterIfRequested()
        {
            if (!SetupIfFinished)
            {
                return;
            }

            // NotAnswered runs no animation. ShowLetterIsFinished then stays false, and a requested
            // fade-out stays pending.
            if (State != LetterState.NotAnswered)
            {
                // The second child of the storyboard must be the ColorAnimation; its To is
                // overwritten for each state.
                ColorAnimation ca = (ColorAnimation)StoryboardShowLetter.Children[1];

                // Each state's colour comes from the target colour the storyboard was loaded
                // with, not from the one an earlier state left in it.
                if (ShowLetterColor == null)
                {
                    // Captured on the first run after loading whose State is not NotAnswered,
                    // before any state has altered To.
                    ShowLetterColor = ca.To;
                }

                Color c = ShowLetterColor.Value;
                // States other than AnsweredLight and AnsweredWrong use this loaded colour
                // unchanged.
                ca.To = c;

                if (State == LetterState.AnsweredLight)
                {
                    // AnsweredLight keeps the target color at half opacity (alpha 128).
                    ca.To = Color.FromArgb(128, c.R, c.G, c.B);
                }
                else if (State == LetterState.AnsweredWrong)
                {
                    // AnsweredWrong reorders the target's channels: red takes blue, green stays,
                    // blue takes green, alpha kept.
                    ca.To = Color.FromArgb(c.A, c.B, c.G, c.G);
                }

                // Its Completed handler then sets ShowLetterIsFinished, which releases a pending
                // fade-out.
                StoryboardShowLetter.Begin();
            }
        }

        /// <summary>
        /// A plain property forwarding to the text block; it hides the inherited FontSize, so
        /// setting it through a Control reference changes the control's own value instead.
        /// </summary>
        public double FontSize
        {
            get
            {
                return TextBlockLetter.FontSize;
            }
            set
            {
                TextBlockLetter.FontSize = value;
            }
        }

        public Brush TextColor
        {
            get
            {
                return TextBlockLetter.Foreground;
            }
            set
            {
                TextBlockLetter.Foreground = value;
            }
        }

        public Brush BackgroundColor
        {
            get
            {
                return BorderBackground.Background;
            }
            set
            {
                BorderBackground.Background = value;
            }
        }

        /// <summary>
        /// The default "X" is never copied, because no change callback runs for a default value;
        /// the text block keeps its own text until Letter is set.
        /// </summary>
        private static void OnLetterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GameLetterControl g = (GameLetterControl)d;

            g.TextBlockLetter.Text = e.NewValue as string;
        }

        public string Letter
        {
            get
            { return (string)GetValue(LetterProperty); }
            set
            { SetValue(LetterProperty, value); }
        }

        private static void OnStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GameLetterControl g = (GameLetterControl)d;

            // Changes before loading return early here and are picked up by Loaded.
            g.RunStoryboardShowLetterIfRequested();
        }

        public LetterState State
        {
            get
            { return (LetterState)GetValue(StateProperty); }
            set
            { SetValue(StateProperty, value); }
        }

        private static void OnShouldFadeOutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GameLetterControl g = (GameLetterControl)d;

            if ((bool)e.NewValue)
            {
                // Before any show-letter run has completed, including while State is still
                // NotAnswered, the request is only stored.
                if (g.ShowLetterIsFinished)
                {
                    g.StoryboardFadeOut.Begin();
                }
                else
                {
                    g.FadeOutWhenShowLetterIsFinished = true;
                }
            }
        }

        public bool ShouldFadeOut
        {
            get
            { return (bool)GetValue(ShouldFadeOutProperty); }
            set
            { SetValue(ShouldFadeOutProperty, value); }
        }

        /// <summary>
        /// Set only by the show-letter Completed handler and never reset, so later fade-out
        /// requests start at once.
        /// </summary>
        private bool ShowLetterIsFinished { get; set; }

        private bool FadeOutWhenShowLetterIsFinished { get; set; }

        public bool HasFadedOut
        {
            get
            { return (bool)GetValue(HasFadedOutProperty); }
            set
            { SetValue(HasFadedOutProperty, value); }
        }

        public double FadeRatio
        {
            get
            { return (double)GetValue(FadeRatioProperty); }
            set
            { SetValue(FadeRatioProperty, value); }
        }
    }
}
