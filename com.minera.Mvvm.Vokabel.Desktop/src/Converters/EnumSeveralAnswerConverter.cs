/*
 * Turns several-answers option values into display text and back. The SeveralAnswersTexts table of
 * EnumTextHelper serves both directions, with GetString for Convert and GetObject for ConvertBack.
 */
using System;
using System.Text;
using System.Windows.Data;
using com.minera.Mvvm.Vokabel.Library.Utilities;

namespace com.minera.Mvvm.Vokabel.Desktop.Converters
{
    /// <summary>
    /// Converter: several answers
    /// </summary>
    public class EnumSeveralAnswerConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return EnumTextHelper.GetString(EnumTextHelper.SeveralAnswersTexts, value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This shares its table with Convert, so both directions change together when the
            // table changes.
            return EnumTextHelper.GetObject(EnumTextHelper.SeveralAnswersTexts, value);
        }
    }
}
