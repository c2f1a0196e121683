/*
 * Runs the update check and HttpHelper against the service whose address StubServiceFixture puts
 * in SERVICE_LOCATOR_URI. The first test registers a running version in IoC before the checker is
 * built, then compares the button text and the notice. The second reuses one
 * CancellationTokenSource for two downloads and cancels it afterwards.
 */
using com.minera.Mvvm.Services.Version;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Utilities.Json;
using com.minera.Mvvm.Utilities.Uri;
using com.minera.Mvvm.Vokabel.Desktop.Utilities;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace com.minera.Mvvm.Vokabel.Tests.Online
{
    [Collection("StubService")]
    public class SoftwareVersionCheckTests
    {
        /// <summary>
        /// stubs/VokabelService/product.json offers version 2.0.0.0.
        /// </summary>
        [Theory]
        [InlineData(1, true)]
        [InlineData(2, false)]
        public void A_newer_version_gives_update_available_and_the_notice(int runningMajor, bool updateFound)
        {
            new TestApp();
            IoC.Register(new ApplicationVersion { Major = runningMajor });

            SoftwareVersionChecker checker = new SoftwareVersionChecker();
            checker.CommandCheckForUpdate.Execute(null);
            TestApp.WaitFor(() => !checker.IsBusy);

            Assert.Equal(updateFound ? checker.T.SoftwareUpdateCheck_Status_UpdateFound : checker.T.SoftwareUpdateCheck_Status_UpToDate, checker.ButtonText);
            Assert.Equal(updateFound, checker.NotificationIsVisible);
        }

        [Fact]
        public async Task One_cancel_source_kept_over_several_downloads_cancels_cleanly_after_them()
        {
            CancellationTokenSource cancel = new CancellationTokenSource();
            UriQueryBuilder locator = new UriQueryBuilder(Environment.GetEnvironmentVariable("SERVICE_LOCATOR_URI"));

            await HttpHelper.DownloadStringAsync(locator, cancel);
            await HttpHelper.DownloadStringAsync(locator, cancel);

            // The test passes as long as Cancel throws nothing once both downloads that shared the
            // source have finished.
            cancel.Cancel();
        }
    }
}
