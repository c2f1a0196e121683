/*
 * Turns software update check interval values into display text and back. Both directions go
 * through EnumTextHelper's SoftwareUpdateCheckIntervallTexts table: Convert calls GetString, and
 * ConvertBack calls GetObject.
 */
using System;
using System.Text;
using System.Windows.Data;
using com.minera.Mvvm.Vokabel.Library.Utilities;

namespace com.minera.Mvvm.Vokabel.Desktop.Converters
{
    /// <summary>
    /// Converter: software update check interval
    /// </summary>
    public class EnumSoftwareUpdateCheckInterval : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return EnumTextHelper.GetString(EnumTextHelper.SoftwareUpdateCheckIntervallTexts, value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Going back uses the same table as Convert, so a text picked in the view maps to the
            // value it was generated from.
            return EnumTextHelper.GetObject(EnumTextHelper.SoftwareUpdateCheckIntervallTexts, value);
        }
    }
}
