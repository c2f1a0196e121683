/*
 * Supplies the local and roaming settings reader-writers plus the recent-files manager nested in
 * SettingsReadWriterAbstract.
 */
namespace com.minera.Mvvm.Services.Settings
{
    public interface ISettingsTypeResolver
    {
        SettingsReadWriterAbstract LocalSettings { get; }

        SettingsReadWriterAbstract RoamingSettings { get; }

        SettingsReadWriterAbstract.IRecentFilesManager RecentFiles { get; }
    }
}
