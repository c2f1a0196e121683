/*
 * View model for the quiz settings, grouping four settings objects (quiz, correction, speech and
 * result) with option lists for pickers. ReadSettingsAndInit loads all four and then subscribes to
 * their change notifications, so later changes go through AutoSaveSettings. SaveSettings saves
 * each object and lets the IoC-registered QuizSettings reread the store when it is a different
 * instance.
 */
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.Models.Settings;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Utilities;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Settings
{
    public class QuizSettingsViewModel : SettingsBaseViewModel
    {
        private int[] _QuizCountOptions;
        private int[] _QuestionCountOptions;

        public Strings T
        {
            get
            {
                return Strings.Instance;
            }
        }

        /// <summary>
        /// Each object is created here and lives as long as this view model, and the getters below
        /// always return these same instances.
        /// </summary>
        QuizSettings _QuizSettings = new QuizSettings();
        CorrectionSettings _CorrectionSettings = new CorrectionSettings();
        QuizSpeechSettings _QuizSpeechSetting = new QuizSpeechSettings();
        ResultSettings _ResultSettings = new ResultSettings();

        public QuizSettingsViewModel()
        {
        }

        public int[] QuizCountOptions
        {
            get
            {
                // The array is built on first access and cached, so bindings get the same array
                // each time. It offers 1 to 10.
                return _QuizCountOptions ?? (_QuizCountOptions = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 });
            }
        }

        public int[] QuestionCountOptions
        {
            get
            {
                // The question counts offered run from 3 to 1000, with steps that widen as the
                // numbers grow.
                return _QuestionCountOptions ?? (_QuestionCountOptions = new int[] { 3, 5, 10, 15, 20, 25, 30, 40, 50, 60, 70, 80, 90, 100, 150, 200, 250, 500, 1000 });
            }
        }

        public string[] CharacterCheckingModeValues
        {
            get
            {
                return EnumTextHelper.GetStrings(EnumTextHelper.CharacterCheckingModeTexts);
            }
        }

        public string[] SpeechModeValues
        {
            get
            {
                return EnumTextHelper.GetStrings(EnumTextHelper.QuizSpeechModeTexts);
            }
        }

        public string[] QuizOrderTexts
        {
            get
            {
                return EnumTextHelper.GetStrings(EnumTextHelper.QuizOrderTexts);
            }
        }

        public string[] IncludeFlagTexts
        {
            get
            {
                return EnumTextHelper.GetStrings(EnumTextHelper.IncludeFlagTexts);
            }
        }

        public string[] RequizModeTexts
        {
            get
            {
                return EnumTextHelper.GetStrings(EnumTextHelper.RequizModeTexts);
            }
        }

        public string[] SeveralAnswersTexts
        {
            get
            {
                return EnumTextHelper.GetStrings(EnumTextHelper.SeveralAnswersTexts);
            }
        }

        public QuizSettings QuizSettings
        {
            get
            {
                return _QuizSettings;
            }
        }

        public CorrectionSettings CorrectionSettings
        {
            get
            {
                return _CorrectionSettings;
            }
        }

        public QuizSpeechSettings QuizSpeechSetting
        {
            get
            {
                return _QuizSpeechSetting;
            }
        }

        public ResultSettings ResultSettings
        {
            get
            {
                return _ResultSettings;
            }
        }

        public void ReadSettingsAndInit()
        {
            // The settings are read before the handlers are attached, so this first load cannot
            // reach OnSettingChanged and cause a save. Each call to this method adds another
            // subscription.
            ReadSettings();

            _QuizSettings.PropertyChanged += OnSettingChanged;
            _CorrectionSettings.PropertyChanged += OnSettingChanged;
            _ResultSettings.PropertyChanged += OnSettingChanged;
            _QuizSpeechSetting.PropertyChanged += OnSettingChanged;
        }

        /// <summary>
        /// A change to any property of the four objects saves all four, but only when AllowAutoSave
        /// is on.
        /// </summary>
        private void OnSettingChanged(object sender, PropertyChangedEventArgs e)
        {
            AutoSaveSettings();
        }

        public override void ReadSettings()
        {
            if (!IsInDesignMode)
            {
                QuizSettings.ReadSettings();
                CorrectionSettings.ReadSettings();
                ResultSettings.ReadSettings();
                QuizSpeechSetting.ReadSettings();
            }
        }

        public override void SaveSettings()
        {
            QuizSettings.SaveSettings();
            CorrectionSettings.SaveSettings();
            ResultSettings.SaveSettings();
            QuizSpeechSetting.SaveSettings();

            QuizSettings currentQuizSettings;
            currentQuizSettings = IoC.Resolve<QuizSettings>();

            // Only QuizSettings has its IoC-registered instance refreshed here. The other three
            // objects are not reread.
            if (this.QuizSettings != currentQuizSettings && currentQuizSettings != null)
            {
                currentQuizSettings.ReadSettings();
            }
        }

        private delegate void SettingsSavedEventHandler(object sender, EventArgs e);

        enum TextSize { Small, Medium, Large };
    }
}
