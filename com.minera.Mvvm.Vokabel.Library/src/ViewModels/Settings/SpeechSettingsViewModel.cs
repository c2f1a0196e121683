/*
 * Backs the speech settings view for one language. It lists the installed voices after an empty
 * "no voice" entry, offers seven fixed speech rates and a 0–100 volume, and starts from whatever
 * SpeechSettings holds for that language. Changing the voice, rate or volume calls the inherited
 * AutoSaveSettings and stops any speech in progress. SaveSettings turns the current choice into a
 * SpeechSettingItem, with volume scaled to 0–1, and passes it to SpeechSettings.Add. In design
 * mode, fixed sample voices take the place of the speech services.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Services.Speech;
using System.Collections.ObjectModel;
using System.Linq;
using com.minera.Mvvm.Vokabel.Library.Utilities;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Settings
{
    public class SpeechSettingsViewModel : SettingsBaseViewModel
    {
        /// <summary>
        /// These are the two ends of the speed list; a rate can only be chosen from that list.
        /// </summary>
        public const double MinRate = 0.32;
        public const double MaxRate = 3;

        /// <summary>
        /// Volume uses this 0–100 scale here and is divided by MaxVolume when spoken or saved, so
        /// 100 becomes 1.0.
        /// </summary>
        public const double MinVolume = 0;
        public const double MaxVolume = 100;

        private string _Language;
        private ObservableCollection<SpeechSettingsViewModelSpeedItem> _SpeedItems = new ObservableCollection<SpeechSettingsViewModelSpeedItem>();
        private ObservableCollection<SpeechData> _Voices;
        private SpeechData _SelectedVoice;
        private double _Volume;
        private SpeechSettingsViewModelSpeedItem _SelectedRateItem;
        private string _SampleText;

        /// <summary>
        /// Constructor
        /// </summary>
        public SpeechSettingsViewModel()
            : this("TestLanguage")
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SpeechSettingsViewModel(string language, string sampleText = null)
        {
            _Language = language;
            _SampleText = sampleText ?? T.SpeechSettings_DefaultSampleText;

            _Voices = new ObservableCollection<SpeechData>();
            // The "no voice" entry with an empty Id stays at index 0. VoiceIsSelected and
            // CanExecuteCommandTestSpeech rely on it being first.
            _Voices.Add(new SpeechData("", Strings.Instance.SpeechSettings_NoVoice, false, "", ""));
            _SelectedVoice = _Voices[0];

            _SpeedItems.Add(new SpeechSettingsViewModelSpeedItem(T.SpeechSettings_Speed_ExstremeSlow, MinRate));
            _SpeedItems.Add(new SpeechSettingsViewModelSpeedItem(T.SpeechSettings_Speed_VerySlow, 0.60));
            _SpeedItems.Add(new SpeechSettingsViewModelSpeedItem(T.SpeechSettings_Speed_Slow, 0.80));
            _SpeedItems.Add(new SpeechSettingsViewModelSpeedItem(T.SpeechSettings_Speed_Normal, 1));
            _SpeedItems.Add(new SpeechSettingsViewModelSpeedItem(T.SpeechSettings_Speed_Fast, 1.5));
            _SpeedItems.Add(new SpeechSettingsViewModelSpeedItem(T.SpeechSettings_Speed_VeryFast, 2));
            _SpeedItems.Add(new SpeechSettingsViewModelSpeedItem(T.SpeechSettings_Speed_ExstremelyFast, MaxRate));
            // Index 3 is the Normal rate of 1, the default when nothing is saved.
            _SelectedRateItem = _SpeedItems[3];
            _Volume = MaxVolume;

            // FindSpeechSetting is called with save left at true, so just opening this view can
            // move a language from beyond the ten saved slots to the front and rewrite local
            // settings.
            if (!IsInDesignMode)
            {
                // Find the current speech setting
                SpeechSettings.SpeechSettingItem SpeechSettingItem = IoC.Resolve<SpeechSettings>().FindSpeechSetting(language);

                // Get the list over languages.
                foreach (SpeechData Voice in IoC.Resolve<ISpeechService>().GetInstalledVoices())
                {
                    // Voice ids are compared with plain Equals, which is case-sensitive. If no
                    // installed voice matches, "no voice" stays selected.
                    _Voices.Add(Voice);

                    // Select the current voice
                    if (SpeechSettingItem != null &&
                        SpeechSettingItem.ID.Equals(Voice.Id))
                    {
                        _SelectedVoice = Voice;
                    }
                }


                if (SpeechSettingItem != null)
                {
                    // Select the current speech setting
                    foreach (var SpeedItem in _SpeedItems)
                    {
                        // The rates are compared for exact equality. A saved rate that equals none
                        // of the seven values leaves Normal selected.
                        if (SpeechSettingItem.Rate == SpeedItem.Value)
                        {
                            _SelectedRateItem = SpeedItem;
                            break;
                        }
                    }

                    // Get the volume from the save
                    double NewVolume = SpeechSettingItem.Volume * MaxVolume;
                    // The stored fraction is scaled back, so 0.75 becomes 75. A result outside
                    // 0–100 is ignored and full volume is kept.
                    if (NewVolume >= 0 && NewVolume <= MaxVolume)
                    {
                        _Volume = NewVolume;
                    }

                }
            }
            else
            {
                // These are design-time sample voices; English is preselected.
                _Voices.Add(new SpeechData("g", "German", true, "ggg", "de"));
                _Voices.Add(new SpeechData("e", "English", true, "eee", "en"));
                _Voices.Add(new SpeechData("se", "Swedish", true, "sv", "se"));
                _SelectedVoice = _Voices[1];
            }
        }

        public Strings T
        {
            get
            {
                return Strings.Instance;
            }
        }

        public ObservableCollection<SpeechSettingsViewModelSpeedItem> SpeedItems
        {
            get
            {
                return _SpeedItems;
            }
            private set
            {
                SetPropertyValue(ref _SpeedItems, value);
            }
        }

        public string Language
        {
            get
            {
                return _Language;
            }
        }

        public ObservableCollection<SpeechData> Voices
        {
            get
            {
                return _Voices;
            }
        }

        public bool VoiceIsSelected
        {
            get
            {
                // This is a reference comparison with the placeholder entry, so any installed
                // voice counts as selected.
                return _SelectedVoice != _Voices[0];
            }
        }

        public SpeechData SelectedVoice
        {
            get
            {
                return _SelectedVoice;
            }
            set
            {
                // Only a real change sends notifications, autosaves and stops speech.
                // VoiceIsSelected and the test command are refreshed before the save.
                if (SetPropertyValue(ref _SelectedVoice, value))
                {
                    NotifyPropertyChanged(() => VoiceIsSelected);
                    CommandTestSpeech.RaiseCanExecuteChanged();

                    // Autosave setting
                    AutoSaveSettings();

                    StopSpeak();
                }
            }
        }

        public double Volume
        {
            get
            {
                return _Volume;
            }
            set
            {
                if (SetPropertyValue(ref _Volume, value))
                {
                    // Autosave setting
                    AutoSaveSettings();
                }

                // Unlike SelectedVoice, speech is stopped here even when the value did not change.
                StopSpeak();
            }
        }

        public SpeechSettingsViewModelSpeedItem SelectedRateItem
        {
            get
            {
                return _SelectedRateItem;
            }
            set
            {
                if (SetPropertyValue(ref _SelectedRateItem, value))
                {
                    // Autosave setting
                    AutoSaveSettings();
                }

                StopSpeak();
            }
        }

        public string SampleText
        {
            get
            {
                return _SampleText;
            }
            set
            {
                SetPropertyValue(ref _SampleText, value);
                // Whether the test command is enabled depends on the text, so the command is
                // re-queried on every set.
                CommandTestSpeech.RaiseCanExecuteChanged();
            }
        }

        private RelayCommand _CommandTestSpeech;
        public RelayCommand CommandTestSpeech
        {
            get
            {
                return _CommandTestSpeech ?? (_CommandTestSpeech = new RelayCommand(ExecuteCommandTestSpeech, CanExecuteCommandTestSpeech));
            }
        }

        private bool CanExecuteCommandTestSpeech()
        {
            // The placeholder has an empty Id, so the test is disabled while "no voice" is
            // selected.
            if (string.IsNullOrWhiteSpace(SelectedVoice.Id))
            {
                return false;
            }

            return !string.IsNullOrEmpty(_SampleText);
        }

        private void ExecuteCommandTestSpeech()
        {
            // The volume is passed in the same 0–1 scale that SaveSettings stores, for example 50
            // becomes 0.5. The rate is passed unchanged.
            SpeechHelper.Speech(SampleText, SelectedVoice.Id, true, SelectedRateItem.Value, _Volume / MaxVolume);
        }

        public override void SaveSettings()
        {
            base.SaveSettings();

            // Add replaces any entry for this Language, moves it to the front, saves all slots and
            // raises OnSpeechSettingChanged. With "no voice" selected the stored ID is empty,
            // which HasActiveSpeechSetting reads as no active setting.
            IoC.Resolve<SpeechSettings>().Add(new SpeechSettings.SpeechSettingItem(SelectedVoice.Id, Language, SelectedRateItem.Value, _Volume / MaxVolume));
        }

        private void StopSpeak()
        {
            IoC.Resolve<ISpeechService>().Stop();
        }

        /// <summary>
        /// Used for speed list box.
        /// </summary>
        public class SpeechSettingsViewModelSpeedItem
        {
            private readonly string _Description;
            private readonly double _Value;

            /// <summary>
            /// Pairs a localized caption with a rate value. ToString returns the caption, so a list
            /// shown without a template displays it.
            /// </summary>
            public SpeechSettingsViewModelSpeedItem(string description, double value)
            {
                _Description = description;
                _Value = value;
            }

            public string Description
            {
                get
                {
                    return _Description;
                }
            }

            public double Value
            {
                get
                {
                    return _Value;
                }
            }

            /// <summary>
            /// ToString
            /// </summary>
            public override string ToString()
            {
                return Description;
            }
        }

        private RelayCommand _CommandLaunchInstallVoicesInfo;
        public RelayCommand CommandLaunchInstallVoicesInfo
        {
            get
            {
                return _CommandLaunchInstallVoicesInfo ?? (_CommandLaunchInstallVoicesInfo = new RelayCommand(ExecuteCommandLaunchInstallVoicesInfo));
            }
        }

        private void ExecuteCommandLaunchInstallVoicesInfo()
        {
            // Opens the link kept in the localized strings through the URI launcher service.
            IoC.Resolve<com.minera.Mvvm.Services.Process.IUriLauncherService>().LaunchUri(T.Support_InstallLanguagePackLink);
        }
    }
}
