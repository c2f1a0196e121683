/*
 * Picks one of two configured brushes for a bound value, typically to color an element by a flag.
 * A boxed true yields TrueValue; false, null or any non-bool value yields FalseValue. The
 * conversion only runs one way, and ConvertBack returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace com.minera.Mvvm.Vokabel.Desktop.Converters
{
    internal class BoolToColorConverter : IValueConverter
    {
        /// <summary>
        /// Value for true value.
        /// </summary>
        public SolidColorBrush TrueValue
        {
            get { return _TrueValue; }
            set { _TrueValue = value; }
        }
        private SolidColorBrush _TrueValue;

        /// <summary>
        /// Value for false value.
        /// </summary>
        public SolidColorBrush FalseValue
        {
            get { return _FalseValue; }
            set { _FalseValue = value; }
        }
        private SolidColorBrush _FalseValue;
        

        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Starts as false so that null or a value of another type falls through to FalseValue
            // instead of throwing.
            bool Selected = false;
            if (value is bool)
            {
                Selected = (bool)value;
            }
            if (Selected)
            {
                // If TrueValue was never assigned, this returns null and the bound property gets
                // no brush.
                return TrueValue;
            }
            else
            {
                return FalseValue;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
