/*
 * Stores the recent paths as one newline-separated string in the given settings and rebuilds the
 * list from it on every read. Each change reads the list, edits it and writes it back through the
 * Paths setter, which also raises OnRecentFilesChanged.
 */
using com.minera.Mvvm.Services.File;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Wpf.Services.File;
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.minera.Mvvm.Wpf.Services.Settings
{
    /// <summary>
    /// The recent files, newest first, kept as their paths in one setting.
    /// </summary>
    public class RecentFilesManager : SettingsReadWriterAbstract.IRecentFilesManager
    {
        private const string KeyRecentFiles = "RecentFiles";

        private readonly SettingsReadWriterAbstract _Settings;

        public event SettingsReadWriterAbstract.RecentFilesChangedEventHandler OnRecentFilesChanged;

        public RecentFilesManager(SettingsReadWriterAbstract settings)
        {
            _Settings = settings;
        }

        private List<string> Paths
        {
            get
            {
                // RemoveEmptyEntries turns an empty or missing setting into an empty list.
                return _Settings.ValueAsString(KeyRecentFiles, "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }

            set
            {
                _Settings[KeyRecentFiles] = string.Join("\n", value);

                // The handler is copied first, so a subscriber leaving between the check and the
                // call does not lead to a call on null.
                var handler = OnRecentFilesChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        public void AddMostRecentFile(IFileReference fileref)
        {
            List<string> paths = Paths;
            // Drops any earlier entry for the same path, ignoring case, before putting the path
            // first; e.g. ["b", "A"] plus "a" gives ["a", "b"].
            paths.RemoveAll(p => string.Equals(p, fileref.FullPathAndFileName, StringComparison.OrdinalIgnoreCase));
            paths.Insert(0, fileref.FullPathAndFileName);
            Paths = paths;
        }

        public IFileReference[] GetMostRecentFiles()
        {
            return Paths.Select(p => (IFileReference)new FileReference(p)).ToArray();
        }

        public void RemoveRecentFile(IFileReference fileref)
        {
            List<string> paths = Paths;
            paths.RemoveAll(p => string.Equals(p, fileref.FullPathAndFileName, StringComparison.OrdinalIgnoreCase));
            Paths = paths;
        }

        public void RemoveRecentFileAt(int pos)
        {
            List<string> paths = Paths;
            // pos counts from the newest file at 0; a position outside the list throws.
            paths.RemoveAt(pos);
            Paths = paths;
        }

        public void ClearRecentFiles()
        {
            Paths = new List<string>();
        }
    }
}
