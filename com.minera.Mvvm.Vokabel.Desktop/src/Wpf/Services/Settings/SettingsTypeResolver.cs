using com.minera.Mvvm.Services.Settings;
using System.IO;

namespace com.minera.Mvvm.Wpf.Services.Settings
{
    /// <summary>
    /// The local settings, with the recent files, live in the local application-data folder; the
    /// roaming settings in the roaming one.
    /// </summary>
    public class SettingsTypeResolver : ISettingsTypeResolver
    {
        public SettingsTypeResolver(string localFolder, string roamingFolder)
        {
            LocalSettings = new FileSettings(Path.Combine(localFolder, "LocalSettings.xml"));
            RoamingSettings = new FileSettings(Path.Combine(roamingFolder, "RoamingSettings.xml"));
            RecentFiles = new RecentFilesManager(LocalSettings);
        }

        public SettingsReadWriterAbstract LocalSettings { get; private set; }

        public SettingsReadWriterAbstract RoamingSettings { get; private set; }

        public SettingsReadWriterAbstract.IRecentFilesManager RecentFiles { get; private set; }
    }
}
