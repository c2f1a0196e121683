// Stand-in for the program's web service: the service locator, the example word books and the
// software update check, answered from the files next to this program (product.json and
// examples/*.gls). It listens on the loopback address only.
//
//     dotnet VokabelService.dll <port>
//
// The program finds it through SERVICE_LOCATOR_URI=http://127.0.0.1:<port>/services.
using com.minera.Mvvm.Utilities.Json;
using com.minera.Mvvm.Vokabel.Library.Models.Speech;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using com.minera.Mvvm.Vokabel.Library.ViewModels.OpenExample;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace com.minera.Mvvm.Vokabel.Stubs
{
    /// <summary>
    /// What HttpServiceLocator reads.
    /// </summary>
    [DataContract]
    class ServiceLocatorData
    {
        [DataMember]
        public string CheckVersionUri { get; set; }

        [DataMember]
        public string ExampleDownloadUri { get; set; }
    }

    /// <summary>
    /// What SoftwareVersionChecker reads. product.json holds all but Result: the latest version on
    /// offer.
    /// </summary>
    [DataContract]
    class CheckVersionResult
    {
        /// <summary>
        /// 0 UnknownApplication, 1 NoUpdateFound, 2 UpdateFound.
        /// </summary>
        [DataMember]
        public int Result { get; set; }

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
    }

    static class Program
    {
        static readonly string ExamplesFolder = Path.Combine(AppContext.BaseDirectory, "examples");

        static void Main(string[] args)
        {
            string root = "http://127.0.0.1:" + args[0] + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(root);
            listener.Start();
            Console.WriteLine("Service locator: " + root + "services");

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, root);
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    Console.WriteLine(context.Request.Url + ": " + e.Message);
                }
                context.Response.Close();
            }
        }

        /// <summary>
        /// The last path segment is the action that UriQueryBuilder appends to the base address.
        /// </summary>
        static void Answer(HttpListenerContext context, string root)
        {
            NameValueCollection query = context.Request.QueryString;
            object reply;
            switch (context.Request.Url.Segments.Last())
            {
                case "services":
                    reply = new ServiceLocatorData { CheckVersionUri = root + "version", ExampleDownloadUri = root + "examples" };
                    break;
                case "IsVersionSupported":
                    reply = query["protocolVersion"] == "1.0";
                    break;
                case "GetExampleBooks":
                    reply = Directory.GetFiles(ExamplesFolder).Select(ReadViewFileData).ToArray();
                    break;
                case "GetExampleBook":
                    string file = Directory.GetFiles(ExamplesFolder).First(f => IdOf(f) == Guid.Parse(query["id"]));
                    reply = new VokabelBookDataDto { VokabelBookID = IdOf(file), FileData = Convert.ToBase64String(File.ReadAllBytes(file)) };
                    break;
                case "CheckVersion":
                    reply = CheckVersion(query);
                    break;
                default:
                    context.Response.StatusCode = 404;
                    return;
            }

            byte[] body = Encoding.UTF8.GetBytes(JsonHelper.Serialize(reply));
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>
        /// The same file always gets the same id.
        /// </summary>
        static Guid IdOf(string file)
        {
            return new Guid(MD5.HashData(Encoding.UTF8.GetBytes(Path.GetFileName(file))));
        }

        /// <summary>
        /// The header of a word book, read with the program's own reader. A language name found in
        /// the program's language list is sent as its code; the version is the file format's.
        /// </summary>
        static ViewFileData ReadViewFileData(string file)
        {
            Book book = new Book();
            book.ReadFile(File.ReadAllBytes(file));

            return new ViewFileData
            {
                VokabelBookID = IdOf(file),
                Header0 = book.Language0,
                LanguageCode0 = CodeOf(book.Language0),
                IsPureLanguage0 = CodeOf(book.Language0) != "",
                Header1 = book.Language1,
                LanguageCode1 = CodeOf(book.Language1),
                IsPureLanguage1 = CodeOf(book.Language1) != "",
                Author = book.Author,
                Comment = book.Comment,
                Filename = Path.GetFileName(file),
                ItemCount = book.Words.Count,
                Version = File.ReadLines(file).First().Replace("Vokabel ", ""),
                ReleaseDate = File.GetLastWriteTimeUtc(file).ToString("yyyy-MM-dd")
            };
        }

        static string CodeOf(string language)
        {
            return LanguageCodeData.GetLanguageCodeData().Where(l => string.Equals(l.Language, language, StringComparison.OrdinalIgnoreCase)).Select(l => l.LanguageCode).FirstOrDefault() ?? "";
        }

        /// <summary>
        /// Judges the product, platform and version that UriQueryBuilderHelper.AddSoftwareParameters
        /// sends against product.json.
        /// </summary>
        static CheckVersionResult CheckVersion(NameValueCollection query)
        {
            CheckVersionResult latest = JsonHelper.DeserializeObject<CheckVersionResult>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "product.json")));
            if (query["product"] != latest.ProductName || query["platform"] != latest.Platform)
            {
                latest.Result = 0;
            }
            else
            {
                latest.Result = System.Version.Parse(query["version"]) < System.Version.Parse(latest.CurrentVersion) ? 2 : 1;
            }

            return latest;
        }
    }
}
