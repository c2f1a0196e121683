/*
 * Holds the answer-checking options of a quiz as bindable properties and persists them in the
 * roaming settings store. ReadSettings loads each value and passes the current property value as
 * the fallback, so the field initializers act as the defaults for keys that were never saved.
 * SaveSettings writes the same six keys back. Values are assigned through the property setters, so
 * each one goes through SetPropertyValue. Nothing is saved automatically, so a caller must invoke
 * SaveSettings after edits.
 */
using System.Runtime.Serialization;
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.Models;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;

namespace com.minera.Mvvm.Vokabel.Library.Models.Settings
{
    /// <summary>
    /// Derives from BaseViewModel so that views can bind to each option. No member carries
    /// DataMember, so data contract serialization carries none of these values; the settings store
    /// is where they persist.
    /// </summary>
    [DataContract]
    public class CorrectionSettings : BaseViewModel
    {

        /// <summary>
        /// Sets how answers are judged when an entry has several valid answers. The chosen member
        /// is stored under KeyCorrectionSeveralAnswers.
        /// </summary>
        public enum SeveralAnswersSetting
        {
            OneAnswerEnough,
            OneAnswerEnoughButShowAllAnswers,
            AllAnswersRequired
        }

        public const int MinQuizCount = 1;
        public const int MaxQuizCount = 10;

        public const int MinQuestionCount = 3;
        public const int MaxQuestionCount = 1000;


        /// <summary>
        /// These initial values are also what ReadSettings keeps when the store has no entry for a
        /// key. For example, CheckCase stays false and both sound flags stay true.
        /// </summary>
        private CharacterCheckingMode _CharacterCheckingModeValue = CharacterCheckingMode.LetterAndSpaces;

        private SeveralAnswersSetting _SeveralAnswersSettingMode = SeveralAnswersSetting.OneAnswerEnoughButShowAllAnswers;

        private bool _ShowAnswerIfWrong = true;

        private bool _SoundIfRight = true;

        private bool _SoundIfWrong = true;

        private bool _CheckCase = false;

        /// <summary>
        /// These are the keys in the store. Renaming one makes ReadSettings miss the value saved
        /// under the old name and fall back to the current property value.
        /// </summary>
        private const string KeyCorrectionSettingsCheckCase = "CorrectionSettingsCheckCase";
        private const string KeyCorrectionSettingsShowAnswerIfWrong = "CorrectionSettingsShowAnswerIfWrong";
        private const string KeyCorrectionSettingsSoundIfRight = "CorrectionSettingsSoundIfRight";
        private const string KeyCorrectionSettingsSoundIfWrong = "CorrectionSettingsSoundIfWrong";
        private const string KeyCorrectionCharacterCheckingMode = "CorrectionCharacterCheckingMode";
        private const string KeyCorrectionSeveralAnswers = "CorrectionSeveralAnswers";

        public void ReadSettings()
        {
            // Skipped in design mode so the designer shows the initial values and never resolves
            // the store through IoC.
            if (IsInDesignMode)
            {
                return;
            }

            // The roaming store is resolved again on each call; no reference to it is kept in the
            // object.
            SettingsReadWriterAbstract settings = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;

            CheckCase = settings.ValueAsBool(KeyCorrectionSettingsCheckCase, CheckCase);
            ShowAnswerIfWrong = settings.ValueAsBool(KeyCorrectionSettingsShowAnswerIfWrong, ShowAnswerIfWrong);
            SoundIfRight = settings.ValueAsBool(KeyCorrectionSettingsSoundIfRight, SoundIfRight);
            SoundIfWrong = settings.ValueAsBool(KeyCorrectionSettingsSoundIfWrong, SoundIfWrong);
            // The cast is needed because the enum type is passed to ValueAsEnum at run time as a
            // Type argument.
            CharacterCheckingModeValue = (CharacterCheckingMode)settings.ValueAsEnum(KeyCorrectionCharacterCheckingMode, CharacterCheckingModeValue, typeof(CharacterCheckingMode));
            SeveralAnswersSettingMode = (SeveralAnswersSetting)settings.ValueAsEnum(KeyCorrectionSeveralAnswers, SeveralAnswersSettingMode, typeof(SeveralAnswersSetting));
        }

        /// <summary>
        /// Writes all six values through the store's indexer and overwrites what was stored before.
        /// Enums are handed over as enum values, in the form that ReadSettings reads back with
        /// ValueAsEnum.
        /// </summary>
        public void SaveSettings()
        {
            SettingsReadWriterAbstract settings = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;

            settings[KeyCorrectionSettingsCheckCase] = CheckCase;
            settings[KeyCorrectionSettingsShowAnswerIfWrong] = ShowAnswerIfWrong;
            settings[KeyCorrectionSettingsSoundIfRight] = SoundIfRight;
            settings[KeyCorrectionSettingsSoundIfWrong] = SoundIfWrong;
            settings[KeyCorrectionCharacterCheckingMode] = CharacterCheckingModeValue;
            settings[KeyCorrectionSeveralAnswers] = SeveralAnswersSettingMode;
        }

        /// <summary>
        /// Each setter here only delegates to SetPropertyValue from BaseViewModel. Unlike
        /// QuizSettings, no setter in this class triggers a save.
        /// </summary>
        public CharacterCheckingMode CharacterCheckingModeValue
        {
            get
            {
                return _CharacterCheckingModeValue;
            }
            set
            {
                SetPropertyValue(ref _CharacterCheckingModeValue, value);
            }
        }

        public SeveralAnswersSetting SeveralAnswersSettingMode
        {
            get
            {
                return _SeveralAnswersSettingMode;
            }
            set
            {
                SetPropertyValue(ref _SeveralAnswersSettingMode, value);
            }
        }

        public bool CheckCase
        {
            get
            {
                return _CheckCase;
            }
            set
            {
                SetPropertyValue(ref _CheckCase, value);
            }
        }

        public bool ShowAnswerIfWrong
        {
            get
            {
                return _ShowAnswerIfWrong;
            }
            set
            {
                SetPropertyValue(ref _ShowAnswerIfWrong, value);
            }
        }

        public bool SoundIfRight
        {
            get
            {
                return _SoundIfRight;
            }
            set
            {
                SetPropertyValue(ref _SoundIfRight, value);
            }
        }

        public bool SoundIfWrong
        {
            get
            {
                return _SoundIfWrong;
            }
            set
            {
                SetPropertyValue(ref _SoundIfWrong, value);
            }
        }
    }
}
