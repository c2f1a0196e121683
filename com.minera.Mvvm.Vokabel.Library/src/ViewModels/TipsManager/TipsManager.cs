/*
 * Drives a rotating tips banner. The constructor fixes five tip text ids, with the second one
 * chosen by platform, then advances once, so each new instance shows the tip after the one saved
 * last. The position is kept in roaming settings under LatestUsedTipId and wraps around, and
 * TextLink passes the chosen id to the view. IsVisible starts false when MainSettings.ShowTips is
 * off; CommandCloseTips hides the banner and CommandNextTip advances again.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Utilities;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.TipsManager
{
    public class TipsManager : BaseViewModel
    {
        private const string KeyLatestUsedTipId = "LatestUsedTipId";

        public Strings T
        {
            get
            {
                return Strings.Instance;
            }
        }

        private int[] TipIdList;
        /// <summary>
        /// This value is the fallback handed to ValueAsInt32 when the saved position is read.
        /// </summary>
        private int _TipIdPos = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        public TipsManager()
        {
            TipIdList = new int[]
            {
                Strings.ID.Tips_Tip_01,
                Platform.IsWindowsDesktop ? Strings.ID.Tips_Tip_02_Desktop : Platform.IsWindowsStore ? Strings.ID.Tips_Tip_02_WindowsStore : Strings.ID.Tips_Tip_02_WindowsPhone,
                Strings.ID.Tips_Tip_03,
                Strings.ID.Tips_Tip_04,
                Strings.ID.Tips_Tip_05
            };

            // NextTip runs before the visibility check, so the position advances and is saved even
            // when tips are turned off.
            NextTip();

            if (!IsInDesignMode && !IoC.Resolve<MainSettings>().ShowTips)
            {
                IsVisible = false;
            }
        }

        /// <summary>
        /// Select a tip as the current
        /// </summary>
        protected void NextTip()
        {
            // In design mode nothing is read or saved, and TextLink later starts at the first tip.
            if (IsInDesignMode)
            {
                return;
            }

            SettingsReadWriterAbstract Settings = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;
            // The saved position is read within 0 to Length - 1 and then moved forward modulo the
            // count: a saved 2 gives 3, and a saved 4 gives 0.
            _TipIdPos = Settings.ValueAsInt32(KeyLatestUsedTipId, _TipIdPos, 0, TipIdList.Length - 1);
            _TipIdPos = (_TipIdPos + 1) % TipIdList.Length;

            // The position is written back at once, so the next instance or the next command
            // continues from here.
            Settings[KeyLatestUsedTipId] = _TipIdPos;

            TextLink.TextId = TipIdList[_TipIdPos];
        }

        private TextLinkManager _TextLink;
        public TextLinkManager TextLink
        {
            get
            {
                // Created lazily with the first tip. NextTip then replaces its TextId.
                return _TextLink ?? (_TextLink = new TextLinkManager(TipIdList[0]));
            }
        }

        private bool _IsVisible = true;
        public bool IsVisible
        {
            get
            {
                return _IsVisible;
            }
            set
            {
                SetPropertyValue(ref _IsVisible, value);
            }
        }

        private RelayCommand _CommandCloseTips;
        public RelayCommand CommandCloseTips
        {
            get
            {
                return _CommandCloseTips ?? (_CommandCloseTips = new RelayCommand(ExecuteCommandCloseTips));
            }
        }

        private void ExecuteCommandCloseTips()
        {
            // This only hides this instance; MainSettings.ShowTips is not changed.
            IsVisible = false;
        }

        private RelayCommand _CommandNextTip;
        public RelayCommand CommandNextTip
        {
            get
            {
                return _CommandNextTip ?? (_CommandNextTip = new RelayCommand(ExecuteCommandNextTip));
            }
        }

        private void ExecuteCommandNextTip()
        {
            NextTip();
        }
    }
}
