/*
 * Splits a localized tip string into three display pieces, the text before a link, the link
 * caption and the text after it, and runs the action the link names when its command fires. The
 * source text comes from Strings by TextId, or from a fixed sample in design mode, and is split on
 * ';'. The link piece may carry a key in braces, such as {minera-web}. The three pieces are
 * computed on each read rather than stored, so changing TextId or the active language raises
 * change notifications for all three.
 */
namespace com.minera.Mvvm.Vokabel.Library.Utilities
{
    using System;
    using System.Linq;
    using com.minera.Mvvm.Common;
    using com.minera.Mvvm.Services.Process;
    using com.minera.Mvvm.Services.View;
    using com.minera.Mvvm.Utilities;
    using com.minera.Mvvm.Utilities.Uri;
    using com.minera.Mvvm.Vokabel.Library.Resources;
    using com.minera.Mvvm.Vokabel.Library.ViewModels;

    public class TextLinkManager : BaseViewModel
    {
        #region Constructors
        public TextLinkManager(int textId)
        {
            // Assigned to the field directly, so no change notifications fire during construction.
            _TextId = textId;

            Strings strings = Strings.Instance;
            strings.OnActiveLanguageChanged += OnActiveLanguageChanged;
        }
        #endregion

        #region Properties
        private int _TextId;

        public int TextId
        {
            get
            {
                return _TextId;
            }

            set
            {
                if(SetPropertyValue(ref _TextId, value))
                {
                    NotifyPropertyChanged(() => PreText);
                    NotifyPropertyChanged(() => LinkText);
                    NotifyPropertyChanged(() => PostText);
                }
            }
        }
        #endregion

        #region Properties (Readonly)
        public string PreText
        {
            get
            {
                return GetCleanedTipsPart(0);
            }
        }

        public string LinkText
        {
            get
            {
                return GetCleanedTipsPart(1);
            }
        }

        public string PostText
        {
            get
            {
                return GetCleanedTipsPart(2);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Strips a leading brace key. "{minera-web}Example Studio" splits on '}' into two pieces
        /// and gives "Example Studio", while text without '}' comes back whole. Only the second
        /// piece is kept, so any text after a second '}' is dropped.
        /// </summary>
        private string GetCleanedTipsPart(int pos)
        {
            string part = GetTipsPart(pos);

            string[] split = part.Split("}".ToCharArray());

            if (split.Length <= 1)
            {
                return split[0];
            }

            return split[1];
        }

        private string GetTipsPart(int pos)
        {
            string tipText;
            if (BaseViewModel.IsInDesignMode)
            {
                tipText = "Visit;{minera-web}Example Studio;now!";
            }
            else
            {
                tipText = Strings.Instance.GetString(_TextId);
            }

            // Positions past the end return an empty string. A tip with no ';' therefore shows all
            // its text as PreText, with empty link and post text.
            string[] split = tipText.Split(";".ToCharArray());
            if (pos < split.Length)
            {
                return split[pos];
            }
            return "";
        }
        #endregion

        #region Commands
        RelayCommand _CommandLaunchLink;

        public RelayCommand CommandLaunchLink
        {
            get
            {
                return _CommandLaunchLink ?? (_CommandLaunchLink = new RelayCommand(ExecuteCommandLaunchLink));
            }
        }

        void ExecuteCommandLaunchLink()
        {
            // Takes the text before "}" in the link part, for example "{minera-web}Example
            // Studio" gives "minera-web".
            string part = GetTipsPart(1).Split("}".ToArray())[0];
            // Removes the opening brace left over from the key. A link piece with no '}' is used
            // whole, minus any '{' characters, and is trimmed.
            part = part.Replace("{", "").Trim();

            if (part == "minera-web")
            {
                IoC.Resolve<IUriLauncherService>().LaunchUri(Strings.Instance.About_Homepage_Url);
                return;
            }
            else if (part == "minera-email")
            {
                IoC.Resolve<IUriLauncherService>().LaunchUri("mailto:" + Strings.Instance.About_Support_Email);
                return;
            }
            else if (part.StartsWith("http://") || part.StartsWith("https://"))
            {
                IoC.Resolve<IUriLauncherService>().LaunchUri(part);
                return;
            }
            else if(part == "settings")
            {
                // Opens the settings view with the MainSettings instance from the container. Any
                // key that matches none of these branches does nothing.
                IViewOpener view = IoC.Resolve<IViewOpener>();
                view.OpenView(ViewTypes.SettingsView, IoC.Resolve<ViewModels.Settings.MainSettings>());
                return;
            }
        }

        #endregion

        #region Event handlers
        private void OnActiveLanguageChanged(object sender, EventArgs e)
        {
            NotifyPropertyChanged(() => PreText);
            NotifyPropertyChanged(() => LinkText);
            NotifyPropertyChanged(() => PostText);
        }
        #endregion
    }
}
