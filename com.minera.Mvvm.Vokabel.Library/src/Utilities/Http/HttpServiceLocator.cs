/*
 * Supplies service URIs and action names for version checks and example-book downloads. The two
 * URIs come from a JSON document that is downloaded once from a service locator address and kept
 * in a static field. Each async getter first awaits EnsureHasFetchedData, so the first such call
 * triggers the download. The action names are fixed strings.
 */
using com.minera.Mvvm.Utilities.Json;
using com.minera.Mvvm.Utilities.Uri;
using System;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace com.minera.Mvvm.Vokabel.Library.Utilities.Http
{
    public class HttpServiceLocator
    {
        [DataContract()]
        private class VokabelServiceLocatorData
        {
            [DataMember()]
            public string CheckVersionUri { get; set; }

            [DataMember()]
            public string ExampleDownloadUri { get; set; }
        }

        /// <summary>
        /// Stays null until a download succeeds and is then shared by every caller for the life of
        /// the process.
        /// </summary>
        private static VokabelServiceLocatorData FetchedData;

        public static async Task<string> GetCheckVersionUriAsync()
        {
            await EnsureHasFetchedData();
            return FetchedData.CheckVersionUri;
        }

        public static string CheckVersionAction
        {
            get
            {
                return "CheckVersion";
            }
        }

        public static string IsVersionSupportedAction
        {
            get
            {
                return "IsVersionSupported";
            }
        }

        public static async Task<string> GetExampleDownloadUriAsync()
        {
            await EnsureHasFetchedData();
            return FetchedData.ExampleDownloadUri;
        }

        public static string GetExampleBooksAction
        {
            get
            {
                return "GetExampleBooks";
            }
        }

        public static string GetExampleBookAction
        {
            get
            {
                return "GetExampleBook";
            }
        }

        /// <summary>
        /// Downloads only while FetchedData is null. If the download throws, nothing is assigned
        /// and the next call tries again.
        /// </summary>
        private async static Task EnsureHasFetchedData()
        {
            if (FetchedData == null)
            {
                // When the SERVICE_LOCATOR_URI environment variable is set, it replaces the
                // built-in locator address.
                UriQueryBuilder builder = new UriQueryBuilder(Environment.GetEnvironmentVariable("SERVICE_LOCATOR_URI") ?? "http://www.vocab-services.example/services/servicelocator/vokabel/services");

                FetchedData = await HttpHelper.DownloadJsonObjectAsync<VokabelServiceLocatorData>(builder);
            }
        }
    }
}
