// Stands in for Unity's WWW and UnityEngine.Networking: real requests with HttpClient (and local files), through the player's host map.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using StandIn;

namespace StandIn
{
    /// <summary>One GET, by HttpClient or from a local file.</summary>
    internal class Fetch
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        readonly Task task;
        readonly float due = UnityEngine.Time.time + Host.Latency;
        public byte[] data;
        public long status;
        public string error;
        public bool isDone => task.IsCompleted && UnityEngine.Time.time >= due;

        public Fetch(string url)
        {
            task = Run(Host.MapUrl(url));
            Host.Awaits(task, due);
        }

        async Task Run(string url)
        {
            try
            {
                if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri)) throw new Exception("Malformed URL " + url);
                if (uri.IsFile)
                {
                    data = await File.ReadAllBytesAsync(uri.LocalPath);
                    status = 200;
                    return;
                }
                using (HttpResponseMessage response = await client.GetAsync(uri))
                {
                    status = (long)response.StatusCode;
                    data = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + status + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                status = 0;
                data = null;
            }
        }
    }
}

namespace UnityEngine
{
    public class WWW : IDisposable, IWait
    {
        readonly Fetch fetch;
        public WWW(string url) { fetch = new Fetch(url); }
        public bool isDone => fetch.isDone;
        public string error => fetch.error;
        public byte[] bytes => fetch.data ?? new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public void Dispose() { }
        bool IWait.keepWaiting => !fetch.isDone;
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { done = () => request.isDone; }
    }

    public class UnityWebRequest : IDisposable
    {
        readonly string url;
        Fetch fetch;
        bool handled;

        public UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri) { downloadHandler = new DownloadHandler() };

        public DownloadHandler downloadHandler { get; set; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            fetch = new Fetch(url);
            return new UnityWebRequestAsyncOperation(this);
        }

        /// <summary>Done once the answer has been handed to the download handler.</summary>
        public bool isDone
        {
            get
            {
                if (fetch == null || !fetch.isDone) return false;
                if (!handled)
                {
                    handled = true;
                    // The answer's body, whatever its status, as Unity hands it on.
                    if (fetch.data != null) downloadHandler?.Receive(fetch.data);
                }
                return true;
            }
        }

        public bool isNetworkError => isDone && fetch.status == 0;
        public bool isHttpError => isDone && fetch.status >= 400;
        public string error => isDone ? fetch.error : null;
        /// <summary>
        /// Progress jumps from 0 to 1 in this stub, whereas Unity reports fractional values while
        /// the body is arriving.
        /// </summary>
        public float downloadProgress => isDone ? 1 : 0;
        public void Dispose() { }
    }

    public class DownloadHandler
    {
        public byte[] data { get; private set; }
        internal virtual void Receive(byte[] body) => data = body;
    }

    public class DownloadHandlerFile : DownloadHandler
    {
        readonly string path;
        // Unity creates the file when the handler is made.
        public DownloadHandlerFile(string path)
        {
            this.path = path;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[0]);
        }

        internal override void Receive(byte[] body) => File.WriteAllBytes(path, body);
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D texture;
        internal override void Receive(byte[] body)
        {
            base.Receive(body);
            // The body is kept, but the texture is always a blank 4 by 4 one, whereas Unity
            // decodes the image from the downloaded bytes.
            texture = new Texture2D(4, 4);
        }

        public static Texture2D GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerTexture)?.texture;
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerTexture() };
    }
}
