/*
 * Turns quiz speech mode values into display text and back. Both directions go through
 * EnumTextHelper's QuizSpeechModeTexts table, with GetString for Convert and GetObject for
 * ConvertBack.
 */
using System;
using System.Text;
using System.Windows.Data;
using com.minera.Mvvm.Vokabel.Library.Utilities;

namespace com.minera.Mvvm.Vokabel.Desktop.Converters
{
    /// <summary>
    /// Converter: quiz speech mode
    /// </summary>
    public class EnumQuizSpeechModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return EnumTextHelper.GetString(EnumTextHelper.QuizSpeechModeTexts, value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This maps a selected text back through the same table that Convert used to produce
            // it.
            return EnumTextHelper.GetObject(EnumTextHelper.QuizSpeechModeTexts, value);
        }
    }
}
