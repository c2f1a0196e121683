/*
 * Writes text lines to a stream as UTF-8 through a StreamWriter. Either close or Dispose releases
 * both the writer and the underlying stream; close ignores exceptions from each step.
 */
using System;
using System.IO;
using System.Text;

namespace com.minera.Mvvm.Vokabel.Library.Models.VokabelCore
{
    public class UnicodeWriter : IDisposable
    {
        StreamWriter mStream;
        Stream mOrgStream;

        public UnicodeWriter(Stream s)
        {
            // Encoding.UTF8 makes the StreamWriter write a byte order mark at the start of the
            // output.
            mStream = new StreamWriter(s, Encoding.UTF8);
            mOrgStream = s;
        }

        public void writeLine(string line)
        {
            mStream.WriteLine(line);
        }

        /// <summary>
        /// Disposes the writer first so buffered text is flushed, then the stream. An exception in
        /// either step is swallowed so the other still runs.
        /// </summary>
        public void close()
        {
            try
            {
                mStream.Dispose();
            }
            catch (Exception)
            {

            }

            try
            {
                mOrgStream.Dispose();
            }
            catch (Exception)
            {

            }
        }

        public void writeLineBreak()
        {
            mStream.WriteLine();
        }

        #region IDisposable Support
        /// <summary>
        /// Nulls both fields so that a repeat call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mStream != null)
                {
                    mStream.Dispose();
                }

                if (mOrgStream != null)
                {
                    mOrgStream.Dispose();
                }

                mStream = null;
                mOrgStream = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }


}
