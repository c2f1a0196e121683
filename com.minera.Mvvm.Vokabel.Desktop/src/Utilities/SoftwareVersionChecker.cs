/*
 * A view model decides from the update-check interval setting and the last stored check date
 * whether to ask a remote version service for a newer release, and runs that check through an HTTP
 * JSON download. Two state values, the check status and the update status, drive the button text,
 * busy flag, notification visibility and command enablement. Each run puts its cancellation source
 * in a shared field so the cancel command can reach it. The last downloaded result supplies the
 * product URL that the link commands open in the shell.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Utilities.Http;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using com.minera.Mvvm.Utilities.Json;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using com.minera.Mvvm.Utilities.Uri;
using com.minera.Mvvm.Services.Dispatcher;

namespace com.minera.Mvvm.Vokabel.Desktop.Utilities
{
    class SoftwareVersionChecker : BaseViewModel
    {
        /// <summary>
        /// Holds the source of the most recent run so ExecuteCommandCancelCheck can cancel it. It
        /// is replaced at the start of each run and again after a download that was not cancelled.
        /// </summary>
        private CancellationTokenSource _CancellationHandler;

        /// <summary>
        /// Set only after a download that was not cancelled, and kept even when the result is
        /// UnknownApplication. OpenDownloadLink reads ProductUrl from it.
        /// </summary>
        private CheckVersionResult _LatestUpdateData;

        /// <summary>
        /// Only the close command sets this, and nothing here resets it. Once closed, the
        /// notification stays hidden for the life of this instance.
        /// </summary>
        private bool _NotificationIsClosed;

        /// <summary>
        /// Being async void, it returns to the caller at the first await inside
        /// RunSoftwareUpdateCheck and cannot be awaited. Example for OncePerWeek: a last check 6
        /// days ago gives TotalDays 6, which is below 7, so no check runs; at 7 days the check
        /// runs.
        /// </summary>
        public async void Init()
        {
            MainSettings lVokabelSettings = IoC.Resolve<MainSettings>();

            if (lVokabelSettings.SoftwareUpdateCheckIntervall == MainSettings.SoftwareUpdateCheckIntervallEnum.Never)
            {
                return;
            }

            // On first use with nothing stored, the getter saves today. So on a fresh install each
            // of the three timed intervals skips the check: the dates are equal, or the difference
            // is 0 days.
            DateTime latestCheck = LatestUpdateCheck;

            if (lVokabelSettings.SoftwareUpdateCheckIntervall == MainSettings.SoftwareUpdateCheckIntervallEnum.OncePerDay &&
                latestCheck == DateTime.Today)
            {
                return;
            }

            if (lVokabelSettings.SoftwareUpdateCheckIntervall == MainSettings.SoftwareUpdateCheckIntervallEnum.OncePerWeek)
            {
                TimeSpan ts = DateTime.Today - latestCheck;
                // Math.Abs also skips when the stored date is in the future. A date 3 days ahead
                // gives -3, which becomes 3, which is below 7.
                if (Math.Abs(ts.TotalDays) < 7)
                {
                    return;
                }
            }

            if (lVokabelSettings.SoftwareUpdateCheckIntervall == MainSettings.SoftwareUpdateCheckIntervallEnum.OncePerMonth)
            {
                TimeSpan ts = DateTime.Today - latestCheck;
                if (Math.Abs(ts.TotalDays) < 30)
                {
                    return;
                }
            }

            // Reached when the chosen interval has elapsed, or when the setting holds a value
            // other than the four tested above.
            await RunSoftwareUpdateCheck();
        }

        public Strings T
        {
            get { return Strings.Instance; }
        }

        private string KeyLatestSoftwareVersionCheck = "LatestSoftwareVersionCheck";
        /// <summary>
        /// Makes the getter read the settings store only once per instance; later reads return the
        /// cached field.
        /// </summary>
        private bool HasReadLatestUpdateCheck = false;
        private DateTime _LatestUpdateCheck;
        public DateTime LatestUpdateCheck
        {
            get
            {
                if (!HasReadLatestUpdateCheck)
                {
                    HasReadLatestUpdateCheck = true;
                    // DateTime.MinValue is the default when no value is stored, so the check below
                    // treats it as "never checked".
                    _LatestUpdateCheck = IoC.Resolve<ISettingsTypeResolver>().LocalSettings.ValueAsDateTime(KeyLatestSoftwareVersionCheck, DateTime.MinValue);
                    if (_LatestUpdateCheck == DateTime.MinValue)
                    {
                        // Goes through the setter so today's date is also persisted, not only
                        // cached.
                        LatestUpdateCheck = DateTime.Today;
                    }
                }

                return _LatestUpdateCheck;
            }

            set
            {
                // The settings store is written only when SetPropertyValue reports a change, so
                // setting the same day twice writes once.
                if (SetPropertyValue(ref _LatestUpdateCheck, value))
                {
                    IoC.Resolve<ISettingsTypeResolver>().LocalSettings[KeyLatestSoftwareVersionCheck] = _LatestUpdateCheck;
                }
            }
        }

        public bool IsBusy
        {
            get { return CurrentCheckStatus == CheckStatus.Checking; }
        }

        /// <summary>
        /// Precedence: a running check wins, then the update outcome. Status Off falls through to
        /// the plain check command text.
        /// </summary>
        public String ButtonText
        {
            get
            {
                if (IsBusy)
                {
                    return T.SoftwareUpdateCheck_Status_Checking;
                }

                if (CurrentUpdateStatus == UpdateStatus.UpdateAvailible)
                {
                    return T.SoftwareUpdateCheck_Status_UpdateFound;
                }

                if (CurrentUpdateStatus == UpdateStatus.UpToDate)
                {
                    return T.SoftwareUpdateCheck_Status_UpToDate;
                }


                if (CurrentUpdateStatus == UpdateStatus.CheckFailed)
                {
                    return T.SoftwareUpdateCheck_Status_CheckFailed;
                }

                return T.SoftwareUpdateCheck_Command_Check;
            }
        }

        private UpdateStatus _CurrentUpdateStatus = UpdateStatus.Off;

        public UpdateStatus CurrentUpdateStatus
        {
            get
            {
                return _CurrentUpdateStatus;
            }

            private set
            {
                if (SetPropertyValue(ref _CurrentUpdateStatus, value))
                {
                    // ButtonText and NotificationIsVisible are computed from this status, so bound
                    // views must be told to re-read them.
                    NotifyPropertyChanged(() => ButtonText);
                    NotifyPropertyChanged(() => NotificationIsVisible);
                }
            }
        }

        private CheckStatus _CheckStatus = CheckStatus.Off;

        public CheckStatus CurrentCheckStatus
        {
            get
            {
                return _CheckStatus;
            }

            set
            {
                if (SetPropertyValue(ref _CheckStatus, value))
                {
                    NotifyPropertyChanged(() => IsBusy);
                    NotifyPropertyChanged(() => ButtonText);
                    // Cancel's can-execute depends on IsBusy, so both commands are re-evaluated
                    // whenever the check status changes.
                    CommandCancelCheck.RaiseCanExecuteChanged();
                    CommandCheckForUpdate.RaiseCanExecuteChanged();
                }
            }
        }

        private RelayCommand _CommandCheckForUpdate = null;

        public RelayCommand CommandCheckForUpdate
        {
            get
            {
                return _CommandCheckForUpdate ??
                    (_CommandCheckForUpdate = new RelayCommand(ExecuteCommandCheckForUpdate, CanExecuteCommandCheckForUpdate));
            }
        }

        private bool CanExecuteCommandCheckForUpdate()
        {
            // Always enabled because one button serves three roles in
            // ExecuteCommandCheckForUpdate: open link, start check, or cancel.
            return true;
        }

        private async void ExecuteCommandCheckForUpdate()
        {
            // With an update found, the button opens the product page instead of checking again.
            // While busy it cancels.
            if (CurrentUpdateStatus == UpdateStatus.UpdateAvailible && _LatestUpdateData != null)
            {
                OpenDownloadLink();
                return;
            }

            if (!IsBusy)
            {
                await RunSoftwareUpdateCheck();
            }
            else
            {
                ExecuteCommandCancelCheck();
            }
        }

        private void OpenDownloadLink()
        {
            System.Uri lProductUri;
            // Only absolute http or https URLs reach the shell. An unparsable value or any other
            // scheme makes the method return silently.
            if (!System.Uri.TryCreate(_LatestUpdateData.ProductUrl, UriKind.Absolute, out lProductUri) ||
                (lProductUri.Scheme != System.Uri.UriSchemeHttp && lProductUri.Scheme != System.Uri.UriSchemeHttps))
            {
                return;
            }

            ProcessStartInfo lStartInfo = new ProcessStartInfo();
            // Shell execution hands the URL to the system's default handler instead of running it
            // as a program.
            lStartInfo.UseShellExecute = true;
            lStartInfo.FileName = lProductUri.AbsoluteUri;
            Process.Start(lStartInfo);
        }

        private async Task RunSoftwareUpdateCheck()
        {
            // The local copy lets this run test its own token even if a later run has replaced the
            // shared field.
            var lCancellationHandler = new CancellationTokenSource();
            _CancellationHandler = lCancellationHandler;

            try
            {
                // Set before the network call so the busy state, button text and cancel command
                // update at once.
                CurrentCheckStatus = CheckStatus.Checking;

                var checkUri = await HttpServiceLocator.GetCheckVersionUriAsync();
                var lUriBuilder = new UriQueryBuilder(checkUri, HttpServiceLocator.CheckVersionAction);

                UriQueryBuilderHelper.AddSoftwareParameters(lUriBuilder);

                var data = await HttpHelper.DownloadJsonObjectAsync<CheckVersionResult>(lUriBuilder, lCancellationHandler);
                // A cancelled run returns without touching the statuses, since
                // ExecuteCommandCancelCheck has already reset them.
                if (lCancellationHandler.IsCancellationRequested)
                {
                    return;
                }
                // From here both the field and the local point to a new source that no download
                // uses. A later cancel only marks it, and the catch below consults this new
                // source.
                _CancellationHandler = lCancellationHandler = new CancellationTokenSource();

                // Stored, and the check date recorded, before the UnknownApplication test, so an
                // unsupported result still counts as a completed check.
                _LatestUpdateData = data;
                LatestUpdateCheck = DateTime.Today;

                if (data.Result == CheckResult.UnknownApplication)
                {
                    // Routed into the catch below, which reports CheckFailed unless this run's
                    // current source was cancelled.
                    throw new Exception("This software is not supported by the service.");
                }

                // The outcome is applied through the dispatcher service on the UI thread. Any
                // result other than UpdateFound, which here means NoUpdateFound, shows as
                // UpToDate.
                IoC.Resolve<IDispatcherService>().CheckBeginInvokeOnUI(() =>
                {
                    if (data.Result == CheckResult.UpdateFound)
                    {
                        CurrentUpdateStatus = UpdateStatus.UpdateAvailible;
                    }
                    else
                    {
                        CurrentUpdateStatus = UpdateStatus.UpToDate;
                    }

                    CurrentCheckStatus = CheckStatus.Off;
                });
            }
            catch (Exception)
            {
                // Skipped after cancellation because the cancel command has already set the
                // statuses the user should see.
                if (!lCancellationHandler.IsCancellationRequested)
                {
                    CurrentCheckStatus = CheckStatus.Off;
                    CurrentUpdateStatus = UpdateStatus.CheckFailed;
                }
            }
        }

        public enum CheckStatus
        {
            Off,
            Checking
        }

        public enum UpdateStatus
        {
            Off,
            UpToDate,
            UpdateAvailible,
            CheckFailed
        }

        private RelayCommand _CommandCancelCheck = null;

        public RelayCommand CommandCancelCheck
        {
            get
            {
                return _CommandCancelCheck ??
                    (_CommandCancelCheck = new RelayCommand(ExecuteCommandCancelCheck, CanExecuteCommandCancelCheck));
            }
        }

        /// <summary>
        /// Cancel is enabled only while a check is running.
        /// </summary>
        private bool CanExecuteCommandCancelCheck()
        {
            return IsBusy;
        }

        private void ExecuteCommandCancelCheck()
        {
            try
            {
                if (_CancellationHandler != null)
                {
                    _CancellationHandler.Cancel();
                    // The busy state is reset immediately rather than when the download finishes.
                    // A CheckFailed status is cleared so the button offers a fresh check.
                    CurrentCheckStatus = CheckStatus.Off;
                    if (CurrentUpdateStatus == UpdateStatus.CheckFailed)
                    {
                        CurrentUpdateStatus = UpdateStatus.Off;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private RelayCommand _CommandCloseNotification = null;

        public RelayCommand CommandCloseNotification
        {
            get
            {
                return _CommandCloseNotification ??
                    (_CommandCloseNotification = new RelayCommand(ExecuteCommandCloseNotification));
            }
        }

        private void ExecuteCommandCloseNotification()
        {
            // Hides the notification without changing the update status, so the button still
            // offers the download link.
            _NotificationIsClosed = true;
            NotifyPropertyChanged(() => NotificationIsVisible);
        }

        private RelayCommand _CommandOpenDownloadLink = null;

        public RelayCommand CommandOpenDownloadLink
        {
            get
            {
                return _CommandOpenDownloadLink ??
                    (_CommandOpenDownloadLink = new RelayCommand(ExecuteCommandOpenDownloadLink));
            }
        }

        private void ExecuteCommandOpenDownloadLink()
        {
            // Applies the same two guards as ExecuteCommandCheckForUpdate before opening the
            // product page.
            if (CurrentUpdateStatus == UpdateStatus.UpdateAvailible)
            {
                if (_LatestUpdateData != null)
                {
                    OpenDownloadLink();
                }
            }
        }

        public bool NotificationIsVisible
        {
            get
            {
                // Visible only while an update is available and the user has not closed it.
                return !_NotificationIsClosed && (CurrentUpdateStatus == UpdateStatus.UpdateAvailible);
            }
        }

        /// <summary>
        /// Shape of the JSON response that HttpHelper.DownloadJsonObjectAsync deserializes. Only
        /// members marked DataMember take part.
        /// </summary>
        [DataContract]
        public class CheckVersionResult
        {
            [DataMember]
            public CheckResult Result { get; set; }

            [DataMember]
            public string ProductName { get; set; }

            [DataMember]
            public string Platform { get; set; }

            [DataMember]
            public string CurrentVersion { get; set; }

            [DataMember]
            public string ProductUrl { get; set; }

            [DataMember]
            public string DownloadUrl { get; set; }

            [DataMember]
            public string ReleaseDate { get; set; }

            /// <summary>
            /// Not a data member; computed on each read from ReleaseDate.
            /// </summary>
            public DateTime ReleaseDateParsed
            {
                get
                {
                    try
                    {
                        // DateTime.Parse uses the current culture. A null or unparsable string
                        // throws, and the catch returns a fixed fallback value instead.
                        return DateTime.Parse(ReleaseDate);
                    }
                    catch (Exception)
                    {
                        return new DateTime(2000, 1, 1);
                    }
                }
            }
        }

        public enum CheckResult
        {
            /// <summary>
            /// As the first member it has the underlying value zero, which is also the enum's
            /// default value.
            /// </summary>
            UnknownApplication,
            NoUpdateFound,
            UpdateFound
        }
    }
}
