// Stand-in for Unity's UnityEngine.WWW: a real HTTP request to the URL it is given (GET, or POST of
// the data), finishing in the background; isDone flips when the answer has come, and a coroutine
// yielding it waits until then.
using System;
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
        private readonly string _url;
        private AssetBundle _assetBundle;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, byte[] postData)
        {
            _url = url;
            Task.Run(() => Send(postData));
        }

        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
        {
            return new WWW(url);
        }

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

        /// <summary>A blank bundle once the download came (there are no real bundles here).</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (_assetBundle == null && _done && _error == null)
                    _assetBundle = new AssetBundle {name = Path.GetFileName(new Uri(_url).AbsolutePath)};
                return _assetBundle;
            }
        }

        private async Task Send(byte[] postData)
        {
            try
            {
                var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, _url);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                }
                using (var response = await Client.SendAsync(request, _cancel.Token).ConfigureAwait(false))
                {
                    _bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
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
