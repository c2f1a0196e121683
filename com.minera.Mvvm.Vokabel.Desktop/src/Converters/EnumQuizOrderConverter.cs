/*
 * Turns quiz order values into display text for the view and back again. Both directions go
 * through the QuizOrderTexts table of EnumTextHelper, with GetString for Convert and GetObject for
 * ConvertBack.
 */
using System;
using System.Text;
using System.Windows.Data;
using com.minera.Mvvm.Vokabel.Library.Utilities;

namespace com.minera.Mvvm.Vokabel.Desktop.Converters
{
    /// <summary>
    /// Converter for quiz order enum.
    /// </summary>
    public class EnumQuizOrderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return EnumTextHelper.GetString(EnumTextHelper.QuizOrderTexts, value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This shares the table with Convert, which keeps the two directions consistent when
            // entries are added.
            return EnumTextHelper.GetObject(EnumTextHelper.QuizOrderTexts, value);
        }
    }
}
