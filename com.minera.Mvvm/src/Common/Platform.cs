/*
 * Fixes the target platform at compile time and exposes one boolean per platform type; exactly one
 * flag is true, and here it is the desktop one.
 */
namespace com.minera.Mvvm.Common
{
    public class Platform
    {
        public enum PlatformType
        {
            WindowsDesktop,
            WindowsStore,
            WindowsPhone
        }

        /// <summary>
        /// Because this is a const, code in other assemblies copies the value in when it is
        /// compiled against it.
        /// </summary>
        public const PlatformType CurrentPlatformType = PlatformType.WindowsDesktop;


        public static bool IsWindowsDesktop
        {
            get
            {
                return CurrentPlatformType == PlatformType.WindowsDesktop;
            }
        }

        public static bool IsWindowsStore
        {
            get
            {
                return CurrentPlatformType == PlatformType.WindowsStore;
            }
        }

        public static bool IsWindowsPhone
        {
            get
            {
                return CurrentPlatformType == PlatformType.WindowsPhone;
            }
        }
    }
}
