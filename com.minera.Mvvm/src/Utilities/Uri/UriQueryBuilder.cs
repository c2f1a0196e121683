using System;
using System.Collections.Generic;
using System.Linq;

namespace com.minera.Mvvm.Utilities.Uri
{
    /// <summary>
    /// Helper for creating a URL for an http request.
    /// </summary>
    public class UriQueryBuilder
    {
        /// <summary>
        /// Constructs new instance.
        /// </summary>
        public UriQueryBuilder() : this(null, null)
        {
        }

        /// <summary>
        /// Constructs new instance with a base URL.
        /// </summary>
        /// <param name="baseurl">Base URL.</param>
        public UriQueryBuilder(string baseurl) : this(baseurl, null)
        {
        }

        /// <summary>
        /// Constructs new instance with a base URL and an action.
        /// </summary>
        /// <param name="baseurl">Base URL.</param>
        /// <param name="action">An action.</param>
        public UriQueryBuilder(string baseurl, string action)
        {
            // Parameters starts empty. If the setter assigns null, QueryString throws.
            Parameters = new Dictionary<string, string>();

            BaseUrl = baseurl;
            Action = action;
        }

        /// <summary>
        /// Sets or returns the base url.
        /// </summary>
        public string BaseUrl { get; set; }

        /// <summary>
        /// Sets or return the name of the action.
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// Sets or returns the dictionary with query parameters.
        /// </summary>
        public Dictionary<string, string> Parameters { get; set; }

        /// <summary>
        /// Returns the URL query string.
        /// </summary>
        public string QueryString
        {
            get
            {
                // Keys and values are percent-escaped, and a null value throws. Order follows
                // dictionary enumeration: {"q":"a b","n":"1"} gives "q=a%20b&n=1".
                var Items = Parameters.Keys.Select(key => string.Format("{0}={1}", System.Uri.EscapeDataString(key), System.Uri.EscapeDataString(Parameters[key]))).ToArray();
                return string.Join("&", Items);
            }
        }

        /// <summary>
        /// Returns the full URL.
        /// </summary>
        public string FormattedUri
        {
            get
            {
                // BaseUrl is used as given. Setting an Action requires a non-null BaseUrl, because
                // EndsWith is called on it below.
                string FormattedUri = this.BaseUrl;

                if (!string.IsNullOrWhiteSpace(this.Action))
                {
                    // Adds a slash only when one is missing: "svc/api" plus "items" gives
                    // "svc/api/items". A leading slash on Action is not trimmed.
                    if (!this.BaseUrl.EndsWith("/"))
                    {
                        FormattedUri += "/";
                    }

                    FormattedUri += this.Action;
                }

                string Query = this.QueryString;
                // "?" is added only when there is at least one parameter. It is appended even if
                // BaseUrl already contains a query.
                if (!string.IsNullOrWhiteSpace(Query))
                {
                    FormattedUri += "?";
                    FormattedUri += Query;
                }

                return FormattedUri;
            }
        }

        /// <summary>
        /// Returns a string representation with the full URL.
        /// </summary>
        /// <returns>A string representation with the full URL.</returns>
        public override string ToString()
        {
            return this.FormattedUri;
        }
    }
}
