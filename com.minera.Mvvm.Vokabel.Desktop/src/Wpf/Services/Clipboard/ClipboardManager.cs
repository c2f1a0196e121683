using com.minera.Mvvm.Services.Clipboard;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace com.minera.Mvvm.Wpf.Services.Clipboard
{
    /// <summary>
    /// The Windows clipboard. A hidden message window listens for clipboard changes, so
    /// OnClipboardChanged is raised for changes of this and of other programs.
    /// </summary>
    public class ClipboardManager : IClipboardManager
    {
        private const int WM_CLIPBOARDUPDATE = 0x031D;

        private static readonly IntPtr HWND_MESSAGE = new IntPtr(-3);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool AddClipboardFormatListener(IntPtr hwnd);

        private readonly HwndSource _Listener;

        public event ClipboardChangedEventHandler OnClipboardChanged;

        public ClipboardManager()
        {
            _Listener = new HwndSource(new HwndSourceParameters("ClipboardListener") { ParentWindow = HWND_MESSAGE });
            _Listener.AddHook(WndProc);
            AddClipboardFormatListener(_Listener.Handle);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_CLIPBOARDUPDATE)
            {
                var handler = OnClipboardChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }

            return IntPtr.Zero;
        }

        public void SetText(string text)
        {
            System.Windows.Clipboard.SetText(text);
        }

        public string GetText()
        {
            return System.Windows.Clipboard.GetText();
        }

        public bool ContainsText()
        {
            return System.Windows.Clipboard.ContainsText();
        }

        /// <summary>
        /// Bytes go on the clipboard as a stream, which is kept as it is rather than serialized,
        /// and come back from it as bytes.
        /// </summary>
        private static object ToClipboard(object data)
        {
            byte[] bytes = data as byte[];
            return bytes != null ? new MemoryStream(bytes) : data;
        }

        public void SetData(object data, string dataformat)
        {
            System.Windows.Clipboard.SetData(dataformat, ToClipboard(data));
        }

        public void SetDataAndText(object data, string dataformat, string text)
        {
            DataObject dataObject = new DataObject();
            dataObject.SetData(dataformat, ToClipboard(data));
            dataObject.SetText(text);
            System.Windows.Clipboard.SetDataObject(dataObject, true);
        }

        public object GetData(string dataformat)
        {
            object data = System.Windows.Clipboard.GetData(dataformat);
            MemoryStream stream = data as MemoryStream;
            return stream != null ? stream.ToArray() : data;
        }

        public bool ContainsData(string dataformat)
        {
            return System.Windows.Clipboard.ContainsData(dataformat);
        }
    }
}
