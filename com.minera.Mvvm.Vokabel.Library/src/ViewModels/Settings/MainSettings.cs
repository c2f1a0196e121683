/*
 * View model for the app-wide settings, all kept in the roaming settings store. ReadSettings loads
 * every value with auto-save switched off. SaveSettings writes a platform-dependent subset,
 * applies the chosen UI language and makes the IoC-registered instance reread when this is another
 * instance. Each public setter saves at once through AutoSaveSettings when the value really
 * changes and auto-save is on. The UI language is held twice: as a culture code, where "" means
 * the system language, and as a list position, where 0 is that same choice and 1 + i is language
 * set i.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Services.Dialog;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.Models.Speech;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Settings
{
    public class MainSettings : SettingsBaseViewModel
    {
        /// <summary>
        /// These are keys in the roaming store, and ReadSettings and SaveSettings must use the same
        /// key for a value. KeyIsFirstLaunch is written only by ReadSettings.
        /// </summary>
        const string KeyWordLanguage = "LanguageCode";
        const string KeySoftwareUpdateCheckIntervall = "SoftwareUpdateCheckIntervall";
        const string KeyUseLiveTiles = "UseLiveTiles";
        const string KeyUseSpellChecking0 = "UseSpellChecking0";
        const string KeyUseSpellChecking1 = "UseSpellChecking1";
        const string KeyUseSpellCheckingOnNote = "UseSpellCheckingOnNote";
        const string KeyShowSynonymButton = "ShowSynonymButton";
        const string KeyShowTips = "ShowTips";
        const string KeyAutoOpenLastUsedFile = "AutoOpenLastUsedFile";
        const string KeyIsFirstLaunch = "IsFirstLaunch";

        public Strings T
        {
            get
            {
                // Gives bindings access to the shared localized texts through this view model.
                return Strings.Instance;
            }
        }

        // Remember to sync this with the order of the xaml file.
        public enum SoftwareUpdateCheckIntervallEnum { Never, OncePerDay, OncePerWeek, OncePerMonth };

        /// <summary>
        /// The field initializers act as the defaults, because ReadSettings passes each current
        /// value as the fallback for its key.
        /// </summary>
        private bool _IsFirstLaunch = true;
        private SoftwareUpdateCheckIntervallEnum _SoftwareUpdateCheckIntervall = SoftwareUpdateCheckIntervallEnum.OncePerWeek;
        private bool _AutoOpenLastUsedFile = true;
        private bool _UseLiveTiles = true;
        private bool _UseSpellChecking0 = true; // For documents, use spell checking only on main document
        private bool _UseSpellChecking1 = false;
        private bool _UseSpellCheckingOnNote = true;
        private bool _ShowSynonymButton = false;
        private bool _ShowTips = true;

        /// <summary>
        /// Entry 0 is the automatic (system) language, and entry 1 + i names
        /// Strings.LangagueSets[i]. Items are reused rather than replaced when their texts change.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<LanguageOption> _LanguageOptionsStrings = new ObservableCollection<LanguageOption>();
        private string _LanguageCode;
        private int _LanguagePosition;

        private enum TextSize { Small, Medium, Large };

        /// <summary>
        /// One entry in the language list. ToString returns Value, so a control that shows items
        /// without a template displays the text.
        /// </summary>
        public class LanguageOption : BaseViewModel
        {
            private string _Value;

            public string Value
            {
                get
                {
                    return _Value;
                }
                set
                {
                    SetPropertyValue(ref _Value, value);
                }
            }

            public override string ToString()
            {
                return Value;
            }
        }

        public MainSettings()
        {
        }

        /// <summary>
        /// The order matters. ReadSettings computes LanguagePosition before the stored language set
        /// is active. StartUseLanguage then activates it, or the system language.
        /// UpdateLanguagePosition runs again because it reads the position of the active set.
        /// </summary>
        public void ReadSettingsAndSetLanguage()
        {
            ReadSettings();
            StartUseLanguage();
            UpdateLanguagePosition();
        }

        void StartUseLanguage()
        {
            // When the stored code has no support, position 0 is selected and the system language
            // is used instead.
            if (Strings.Instance.SetActiveLanguageSet(LanguageCultureCode) == Strings.LanguageSupportResult.NoSupport)
            {
                LanguagePosition = 0;
                Strings.Instance.SetSystemLanguage();
            }

            // The option texts are rewritten after the language changes, so entry 0 shows
            // T.SettingsLanguageAuto in the language now active.
            UpdateLanguageOptionStrings();

            // This is raised even when the value is unchanged, so bindings on the position refresh
            // after the option texts were rewritten.
            NotifyPropertyChanged(() => LanguagePosition);
        }

        public override void ReadSettings()
        {
            // Setters call AutoSaveSettings. With auto-save off during loading, assigning the
            // stored values neither writes them straight back nor runs SaveSettings midway. The
            // earlier flag is restored at the end rather than forced on.
            bool currentAuto = AllowAutoSave;
            AllowAutoSave = false;

            if (!IsInDesignMode)
            {
                SettingsReadWriterAbstract settingsReadWriterAbstract = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;

                // An empty string marks the automatic choice and is also the result when nothing
                // is stored.
                LanguageCultureCode = settingsReadWriterAbstract.ValueAsString(KeyWordLanguage, "");

                SoftwareUpdateCheckIntervall = settingsReadWriterAbstract.ValueAsEnum<SoftwareUpdateCheckIntervallEnum>(KeySoftwareUpdateCheckIntervall, SoftwareUpdateCheckIntervall);

                AutoOpenLastUsedFile = settingsReadWriterAbstract.ValueAsBool(KeyAutoOpenLastUsedFile, AutoOpenLastUsedFile);

                UseLiveTiles = settingsReadWriterAbstract.ValueAsBool(KeyUseLiveTiles, UseLiveTiles);
                UseSpellChecking0 = settingsReadWriterAbstract.ValueAsBool(KeyUseSpellChecking0, UseSpellChecking0);
                UseSpellChecking1 = settingsReadWriterAbstract.ValueAsBool(KeyUseSpellChecking1, UseSpellChecking1);
                UseSpellCheckingOnNote = settingsReadWriterAbstract.ValueAsBool(KeyUseSpellCheckingOnNote, UseSpellCheckingOnNote);
                ShowSynonymButton = settingsReadWriterAbstract.ValueAsBool(KeyShowSynonymButton, ShowSynonymButton);
                ShowTips = settingsReadWriterAbstract.ValueAsBool(KeyShowTips, ShowTips);
                IsFirstLaunch = settingsReadWriterAbstract.ValueAsBool(KeyIsFirstLaunch, IsFirstLaunch);

                UpdateLanguagePosition();

                // The flag is cleared in the store at once. This instance still reports a first
                // launch, while every later read gets false.
                if (IsFirstLaunch)
                {
                    settingsReadWriterAbstract[KeyIsFirstLaunch] = false;
                }
            }

            AllowAutoSave = currentAuto;
        }

        private void UpdateLanguagePosition()
        {
            // A code that is empty or has no support is reset to "" with position 0. Otherwise the
            // position comes from the active language set, not from LanguageCultureCode itself, so
            // it is only right once that code has been activated.
            if (LanguageCultureCode != "" && Strings.Instance.CheckLanguageSupport(LanguageCultureCode) != Strings.LanguageSupportResult.NoSupport)
            {
                LanguagePosition = 1 + Strings.Instance.GetActiveLanguageSetPosition();
            }
            else
            {
                LanguageCultureCode = "";
                LanguagePosition = 0;
            }
        }

        public override void SaveSettings()
        {
            SettingsReadWriterAbstract settingsReadWriterAbstract =IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;

            // LanguagePosition decides the stored code. For example, position 3 stores
            // LangagueSets[2].LanguageCultureCode, and position 0 stores "".
            if (LanguagePosition > 0)
            {
                LanguageCultureCode = Strings.LangagueSets[LanguagePosition - 1].LanguageCultureCode;
            }
            else
            {
                LanguageCultureCode = "";
            }

            // The new language is applied before it is stored. This can reset LanguagePosition to
            // 0 when the code has no support.
            StartUseLanguage();

            settingsReadWriterAbstract[KeyWordLanguage] = LanguageCultureCode;

            // Desktop stores only the update interval and auto-open values, and other platforms
            // store only live tiles and spell checking. Values of the other group stay in memory
            // but are not written.
            if (Platform.IsWindowsDesktop)
            {
                settingsReadWriterAbstract[KeySoftwareUpdateCheckIntervall] = SoftwareUpdateCheckIntervall;

                settingsReadWriterAbstract[KeyAutoOpenLastUsedFile] = AutoOpenLastUsedFile;
            }
            else
            {
                settingsReadWriterAbstract[KeyUseLiveTiles] = UseLiveTiles;

                settingsReadWriterAbstract[KeyUseSpellChecking0] = UseSpellChecking0;
                settingsReadWriterAbstract[KeyUseSpellChecking1] = UseSpellChecking1;
                settingsReadWriterAbstract[KeyUseSpellCheckingOnNote] = UseSpellCheckingOnNote;
            }

            settingsReadWriterAbstract[KeyShowSynonymButton] = ShowSynonymButton;
            settingsReadWriterAbstract[KeyShowTips] = ShowTips;

            MainSettings currentMainSettings;
            // If the IoC-registered instance differs from this one, it rereads the store so the
            // rest of the app sees the saved values. A null result is skipped.
            currentMainSettings = IoC.Resolve<MainSettings>();

            if (this != currentMainSettings && currentMainSettings != null)
            {
                currentMainSettings.ReadSettings();
            }
        }

        public bool IsFirstLaunch
        {
            get
            {
                return _IsFirstLaunch;
            }

            private set
            {
                SetPropertyValue(ref _IsFirstLaunch, value, "IsFirstLaunch");
            }
        }

        /// <summary>
        /// A value that will be stored in a roaming setting.
        /// </summary>
        public SoftwareUpdateCheckIntervallEnum SoftwareUpdateCheckIntervall
        {
            get
            {
                return _SoftwareUpdateCheckIntervall;
            }

            set
            {
                // SetPropertyValue returns true only when the value changed, and only then is a
                // save attempted. AutoSaveSettings still skips the save while AllowAutoSave is
                // off. The setters below follow the same pattern.
                if (SetPropertyValue(ref _SoftwareUpdateCheckIntervall, value, "SoftwareUpdateCheckIntervall"))
                {
                    AutoSaveSettings();
                }
            }
        }

        public string[] SoftwareUpdateCheckIntervallValues
        {
            get
            {
                return EnumTextHelper.GetStrings(EnumTextHelper.SoftwareUpdateCheckIntervallTexts);
            }
        }

        /// <summary>
        /// A value that will be stored in a roaming setting.
        /// </summary>
        public bool AutoOpenLastUsedFile
        {
            get
            {
                return _AutoOpenLastUsedFile;
            }

            set
            {
                if (SetPropertyValue(ref _AutoOpenLastUsedFile, value, "AutoOpenLastUsedFile"))
                {
                    AutoSaveSettings();
                }
            }
        }

        /// <summary>
        /// A value that will be stored in a roaming setting.
        /// </summary>
        public bool UseLiveTiles
        {
            get
            {
                return _UseLiveTiles;
            }

            set
            {
                if (SetPropertyValue(ref _UseLiveTiles, value, "UseLiveTiles"))
                {
                    AutoSaveSettings();
                }
            }
        }

        /// <summary>
        /// A value that will be stored in a roaming setting.
        /// </summary>
        public bool UseSpellChecking0
        {
            get
            {
                return _UseSpellChecking0;
            }

            set
            {
                if (SetPropertyValue(ref _UseSpellChecking0, value, "UseSpellChecking0"))
                {
                    AutoSaveSettings();
                }
            }
        }

        /// <summary>
        /// A value that will be stored in a roaming setting.
        /// </summary>
        public bool UseSpellChecking1
        {
            get
            {
                return _UseSpellChecking1;
            }

            set
            {
                if (SetPropertyValue(ref _UseSpellChecking1, value, "UseSpellChecking1"))
                {
                    AutoSaveSettings();
                }
            }
        }

        /// <summary>
        /// A value that will be stored in a roaming setting.
        /// </summary>
        public bool UseSpellCheckingOnNote
        {
            get
            {
                return _UseSpellCheckingOnNote;
            }

            set
            {
                if (SetPropertyValue(ref _UseSpellCheckingOnNote, value, "UseSpellCheckingOnNote"))
                {
                    AutoSaveSettings();
                }
            }
        }

        /// <summary>
        /// A value that will be stored in a roaming setting.
        /// </summary>
        public bool ShowSynonymButton
        {
            get
            {
                return _ShowSynonymButton;
            }

            set
            {
                if (SetPropertyValue(ref _ShowSynonymButton, value, "ShowSynonymButton"))
                {
                    AutoSaveSettings();
                }
            }
        }

        /// <summary>
        /// A value that will be stored in a roaming setting.
        /// </summary>
        public bool ShowTips
        {
            get
            {
                return _ShowTips;
            }

            set
            {
                if (SetPropertyValue(ref _ShowTips, value, "ShowTips"))
                {
                    AutoSaveSettings();
                }
            }
        }

        /// <summary>
        /// This is changed only from inside, by ReadSettings, UpdateLanguagePosition and
        /// SaveSettings. The UI picks a language through LanguagePosition.
        /// </summary>
        public string LanguageCultureCode
        {
            get
            {
                return _LanguageCode;
            }

            private set
            {
                SetPropertyValue(ref _LanguageCode, value, "LanguageCultureCode");
            }
        }

        public int LanguagePosition
        {
            get
            {
                return _LanguagePosition;
            }

            set
            {
                // A changed position can save at once, and SaveSettings derives the code from it
                // and applies it.
                if (SetPropertyValue(ref _LanguagePosition, value, "LanguagePosition"))
                {
                    AutoSaveSettings();
                }
            }
        }

        public ObservableCollection<LanguageOption> LanguageOptionsStrings
        {
            get
            {
                // The list is filled on first read while still empty.
                if (_LanguageOptionsStrings.Count <= 0)
                {
                    UpdateLanguageOptionStrings();
                }

                return _LanguageOptionsStrings;
            }

            set
            {
                SetPropertyValue(ref _LanguageOptionsStrings, value, "LanguageOptionsStrings");
            }
        }

        private void UpdateLanguageOptionStrings()
        {
            // The collection grows to one entry more than the number of language sets and never
            // shrinks. Existing items only get new Value texts, and each change raises a
            // notification through SetPropertyValue.
            while (_LanguageOptionsStrings.Count < Strings.LangagueSets.Length + 1)
            {
                _LanguageOptionsStrings.Add(new LanguageOption());
            }

            _LanguageOptionsStrings[0].Value = T.SettingsLanguageAuto;

            for (int i = 0; i < Strings.LangagueSets.Length; i++)
            {
                // The displayed name is looked up by LanguageCode, while saving uses the same
                // set's LanguageCultureCode.
                LanguageCodeData languageCodeData = LanguageCodeData.FindLanguageCodeData(Strings.LangagueSets[i].LanguageCode);

                _LanguageOptionsStrings[1 + i].Value = languageCodeData.Language;
            }
        }

        private RelayCommand _ClearRecentFiles;

        /// <summary>
        /// This is the command that clears the list of recent files.
        /// </summary>
        public RelayCommand ClearRecentFiles
        {
            get
            {
                // The command is created once on first use and then cached.
                return _ClearRecentFiles ?? (_ClearRecentFiles = new RelayCommand(ExecuteClearRecentFilesCommand));
            }
        }

        private async void ExecuteClearRecentFilesCommand()
        {
            // Windows Phone gets a Yes/No dialog, and other platforms get Yes/No/Cancel. In both
            // cases only Yes clears the recent files list, so any other button leaves it as it is.
            if(Platform.IsWindowsPhone)
            {
                DialogManagerButton button = await IoC.Resolve<IDialogManager>().OpenYesNoDialogAsync(
                    T.SettingsDialogClearRecentTitle,
                    T.SettingsDialogClearRecentMessage,
                    T.GeneralButtonYes,
                    T.GeneralButtonNo,
                    DialogManagerImage.Question,
                    DialogManagerButton.No,
                    DialogManagerButton.No);

                if (button == DialogManagerButton.Yes)
                {
                    IoC.Resolve<ISettingsTypeResolver>().RecentFiles.ClearRecentFiles();
                }
            }
            else
            {
                DialogManagerButton button = await IoC.Resolve<IDialogManager>().OpenYesNoCancelDialogAsync(
                    T.SettingsDialogClearRecentTitle,
                    T.SettingsDialogClearRecentMessage,
                    T.GeneralButtonYes,
                    T.GeneralButtonNo,
                    T.GeneralButtonCancel,
                    DialogManagerImage.Question,
                    DialogManagerButton.No,
                    DialogManagerButton.Cancel);

                if (button == DialogManagerButton.Yes)
                {
                    IoC.Resolve<ISettingsTypeResolver>().RecentFiles.ClearRecentFiles();
                }
            }
        }

        private delegate void SettingsSavedEventHandler(object sender, EventArgs e);
    }
}
