using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace com.minera.Mvvm.Vokabel.Desktop.UserControls.CirclePercent
{
    /// <summary>
    /// Interaction logic for CirclePercent.xaml
    /// </summary>
    public partial class CirclePercent : UserControl
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public CirclePercent()
        {
            this.InitializeComponent();
            // Percent starts at 0.0, so the control shows "0%" and no slice until Percent first
            // changes.
            this.UpdateCircleText();
            this.UpdatePath();
        }

        #endregion

        #region CircleText

        /// <summary>
        /// The text shown in the (normally white) center of the circle.
        /// </summary>
        /// <remarks>
        /// If this property is not set, an integer of Percent is used.
        /// </remarks>
        public string CircleText
        {
            get
            {
                return this._CircleTextValue;
            }

            set
            {
                this._CircleTextValue = value;
                this.UpdateCircleText();
            }
        }
        private string _CircleTextValue;

        /// <summary>
        /// Update the circle text.
        /// </summary>
        private void UpdateCircleText()
        {
            // A null or empty CircleText falls back to the rounded percent, e.g. Percent 42.6
            // shows "43%".
            if (string.IsNullOrEmpty(this._CircleTextValue))
            {
                this._CircleText.Text = this.PercentInt + "%";
            }
            else
            {
                this._CircleText.Text = this._CircleTextValue;
            }
        }

        /// <summary>
        /// Size of the font, e.g. text in the (normally white) center of the circle.
        /// </summary>
        public double FontSize
        {
            get
            {
                return this._CircleText.FontSize;
            }

            set
            {
                this._CircleText.FontSize = value;
            }
        }
       
        /// <summary>
        /// Brush for the text color.
        /// </summary>
        public Brush TextColor
        {
            get
            {
                return this._CircleText.Foreground;
            }

            set
            {
                this._CircleText.Foreground = value;
            }
        }

        /// <summary>
        /// Brush for the circle. (The part that shows the percent.)
        /// </summary>
        public Brush CircleColor
        {
            get
            {
                return this._CirclePath.Fill;
            }
            set
            {
                this._CirclePath.Fill = value;
            }
        }

        /// <summary>
        /// Brush for the circle background. (The part that doesn't exist on the percent.)
        /// </summary>
        public Brush CircleBackgroundColor
        {
            get
            {
                return this._CircleBackground.Fill;
            }
            set
            {
                this._CircleBackground.Fill = value;
            }
        }

        #endregion

        #region AnimatedPercent

        /// <summary>
        /// Backing property for AnimatedPercent.
        /// This is property is used for animating Percent.
        /// </summary>
        public double AnimatedPercent
        {
            get { return (double)GetValue(AnimatedPercentProperty); }
            set { SetValue(AnimatedPercentProperty, value); }
        }

        /// <summary>
        /// Backing dependency property.
        /// </summary>
        public static readonly DependencyProperty AnimatedPercentProperty =
            DependencyProperty.Register("AnimatedPercent", typeof(double), typeof(CirclePercent),
                                        new PropertyMetadata(0.0, new PropertyChangedCallback(OnAnimationPercentChanged)));

        /// <summary>
        /// Called when the value of animated percent have changed.
        /// </summary>
        /// <param name="d">The object.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnAnimationPercentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Setting AnimatedPercent animates Percent from its current value to the new one over
            // half a second. The key frame values are rewritten in the shared storyboard each
            // time.
            CirclePercent myControl = (CirclePercent)d;
            Storyboard myStoryboard = (Storyboard)myControl.Resources["CircleAnimation"];

            var animation = myStoryboard.Children[0] as DoubleAnimationUsingKeyFrames;
            animation.KeyFrames[0].Value = myControl.Percent;
            animation.KeyFrames[1].Value = (double)e.NewValue;

            // Begin restarts the storyboard, so a new value set mid-animation starts from wherever
            // Percent is at that moment.
            myStoryboard.Begin();
        }
        #endregion AnimatedPercent

        #region Percent

        /// <summary>
        /// Backing property for Percent.
        /// </summary>
        public double Percent
        {
            get { return (double)GetValue(PercentProperty); }
            set { SetValue(PercentProperty, value); }
        }

        /// <summary>
        /// Get percent, rounded to nearest integer.
        /// </summary>
        public int PercentInt
        {
            get
            { 
                // Math.Round rounds halves to even: 42.5 gives 42 and 43.5 gives 44.
                return (int)Math.Round(this.Percent);  
            }
        }

        /// <summary>
        /// Backing dependency property.
        /// </summary>
        public static readonly DependencyProperty PercentProperty =
            DependencyProperty.Register("Percent", typeof(double), typeof(CirclePercent),
                                        new PropertyMetadata(OnPercentChanged));

        /// <summary>
        /// Called when the value of Percent have changed.
        /// </summary>
        /// <param name="d">The object.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnPercentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CirclePercent myControl = (CirclePercent)d;

            // While a custom CircleText is set, percent changes leave the text alone.
            if (string.IsNullOrEmpty(myControl._CircleTextValue))
            {
                myControl.UpdateCircleText();
            }

            myControl.UpdatePath();
        }

        private void UpdatePath()
        {
            this._CirclePath.Data = Geometry.Parse(this.RightPath);
        }

        /// <summary>
        /// Get path for right part, i.e the shown procent.
        /// </summary>
        private string RightPath
        {
            get
            {
                // The path sits at the canvas centre (Canvas.Left/Top 100), so 0,0 is the centre
                // and 100 is the radius.
                double p = this.Percent;

                // A single arc whose start and end meet draws nothing, so the full circle is drawn
                // as two half-disc arcs.
                if (p >= 100.0)
                {
                    return "M0,0 L0,-100 A100,100 0 1 1 0,100 z  M0,0 L0,100 A100,100 0 1 1 0,-100 z";
                }

                // The angle is measured clockwise from the top: 25% gives π/2.
                double radians = 2 * Math.PI * ((p) / 100);

                // y holds the horizontal end coordinate and x the vertical one; screen y grows
                // downward. For 25%, x≈0 and y=100, so the arc ends at the right edge.
                double x = -100 * Math.Cos(radians);
                double y = 100 * Math.Sin(radians);

                // Add a line from center to top to include also border-outline.
                // Example: 20% => M 0 0 L 0 100 L 0 0 L 100 0 L 0 0 L -100 x L 0 0 L 0 -100 A 100 100 0 1 1 100 y z

                string path = "M0,0 L0,100 L0,0 L100,0 L0,0 L-100,0 L0,0 L0,-100 A100,100 0 {2} 1 {0},{1} z";

                // The invariant format keeps '.' as the decimal sign, since a ',' would split the
                // coordinate pairs in the path text. The large-arc flag is 1 from 50% on, e.g. 75%
                // ends at -100,0 by way of the long side.
                path = string.Format(path, y.ToString(NumberFormatInfo.InvariantInfo), x.ToString(NumberFormatInfo.InvariantInfo), (this.Percent >= 50.0) ? 1 : 0);

                return path;
            }
        }

        #endregion
    }
}
