/*
 * Holds a quiz's speech mode and whether bracketed text is included, as bindable properties
 * persisted in the roaming settings store. ReadSettings assigns through the setters with the
 * current values as fallbacks, so SpeechQuestion and false are the defaults for missing keys.
 * Changes reach the store only when SaveSettings is called.
 */
using System.Runtime.Serialization;
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;

namespace com.minera.Mvvm.Vokabel.Library.Models.Settings
{
    [DataContract]
    public class QuizSpeechSettings : BaseViewModel
    {
        public enum SpeechMode
        {
            Off,
            SpeechQuestion,
            SpeechAnswer
        }

        private SpeechMode _SpeechMode = SpeechMode.SpeechQuestion;

        private const string KeyQuizSettingsSpeechIncludeBrackets = "QuizSettingsSpeechIncludeBrackets";
        private const string KeyQuizSettingsSpeechMode = "QuizSettingsSpeechMode";

        public void ReadSettings()
        {
            // Skipped in design mode so the designer keeps the initial values and never resolves
            // the store.
            if (IsInDesignMode)
            {
                return;
            }

            SettingsReadWriterAbstract settings = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;

            // The cast is needed because ValueAsEnum receives the enum type at run time.
            SpeechModeValue = (SpeechMode)settings.ValueAsEnum(KeyQuizSettingsSpeechMode, SpeechModeValue, typeof(SpeechMode));
            SpeechBrackets = settings.ValueAsBool(KeyQuizSettingsSpeechIncludeBrackets, SpeechBrackets);
        }

        public void SaveSettings()
        {
            SettingsReadWriterAbstract settings = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;

            settings[KeyQuizSettingsSpeechIncludeBrackets] = SpeechBrackets;
            settings[KeyQuizSettingsSpeechMode] = SpeechModeValue;
        }

        public SpeechMode SpeechModeValue
        {
            get
            {
                return _SpeechMode;
            }
            set
            {
                SetPropertyValue(ref _SpeechMode, value);
            }
        }

        /// <summary>
        /// This field is declared below the methods, but like _SpeechMode its initializer is the
        /// fallback that ReadSettings keeps for a missing key.
        /// </summary>
        private bool _SpeechBrackets = false;

        public bool SpeechBrackets
        {
            get
            {
                return _SpeechBrackets;
            }
            set
            {
                SetPropertyValue(ref _SpeechBrackets, value);
            }
        }
    }
}
