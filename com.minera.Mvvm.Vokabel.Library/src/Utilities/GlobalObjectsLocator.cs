/*
 * Exposes the shared MainSettings for binding. At design time each read returns a new
 * MainSettings; at run time it returns whatever the IoC container resolves.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;

namespace com.minera.Mvvm.Vokabel.Library.Utilities
{
    public class GlobalObjectsLocator : BaseViewModel
    {
        public MainSettings MainSettings
        {
            get
            {
                if (IsInDesignMode)
                {
                    return new MainSettings();
                }

                return IoC.Resolve<MainSettings>();
            }
        }
    }
}
