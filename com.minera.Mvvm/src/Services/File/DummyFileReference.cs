/*
 * An IFileReference that only stores the name, path and change time it is given. The update
 * methods, sync and async, change nothing and report success at once. The shorter constructors
 * chain down, deriving the friendly name from the path and stamping the current local time.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace com.minera.Mvvm.Services.File
{
    public class DummyFileReference : IFileReference
    {
        private readonly string _UserFriendlyFileName;

        private readonly string _FullPathAndFileName;

        private readonly DateTime _LatestChangedTime;

        /// <summary>
        /// Leaves every field at its default: null names and DateTime.MinValue, so
        /// LatestChangedTime is non-null even here.
        /// </summary>
        public DummyFileReference()
        {

        }

        /// <summary>
        /// For example, C:\data\report.txt gives the friendly name "report".
        /// </summary>
        public DummyFileReference(string path)
            : this(System.IO.Path.GetFileNameWithoutExtension(path), path)
        {

        }

        public DummyFileReference(string userfriendlyname, string path)
            : this(userfriendlyname, path, DateTime.Now)
        {

        }

        public DummyFileReference(string userfriendlyname, string path, DateTime changedTime)
        {
            _UserFriendlyFileName = userfriendlyname;
            _FullPathAndFileName = path;
            _LatestChangedTime = changedTime;
        }

        public string UserFriendlyFileName
        {
            get { return _UserFriendlyFileName; }
        }

        public string FullPathAndFileName
        {
            get { return _FullPathAndFileName; }
        }

        public DateTime? LatestChangedTime
        {
            get { return _LatestChangedTime; }
        }

        public Task<bool> UpdateLatestChangedTimeAsync()
        {
            return Task.FromResult(true);
        }

        public Task<bool> UpdateFileNameAsync()
        {
            return Task.FromResult(true);
        }

        public bool UpdateLatestChangedTimeSync()
        {
            return true;
        }

        public bool UpdateFileNameSync()
        {
            return true;
        }

        /// <summary>
        /// Falls back to the type name when no path was given, as happens with the parameterless
        /// constructor.
        /// </summary>
        public override string ToString()
        {
            return FullPathAndFileName ?? base.ToString();
        }
    }
}
