/*
 * Backs the About dialog. It exposes the shared localized string table as T and the version text,
 * and it offers three commands. OK runs Close, which calls whatever callback the host put in
 * OnViewModelClose. The homepage and email commands resolve an IUriLauncherService from IoC when
 * they run. It also holds a translator list built lazily from every language set, and two
 * TextLinkManager instances that are created on first read and then reused.
 */
using System;
using System.Collections.Generic;
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Services.Process;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Utilities;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Services.Version;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.AboutBox
{
    public class AboutBoxViewModel : BaseViewModel, com.minera.Mvvm.Interfaces.IViewModelCloseEvent
    {
        #region Property OnViewModelClose

        private RelayCommand _CommandOk;

        /// <summary>
        /// The host that shows the dialog sets this. Close invokes it through a null-conditional,
        /// so if nothing is assigned, OK does nothing.
        /// </summary>
        public Action OnViewModelClose { get; set; }

        #endregion

        #region Property T

        /// <summary>
        /// Always returns the shared Strings.Instance, so the URL, email and version format below
        /// come from whatever localized table is current at call time.
        /// </summary>
        public Resources.Strings T
        {
            get
            {
                return Strings.Instance;
            }
        }

        #endregion

        #region Method Close

        private void Close()
        {
            OnViewModelClose?.Invoke();
        }

        #endregion

        #region Property CommandOk

        public RelayCommand CommandOk
        {
            get
            {
                // Created on first read and cached, so every binding that reads CommandOk gets the
                // same RelayCommand instance.
                return _CommandOk ?? (_CommandOk = new RelayCommand(ExecuteCommandOk));
            }
        }

        private void ExecuteCommandOk()
        {
            Close();
        }

        #endregion

        #region Property CommandLaunchHomepage

        private RelayCommand _CommandLaunchHomepage;

        public RelayCommand CommandLaunchHomepage
        {
            get
            {
                return _CommandLaunchHomepage ?? (_CommandLaunchHomepage = new RelayCommand(ExecuteCommandLaunchHomepage));
            }
        }

        private void ExecuteCommandLaunchHomepage()
        {
            // The launcher is resolved from IoC each time the command runs rather than once, so it
            // must be registered before the user clicks, not before construction.
            IoC.Resolve<IUriLauncherService>().LaunchUri(T.About_Homepage_Url);
        }

        #endregion

        #region Property LaunchEmail

        private RelayCommand _CommandLaunchEmail;

        public RelayCommand CommandLaunchEmail
        {
            get
            {
                return _CommandLaunchEmail ?? (_CommandLaunchEmail = new RelayCommand(ExecuteCommandLaunchEmail));
            }
        }

        private void ExecuteCommandLaunchEmail()
        {
            IoC.Resolve<IUriLauncherService>().LaunchEmail(T.About_Support_Email);
        }

        #endregion

        public string VersionString
        {
            get
            {
                // Recomputed on every read. In design mode a fixed literal is formatted in, so the
                // designer never needs an ApplicationVersion registered in IoC.
                return String.Format(T.About_VersionInfo, IsInDesignMode ? "12.34.56.78" : IoC.Resolve<ApplicationVersion>().ToString());
            }
        }

        #region Property Translators

        private List<TranslatorInfo> _Translators;

        public List<TranslatorInfo> Translators
        {
            get
            {
                // Built only on the first read and then cached. Language sets added afterwards
                // will not appear unless the list is replaced through the private setter, which
                // raises a change notification.
                if (_Translators == null)
                {
                    _Translators = new List<TranslatorInfo>();

                    foreach (Strings.LangagueSet langagueSet in Strings.LangagueSets)
                    {
                        string languageCode = langagueSet.LanguageCode;
                        // Turns the set's code into its language name through LanguageCodeData.
                        // That name, not the code, is what ends up in each TranslatorInfo.
                        string language = Models.Speech.LanguageCodeData.FindLanguageCodeData(languageCode).Language;
                        string translator = langagueSet.Strings[302];
                        _Translators.Add(new TranslatorInfo(language, translator));
                    }
                }

                return _Translators;
            }

            private set
            {
                SetPropertyValue(ref _Translators, value, "Translators");
            }
        }

        public class TranslatorInfo
        {
            /// <summary>
            /// The Translators getter passes the language name, not the raw code, as the first
            /// argument.
            /// </summary>
            public TranslatorInfo(string languageCode, string translator)
            {
                LanguageCode = languageCode;
                Translator = translator;
            }

            private string _LanguageCode;
            public string LanguageCode
            {
                get
                {
                    return _LanguageCode;
                }

                set
                {
                    _LanguageCode = value;
                }
            }


            private string _Translator;

            public string Translator
            {
                get
                {
                    return _Translator;
                }

                set
                {
                    _Translator = value;
                }
            }
        }

        #endregion

        private TextLinkManager _FluentLink;

        public TextLinkManager FluentLink
        {
            get
            {
                if (_FluentLink == null)
                {
                    // These ids index the localized string table, matching the Strings[302]
                    // lookup used for translators.
                    _FluentLink = new TextLinkManager(Strings.ID.About_Credits_Fluent);
                }

                return _FluentLink;
            }
        }

        private TextLinkManager _TranslatingInfo;

        public TextLinkManager TranslatingInfo
        {
            get
            {
                if (_TranslatingInfo == null)
                {
                    _TranslatingInfo = new TextLinkManager(Strings.ID.About_Translator_HowTo);
                }

                return _TranslatingInfo;
            }
        }
    }
}
