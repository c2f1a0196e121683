/*
 * Holds the quiz setup and persists it in the roaming settings store: quiz and question counts,
 * question order, requiz rule, include-flag percentage and the direction between the two
 * languages. ReadSettings loads values straight into the fields and then raises a single
 * notification for all properties. Each setter validates, notifies and, on a real change, calls
 * SaveSettings when the public AutoSaveSettings field is true. Language0To1 is the inverse view of
 * Language1To0, and the two share one field.
 */
using System.Runtime.Serialization;
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;

namespace com.minera.Mvvm.Vokabel.Library.Models.Settings
{
    [DataContract]
    public class QuizSettings : BaseViewModel
    {
        /// <summary>
        /// Each member's number equals the percentage in its name, from 0 for Never up to 100 for
        /// Always.
        /// </summary>
        public enum IncludeFlags
        {
            Never = 0,
            Percent10 = 10,
            Percent20 = 20,
            Percent30 = 30,
            Percent40 = 40,
            Percent50 = 50,
            Percent60 = 60,
            Percent70 = 70,
            Percent80 = 80,
            Percent90 = 90,
            Always = 100
        }

        /// <summary>
        /// The defaults 3 and 50 lie inside the Min/Max ranges below. Those ranges bound both the
        /// setters and the reads in ReadSettings.
        /// </summary>
        private int _QuizCount = 3;

        private int _QuestionCount = 50;

        public const int MinQuizCount = 1;
        public const int MaxQuizCount = 10;

        public const int MinQuestionCount = 3;
        public const int MaxQuestionCount = 1000;

        private IncludeFlags _IncludeFlagMode = IncludeFlags.Percent30;

        /// <summary>
        /// _Order and _Requiz start at their enum's zero value; for _Requiz that is Never.
        /// </summary>
        private QuizOrder _Order;

        private const string KeyQuizSettingsQuizCount = "QuizSettingsQuizCount";
        private const string KeyQuizSettingsQuestionCount = "QuizSettingsQuestionCount";
        /// <summary>
        /// The key string is used exactly as written. Changing it would leave values already saved
        /// under it unread.
        /// </summary>
        private const string KeyQuizSettingsIncudeFlagMode = "KeyQuizSettingsIncudeFlagMode";
        private const string KeyQuizSettingsOrder = "QuizSettingsOrder";
        private const string KeyQuizSettingsRequizMode = "QuizSettingsRequizMode";
        private const string KeyQuizSettingsLanguage1To0 = "QuizSettingsLanguage1To0";

        /// <summary>
        /// Public field, false by default. While it is false, property changes stay in memory until
        /// SaveSettings is called explicitly.
        /// </summary>
        public bool AutoSaveSettings = false;

        /// <summary>
        /// Members 1 to 3 carry the number from their name as their value. The other three members
        /// use -2, -1 and 0.
        /// </summary>
        public enum RequizSetting
        {
            AskImmediately = -2,
            AfterEachQuiz = -1,
            Never = 0,
            AfterEachQuizMax1 = 1,
            AfterEachQuizMax2 = 2,
            AfterEachQuizMax3 = 3,
        }

        private RequizSetting _Requiz;

        private bool _Language1To0 = false;

        public void ReadSettings()
        {
            // Skipped in design mode so the designer keeps the initial values and never resolves
            // the store.
            if (IsInDesignMode)
            {
                return;
            }

            SettingsReadWriterAbstract settings = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;

            // Fields are written directly rather than through the setters, so no save fires in the
            // middle of a read even when AutoSaveSettings is true. The Min/Max bounds are passed
            // to ValueAsInt32 in place of the setters' range check.
            _QuizCount = settings.ValueAsInt32(KeyQuizSettingsQuizCount, QuizCount, MinQuizCount, MaxQuizCount);
            _QuestionCount = settings.ValueAsInt32(KeyQuizSettingsQuestionCount, QuestionCount, MinQuestionCount, MaxQuestionCount);
            _Order = (QuizOrder)settings.ValueAsEnum(KeyQuizSettingsOrder, Order, typeof(QuizOrder));
            _Requiz = (RequizSetting)settings.ValueAsEnum(KeyQuizSettingsRequizMode, Requiz, typeof(RequizSetting));
            _IncludeFlagMode = (IncludeFlags)settings.ValueAsEnum(KeyQuizSettingsIncudeFlagMode, IncludeFlagMode, typeof(IncludeFlags));
            // Unlike the other reads, the fallback here is false rather than the current value. A
            // missing key therefore resets the direction so that Language0To1 is true.
            _Language1To0 = settings.ValueAsBool(KeyQuizSettingsLanguage1To0, false);

            // Needed because the field writes above raise no notifications. This one call
            // refreshes every binding, including Language0To1.
            NotifyAllPropertiesChanged();
        }

        public void SaveSettings()
        {
            // AutoSave also calls this method, so each changed property rewrites all six keys, not
            // just its own.
            SettingsReadWriterAbstract settings = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;

            settings[KeyQuizSettingsQuestionCount] = QuestionCount;
            settings[KeyQuizSettingsQuizCount] = QuizCount;
            settings[KeyQuizSettingsIncudeFlagMode] = IncludeFlagMode;
            settings[KeyQuizSettingsOrder] = Order;
            settings[KeyQuizSettingsRequizMode] = Requiz;
            settings[KeyQuizSettingsLanguage1To0] = Language1To0;
        }

        private void AutoSave()
        {
            if(AutoSaveSettings)
            {
                SaveSettings();
            }
        }

        public int QuizCount
        {
            get
            {
                return _QuizCount;
            }
            set
            {
                // Out-of-range values are ignored without error or notification. For example,
                // setting 0 or 11 keeps the previous count.
                if (value >= MinQuizCount && value <= MaxQuizCount)
                {
                    // The save runs only when SetPropertyValue reports a change, so assigning the
                    // current value again does not write to the store.
                    if (SetPropertyValue(ref _QuizCount, value))
                    {
                        AutoSave();
                    }
                }
            }
        }

        public int QuestionCount
        {
            get
            {
                return _QuestionCount;
            }
            set
            {
                // The same rule applies for 3 to 1000: for example, 2 or 1001 is dropped silently.
                if (value >= MinQuestionCount && value <= MaxQuestionCount)
                {
                    if (SetPropertyValue(ref _QuestionCount, value))
                    {
                        AutoSave();
                    }
                }
            }
        }

        public QuizOrder Order
        {
            get
            {
                return _Order;
            }
            set
            {
                if (SetPropertyValue(ref _Order, value))
                {
                    AutoSave();
                }
            }
        }

        public RequizSetting Requiz
        {
            get
            {
                return _Requiz;
            }
            set
            {
                if (SetPropertyValue(ref _Requiz, value))
                {
                    AutoSave();
                }
            }
        }

        public IncludeFlags IncludeFlagMode
        {
            get
            {
                return _IncludeFlagMode;
            }
            set
            {
                if (SetPropertyValue(ref _IncludeFlagMode, value))
                {
                    AutoSave();
                }
            }
        }

        /// <summary>
        /// Has no field of its own and reads and writes the negation of _Language1To0. Setting it
        /// true stores Language1To0 = false and goes through that setter's notification and save.
        /// </summary>
        public bool Language0To1
        {
            get
            {
                return !_Language1To0;
            }
            set
            {
                Language1To0 = !value;
            }
        }

        public bool Language1To0
        {
            get
            {
                return _Language1To0;
            }
            set
            {
                if (SetPropertyValue(ref _Language1To0, value))
                {
                    // Raised explicitly because bindings to Language0To1 would otherwise not learn
                    // that the shared field changed.
                    NotifyPropertyChanged(() => Language0To1);
                    AutoSave();
                }            
            }
        }
    }
}
