// Stand-in for Unity's UnityEngine.WWW: a real HTTP request to the URL it is given (GET, or POST of
// the data or form), finishing in the background; isDone flips when the answer has come, and a
// coroutine yielding it waits until then.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        private static readonly HttpClient Client = new HttpClient();

        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        private volatile bool _done;
        private byte[] _bytes;
        private string _error;
        private Dictionary<string, string> _responseHeaders = new Dictionary<string, string>();
        private AssetBundle _assetBundle;

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
        {
        }

        public WWW(string url, byte[] postData) : this(url, postData, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            Task.Run(() => Send(postData, headers));
        }

        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
        {
            return new WWW(url);
        }

        public string url { get; private set; }

        public bool isDone
        {
            get { return _done; }
        }

        public float progress
        {
            get { return _done ? 1f : 0f; }
        }

        /// <summary>Null on success; the failure or the HTTP status otherwise.</summary>
        public string error
        {
            get { return _done ? _error : null; }
        }

        public byte[] bytes
        {
            get { return _done && _bytes != null ? _bytes : new byte[0]; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public Dictionary<string, string> responseHeaders
        {
            get { return _done ? _responseHeaders : new Dictionary<string, string>(); }
        }

        /// <summary>A blank bundle once the download came (there are no real bundles here).</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (_assetBundle == null && _done && _error == null)
                    _assetBundle = new AssetBundle {name = Path.GetFileName(new Uri(url).AbsolutePath)};
                return _assetBundle;
            }
        }

        private async Task Send(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                }
                if (headers != null)
                    foreach (var header in headers)
                    {
                        if (header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase) && request.Content != null)
                            request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(header.Value);
                        else
                            request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                using (var response = await Client.SendAsync(request, _cancel.Token).ConfigureAwait(false))
                {
                    _bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    var received = new Dictionary<string, string>
                    {
                        {"STATUS", "HTTP/" + response.Version + " " + (int) response.StatusCode + " " + response.ReasonPhrase}
                    };
                    foreach (var header in response.Headers)
                        received[header.Key.ToUpperInvariant()] = string.Join(", ", header.Value);
                    foreach (var header in response.Content.Headers)
                        received[header.Key.ToUpperInvariant()] = string.Join(", ", header.Value);
                    _responseHeaders = received;
                    if (!response.IsSuccessStatusCode)
                        _error = (int) response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
            _done = true;
        }

        public void Dispose()
        {
            _cancel.Cancel();
        }
    }
}
