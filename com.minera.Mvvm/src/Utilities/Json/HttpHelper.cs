using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using System.Net.Http;

using com.minera.Mvvm.Utilities.Uri;

namespace com.minera.Mvvm.Utilities.Json
{
    /// <summary>
    /// Simplifies HTTP calls.
    /// </summary>
	public class HttpHelper
	{
        /// <summary>
        /// Read string from HTTP, using string.
        /// </summary>
        /// <param name="builder">URI built with this instance.</param>
        /// <param name="cancelHandler">Handler for cancellation.</param>
        /// <returns>String from the URL.</returns>
        /// <remarks>Throws exceptions if an error occurs.</remarks>
        public static async Task<string> DownloadStringAsync(UriQueryBuilder builder, CancellationTokenSource cancelHandler = null)
        {
            // FormattedUri must be an absolute address. System.Uri throws UriFormatException for a
            // relative or malformed one.
            System.Uri RequestUri = new System.Uri(builder.FormattedUri);

            // A new client for each call, disposed when the download finishes or fails.
            using (HttpClient Client = new HttpClient())
            {
                CancellationTokenRegistration Registration = new CancellationTokenRegistration();

                if (cancelHandler != null)
                {
                    CancellationToken Token = cancelHandler.Token;
                    // Cancelling the source cancels pending requests of this client. That surfaces
                    // as an exception from the await below.
                    Registration = Token.Register(Client.CancelPendingRequests);
                }

                // The registration ends with the download, so a later cancel of the same source
                // does not reach the disposed client.
                using (Registration)
                {
                    // A status code other than success throws HttpRequestException instead of
                    // returning the body.
                    return await Client.GetStringAsync(RequestUri);
                }
            }
        }

        /// <summary>
        /// Read string from HTTP, and deserialize object.
        /// </summary>
        /// <typeparam name="T">Type of the expected object.</typeparam>
        /// <param name="builder">URI built with this instance.</param>
        /// <param name="cancelHandler">Handler for cancellation.</param>
        /// <returns>Object deserialized from the URL's content.</returns>
        /// <remarks>Throws exceptions if an error occurs.</remarks>
        public static async Task<T> DownloadJsonObjectAsync<T>(UriQueryBuilder builder, CancellationTokenSource cancelHandler = null)
        {
            string JsonText = await DownloadStringAsync(builder, cancelHandler);

            // Deserialization uses JsonHelper's type check, so T needs [DataContract] unless it is
            // one of the basic types listed there.
            return JsonHelper.DeserializeObject<T>(JsonText);
        }
    }
}
