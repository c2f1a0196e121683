/*
 * Reads text lines from a stream, decoding them as Windows-1252, or as UTF-8 on Windows Phone. The
 * StreamReader may switch encodings when it finds a byte order mark. A read error comes back as
 * null, the same as the end of the stream. Close and Dispose each release both the reader and the
 * stream.
 */
using System;
using System.IO;
using System.Text;
using com.minera.Mvvm.Common;

namespace com.minera.Mvvm.Vokabel.Library.Models.VokabelCore
{
    public class TextLineReader : IDisposable
    {
        StreamReader Reader;
        Stream mStream;

        /// <summary>
        /// Windows-1252 is a code page that .NET offers only once its provider is registered.
        /// </summary>
        static TextLineReader()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public TextLineReader(Stream stream)
        {
            if (!Common.Platform.IsWindowsPhone)
            {
                // The true argument lets a byte order mark override the requested encoding.
                Reader = new StreamReader(stream, Encoding.GetEncoding("Windows-1252"), true);
            }
            else
            {
                Reader = new StreamReader(stream, Encoding.UTF8, true);
            }

            mStream = stream;
        }

        /// <summary>
        /// Trims whitespace at both ends; returns null at the end of the stream or on a read error.
        /// </summary>
        public string ReadTrimmedLine()
        {
            string r;
            if ((r = ReadLine()) != null)
            {
                r = r.Trim();
                return r;
            }

            return null;
        }

        /// <summary>
        /// Any exception is caught and reported as null, so callers cannot tell an error from the
        /// end of the stream.
        /// </summary>
        public string ReadLine()
        {
            try
            {
                return Reader.ReadLine();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reports the encoding actually in use, which may differ from the requested one after a
        /// byte order mark.
        /// </summary>
        public string getEncoding()
        {
            return Reader.CurrentEncoding.ToString();
        }

        #region IDisposable Support
        /// <summary>
        /// Disposes the reader and then the stream, ignoring exceptions from each so that the
        /// second step still runs. Unlike Dispose, it leaves the fields set.
        /// </summary>
        public void Close()
        {
            try
            {
                if (Reader != null)
                {
                    Reader.Dispose();
                }
            }
            catch (Exception)
            {

            }

            try
            {
                if (mStream != null)
                {
                    mStream.Dispose();
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Disposes the stream before the reader and then nulls both, so a second call does
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mStream != null)
                {
                    mStream.Dispose();
                }

                if (Reader != null)
                {
                    Reader.Dispose();
                }

                mStream = null;
                Reader = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

    }
}
