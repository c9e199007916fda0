// Stand-in for Unity's web access: WWW and UnityWebRequest. A request is finished before the call
// that starts it returns. http/https go through HttpClient; when UNITY_WEB_HOST is set, every
// request goes to that host with the same path and query. file:// URLs are read from disk.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.Host;

namespace UnityEngine
{
    static class WebAccess
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        /// <summary>The body, an error text (null when it went through), and whether the network failed.</summary>
        public static (byte[] data, string error, bool networkError) Fetch(string url)
        {
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile)
                    return (File.ReadAllBytes(uri.LocalPath), null, false);
                if (Engine.webHost != null)
                    uri = new Uri(Engine.webHost + uri.PathAndQuery);
                var response = Task.Run(() => client.GetAsync(uri)).GetAwaiter().GetResult();
                var body = Task.Run(() => response.Content.ReadAsByteArrayAsync()).GetAwaiter().GetResult();
                return response.IsSuccessStatusCode
                    ? (body, null, false)
                    : (body, "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase, false);
            }
            catch (Exception e)
            {
                var inner = e is AggregateException a ? a.InnerException : e;
                return (Array.Empty<byte>(), inner.Message, true);
            }
        }
    }

    public class WWW
    {
        public string text { get; }
        public string error { get; }
        public bool isDone => true;

        public WWW(string url)
        {
            var (data, failure, _) = WebAccess.Fetch(url);
            text = System.Text.Encoding.UTF8.GetString(data);
            error = failure;
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation
    {
        public bool isDone => true;
    }

    public class UnityWebRequest : IDisposable
    {
        readonly string url;

        UnityWebRequest(string url) => this.url = url;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public bool isDone { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var (data, failure, networkError) = WebAccess.Fetch(url);
            downloadHandler.data = data;
            error = failure;
            isNetworkError = networkError;
            isHttpError = failure != null && !networkError;
            isDone = true;
            return new UnityWebRequestAsyncOperation();
        }

        /// <summary>Nothing native to release here.</summary>
        public void Dispose()
        {
        }
    }
}
