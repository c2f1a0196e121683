/*
 * The static constructor sets the AutoSaveOnClose default once, before the class is first used. It
 * is true on Windows Store and Windows Phone and false everywhere else. The field is public and
 * writable, so a later assignment overrides the platform default.
 */
using com.minera.Mvvm.Common;

namespace com.minera.Mvvm.Vokabel.Library.Utilities
{
    public static class BehaviourSettings
    {
        public static bool AutoSaveOnClose;

        static BehaviourSettings()
        {
            // Store is checked before Phone, and any platform that is neither falls through to
            // desktop mode.
            if (Platform.IsWindowsStore)
            {
                InitWindowsStoreMode();
            }
            else if (Platform.IsWindowsPhone)
            {
                InitWindowsPhoneMode();
            }
            else
            {
                InitWindowsDesktopMode();
            }
        }

        private static void InitWindowsDesktopMode()
        {
            AutoSaveOnClose = false;
        }

        private static void InitWindowsStoreMode()
        {
            AutoSaveOnClose = true;
        }

        private static void InitWindowsPhoneMode()
        {
            AutoSaveOnClose = true;
        }
    }
} 
