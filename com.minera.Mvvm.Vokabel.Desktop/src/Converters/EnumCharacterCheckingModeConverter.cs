/*
 * Turns character checking mode values into display text and back, using the
 * CharacterCheckingModeTexts table of EnumTextHelper. Convert uses GetString and ConvertBack uses
 * GetObject, so both directions go through one table.
 */
using System;
using System.Text;
using System.Windows.Data;
using com.minera.Mvvm.Vokabel.Library.Utilities;

namespace com.minera.Mvvm.Vokabel.Desktop.Converters
{
    /// <summary>
    /// Converter for character checking mode enum.
    /// </summary>
    public class EnumCharacterCheckingModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return EnumTextHelper.GetString(EnumTextHelper.CharacterCheckingModeTexts, value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Because the reverse lookup shares the table with Convert, any change to that table
            // affects both directions at once.
            return EnumTextHelper.GetObject(EnumTextHelper.CharacterCheckingModeTexts, value);
        }
    }
}
