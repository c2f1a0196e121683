/*
 * Static accessors for three document defaults, two languages and an author, kept as strings in
 * the roaming settings store. The store is resolved through IoC on every access. Getters return
 * null in design mode and pass null as the fallback for a missing value. Setters write straight to
 * the store with no design-mode check.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Utilities;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Settings
{
    public class DefaultDocumentSettings
    {
        // Languages

        private const string Language0Setting = "language0";
        private const string Language1Setting = "language1";
        private const string AuthorSetting = "author";

        public static string Language0
        {
            get
            {
                // In the designer the getter returns null before any IoC service is resolved.
                if (BaseViewModel.IsInDesignMode)
                {
                    return null;
                }

                return IoC.Resolve<ISettingsTypeResolver>().RoamingSettings.ValueAsString(Language0Setting, null);
            }

            set
            {
                IoC.Resolve<ISettingsTypeResolver>().RoamingSettings[Language0Setting] = value;
            }
        }

        public static string Language1
        {
            get
            {
                if (BaseViewModel.IsInDesignMode)
                {
                    return null;
                }

                return IoC.Resolve<ISettingsTypeResolver>().RoamingSettings.ValueAsString(Language1Setting, null);
            }

            set
            {
                IoC.Resolve<ISettingsTypeResolver>().RoamingSettings[Language1Setting] = value;
            }
        }

        public static string Author
        {
            get
            {
                if (BaseViewModel.IsInDesignMode)
                {
                    return null;
                }

                return IoC.Resolve<ISettingsTypeResolver>().RoamingSettings.ValueAsString(AuthorSetting, null);
            }

            set
            {
                IoC.Resolve<ISettingsTypeResolver>().RoamingSettings[AuthorSetting] = value;
            }
        }
    }
}
