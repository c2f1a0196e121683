/*
 * Holds two result-handling flags as bindable properties and persists them in the roaming settings
 * store. ReadSettings assigns through the setters with the current values as fallbacks, so both
 * flags default to true. SaveSettings writes them back only when called.
 */
using System.Runtime.Serialization;
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Utilities;

namespace com.minera.Mvvm.Vokabel.Library.Models.Settings
{
    [DataContract]
    public class ResultSettings : BaseViewModel
    {
        private bool _FlagIfRight = true;

        private const string KeyResultSettingsFlagRight = "ResultSettingsFlagRight";

        private bool _UnflagIfWrong = true;

        /// <summary>
        /// UnflagIfWrong is stored under this key, whose name ends in FlagWrong. The string must
        /// stay as it is for earlier saved values to be read back.
        /// </summary>
        private const string KeyResultSettingsFlagWrong = "ResultSettingsFlagWrong";

        public void ReadSettings()
        {
            // Skipped in design mode so the designer keeps both initial true values and never
            // resolves the store.
            if (IsInDesignMode)
            {
                return;
            }

            SettingsReadWriterAbstract settings = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;

            // Each flag keeps its current value when the store has no entry for its key.
            FlagIfRight = settings.ValueAsBool(KeyResultSettingsFlagRight, FlagIfRight);
            UnflagIfWrong = settings.ValueAsBool(KeyResultSettingsFlagWrong, UnflagIfWrong);
        }

        public void SaveSettings()
        {
            SettingsReadWriterAbstract settings = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;

            settings[KeyResultSettingsFlagRight] = FlagIfRight;
            settings[KeyResultSettingsFlagWrong] = UnflagIfWrong;
        }

        public bool FlagIfRight
        {
            get
            {
                return _FlagIfRight;
            }
            set
            {
                SetPropertyValue(ref _FlagIfRight, value);
            }
        }
        public bool UnflagIfWrong
        {
            get
            {
                return _UnflagIfWrong;
            }
            set
            {
                SetPropertyValue(ref _UnflagIfWrong, value);
            }
        }
    }
}
