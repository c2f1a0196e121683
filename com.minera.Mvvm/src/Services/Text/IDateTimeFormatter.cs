/*
 * Converts a DateTime into its short date string form.
 */
namespace com.minera.Mvvm.Services.Text
{
    using System;

    public interface IDateTimeFormatter
    {
        string GetShortDateString(DateTime time);
    }
}
