/*
 * Turns include flag values into display text and back, using the IncludeFlagTexts table of
 * EnumTextHelper. Convert calls GetString, ConvertBack calls GetObject, and both run against that
 * one table.
 */
using System;
using System.Text;
using System.Windows.Data;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Utilities;

namespace com.minera.Mvvm.Vokabel.Desktop.Converters
{
    /// <summary>
    /// Converter for include flags enum.
    /// </summary>
    public class EnumIncludeFlagsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return EnumTextHelper.GetString(EnumTextHelper.IncludeFlagTexts, value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This reverses Convert through the same table, so a text chosen in the view is mapped
            // back to the value it was produced from.
            return EnumTextHelper.GetObject(EnumTextHelper.IncludeFlagTexts, value);
        }
    }
}
