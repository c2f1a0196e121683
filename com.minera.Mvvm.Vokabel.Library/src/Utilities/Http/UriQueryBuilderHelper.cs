/*
 * Appends product, platform and application version query parameters to a UriQueryBuilder so that
 * service requests identify the calling software.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Services.Version;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Utilities.Uri;

namespace com.minera.Mvvm.Vokabel.Library.Utilities.Http
{
    public class UriQueryBuilderHelper
    {
        /// <summary>
        /// These numeric values are sent as the platform parameter. Android has a value but
        /// AddSoftwareParameters never selects it.
        /// </summary>
        public enum PlatformType
        {
            Wpf = 100,
            WindowsStore = 200,
            WindowsPhone = 300,
            Android = 400
        }

        public static void AddSoftwareParameters(UriQueryBuilder builder)
        {
            builder.Parameters.Add("product", "vokabel");

            // If no platform check matches, the platform is sent as "0".
            int platformId = 0;
            if (Platform.IsWindowsDesktop)
            {
                platformId = (int)PlatformType.Wpf;
            }
            else if (Platform.IsWindowsStore)
            {
                platformId = (int)PlatformType.WindowsStore;
            }
            else if (Platform.IsWindowsPhone)
            {
                platformId = (int)PlatformType.WindowsPhone;
            }

            builder.Parameters.Add("platform", platformId.ToString());

            // The version string comes from the ApplicationVersion registered in the IoC
            // container, through its ToString.
            ApplicationVersion version = IoC.Resolve<ApplicationVersion>();
            builder.Parameters.Add("version", version.ToString());
        }
    }
}
