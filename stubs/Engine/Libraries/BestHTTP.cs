// Stands in for BestHTTP: requests sent with HttpClient through the player's host map; the callback runs on the main thread.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using StandIn;

namespace BestHTTP
{
    public enum HTTPMethods { Get, Post }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPResponse
    {
        public byte[] Data { get; internal set; }
        public string DataAsText => Data == null ? "" : Encoding.UTF8.GetString(Data);
    }

    public class HTTPRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        readonly Uri uri;
        readonly HTTPMethods method;
        readonly OnRequestFinishedDelegate callback;
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public byte[] RawData { get; set; }
        public Exception Exception { get; private set; }

        public HTTPRequest(Uri uri) : this(uri, HTTPMethods.Get, null) { }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            this.uri = uri;
            method = methodType;
            this.callback = callback;
        }

        /// <summary>
        /// The encoding argument is ignored here, and FormUrlEncodedContent always escapes the
        /// fields as UTF-8, whereas BestHTTP encodes each field with the encoding it is given.
        /// </summary>
        public void AddField(string fieldName, string value, Encoding e) => fields.Add(new KeyValuePair<string, string>(fieldName, value));

        public void Send()
        {
            float due = UnityEngine.Time.time + Host.Latency;
            Host.Awaits(SendAsync(due), due);
        }

        async System.Threading.Tasks.Task SendAsync(float due)
        {
            HTTPResponse response = null;
            try
            {
                // The URL is sent as the game wrote it: query values are not escaped again.
                Uri target = new Uri(Host.MapUrl(uri.OriginalString));
                HttpContent content = RawData != null ? new ByteArrayContent(RawData) : fields.Count > 0 ? new FormUrlEncodedContent(fields) : null;
                using (HttpResponseMessage message = method == HTTPMethods.Get ? await client.GetAsync(target) : await client.PostAsync(target, content))
                    response = new HTTPResponse { Data = await message.Content.ReadAsByteArrayAsync() };
            }
            catch (Exception e)
            {
                Exception = e;
            }
            if (callback != null) Host.Post(() => callback(this, response), due);
        }
    }
}

namespace BestHTTP.Authentication
{
    public enum AuthenticationTypes { Unknown, Basic, Digest }
}
