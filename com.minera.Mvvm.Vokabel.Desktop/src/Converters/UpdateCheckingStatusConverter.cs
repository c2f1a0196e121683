/*
 * Turns the status of a software version check into a status line. While a check is running it
 * returns the localized checking text from Strings.Instance, and for any other status an empty
 * string. Only one direction is supported, and ConvertBack returns null.
 */
using System;
using System.Windows.Data;
using com.minera.Mvvm.Vokabel.Desktop.Utilities;
using com.minera.Mvvm.Vokabel.Library.Resources;

namespace com.minera.Mvvm.Vokabel.Desktop.Converters
{
    /// <summary>
    /// Converter: software update checking status
    /// </summary>
    public class UpdateCheckingStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The direct cast throws if the bound value is null or not a CheckStatus, so the
            // binding must always supply that type.
            var status = (SoftwareVersionChecker.CheckStatus)value;
            if (status == SoftwareVersionChecker.CheckStatus.Checking)
            {
                return Strings.Instance.SoftwareUpdateCheck_Status_Checking;
            }
            else
            {
                // An empty string rather than null keeps the bound text present but blank once
                // checking has finished.
                return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
