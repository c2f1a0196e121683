namespace com.minera.Mvvm.Services.Clipboard
{
    using System;

    public delegate void ClipboardChangedEventHandler(object sender, EventArgs e);

    public interface IClipboardManager
    {
        /// <summary>
        /// Raised when the clipboard content changes.
        /// </summary>
        event ClipboardChangedEventHandler OnClipboardChanged;

        void SetText(String text);
        String GetText();

        /// <summary>
        /// Does the clipboard contain some text?
        /// </summary>
        /// <returns> True if it contains text, else false. </returns>
        Boolean ContainsText();

        /// <summary>
        /// The data format string is the key that GetData and ContainsData use.
        /// </summary>
        void SetData(Object data, String dataformat);
        /// <summary>
        /// Stores data together with a plain-text form, so readers that only take text still get a
        /// value.
        /// </summary>
        void SetDataAndText(Object data, String dataformat, String text);

        object GetData(String dataformat);

        bool ContainsData(String dataformat);
    }
}
