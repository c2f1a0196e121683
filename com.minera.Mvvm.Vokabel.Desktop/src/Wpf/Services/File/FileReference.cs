using com.minera.Mvvm.Services.File;
using System;
using System.Threading.Tasks;

namespace com.minera.Mvvm.Wpf.Services.File
{
    /// <summary>
    /// IFileReference to a file in the file system.
    /// </summary>
    public class FileReference : IFileReference
    {
        private readonly string _FullPathAndFileName;

        private DateTime? _LatestChangedTime;

        public FileReference(string fullPathAndFileName)
        {
            _FullPathAndFileName = fullPathAndFileName;
        }

        /// <summary>
        /// The file name without folder or extension, e.g. "C:\a\b.txt" gives "b".
        /// </summary>
        public string UserFriendlyFileName
        {
            get { return System.IO.Path.GetFileNameWithoutExtension(_FullPathAndFileName); }
        }

        public string FullPathAndFileName
        {
            get { return _FullPathAndFileName; }
        }

        /// <summary>
        /// Null until UpdateLatestChangedTime has read it.
        /// </summary>
        public DateTime? LatestChangedTime
        {
            get { return _LatestChangedTime; }
        }

        /// <summary>
        /// Asking the file system is quick, so the async forms complete at once.
        /// </summary>
        public Task<bool> UpdateLatestChangedTimeAsync()
        {
            return Task.FromResult(UpdateLatestChangedTimeSync());
        }

        public Task<bool> UpdateFileNameAsync()
        {
            return Task.FromResult(UpdateFileNameSync());
        }

        /// <summary>
        /// Reads the file's last write time; false when the file is gone.
        /// </summary>
        public bool UpdateLatestChangedTimeSync()
        {
            if (!System.IO.File.Exists(_FullPathAndFileName))
            {
                return false;
            }

            _LatestChangedTime = System.IO.File.GetLastWriteTime(_FullPathAndFileName);
            return true;
        }

        /// <summary>
        /// The name of a file in the file system does not change behind the reference, so this
        /// only tells whether the file still exists.
        /// </summary>
        public bool UpdateFileNameSync()
        {
            return System.IO.File.Exists(_FullPathAndFileName);
        }

        public override string ToString()
        {
            return FullPathAndFileName;
        }
    }
}
