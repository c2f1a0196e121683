/*
 * Turns requiz mode values into display text for the view and back again. EnumTextHelper's
 * RequizModeTexts table serves both directions, through GetString and GetObject.
 */
using System;
using System.Text;
using System.Windows.Data;
using com.minera.Mvvm.Vokabel.Library.Utilities;

namespace com.minera.Mvvm.Vokabel.Desktop.Converters
{
    /// <summary>
    /// Converter: quiz requiz mode
    /// </summary>
    public class EnumRequizModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return EnumTextHelper.GetString(EnumTextHelper.RequizModeTexts, value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This relies on the same table as Convert, so a round trip returns the value the text
            // was made from.
            return EnumTextHelper.GetObject(EnumTextHelper.RequizModeTexts, value);
        }
    }
}
