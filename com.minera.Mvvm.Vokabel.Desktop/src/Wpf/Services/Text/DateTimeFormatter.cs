using com.minera.Mvvm.Services.Text;
using System;

namespace com.minera.Mvvm.Wpf.Services.Text
{
    public class DateTimeFormatter : IDateTimeFormatter
    {
        /// <summary>
        /// The short date of the current culture.
        /// </summary>
        public string GetShortDateString(DateTime time)
        {
            return time.ToShortDateString();
        }
    }
}
