using com.minera.Mvvm.Services.File;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace com.minera.Mvvm.Wpf.Services.File
{
    /// <summary>
    /// Reads and writes files in the file system, off the UI thread.
    /// </summary>
    public class FileManager : IFileManager
    {
        public Task<object> ReadFileAsync(IFileReference filereference, OnReadFile readFileCallback, CancellationToken cancelObject)
        {
            return Task.Run(() =>
            {
                using (FileStream stream = new FileStream(filereference.FullPathAndFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return readFileCallback(filereference, stream, cancelObject);
                }
            }, cancelObject);
        }

        /// <summary>
        /// The data is written to a file beside the target first, and replaces the target only
        /// once it is complete, so a failed or cancelled save leaves the old file whole.
        /// </summary>
        public Task WriteFileAsync(IFileReference filereference, OnWriteFile writeFileCallback, CancellationToken cancelObject)
        {
            return Task.Run(() =>
            {
                string target = filereference.FullPathAndFileName;
                string temporary = target + ".tmp";

                try
                {
                    using (FileStream stream = new FileStream(temporary, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        writeFileCallback(filereference, stream, cancelObject);
                    }

                    cancelObject.ThrowIfCancellationRequested();
                    System.IO.File.Move(temporary, target, true);
                }
                finally
                {
                    System.IO.File.Delete(temporary);
                }
            }, cancelObject);
        }
    }
}
