/*
 * A single instance, created on first access, makes WebRequestBase objects and passes itself to
 * each, so the requests can read and store answers through the internal GetCached and Cache.
 * Cached bytes stay until ClearCachedItem removes that URL.
 */
using System.Collections.Generic;

namespace Elravan.Network.WebRequestBridge
{
    /// <summary>
    /// Makes the game's web requests and keeps the GET answers they got, by URL, until cleared.
    /// </summary>
    public class WebRequestFactory
    {
        private static WebRequestFactory _instance;

        private readonly Dictionary<string, byte[]> _cache = new Dictionary<string, byte[]>();

        public static WebRequestFactory Instance
        {
            get { return _instance ?? (_instance = new WebRequestFactory()); }
        }

        public WebRequestBase CreateWebRequest(string url)
        {
            // No body, not a bundle; version -1 and crc 0 are what every request passes when no
            // version is given.
            return new WebRequestBase(this, url, null, false, -1, 0);
        }

        public WebRequestBase CreateWebRequest(string url, byte[] data)
        {
            return new WebRequestBase(this, url, data, false, -1, 0);
        }

        public WebRequestBase CreateWebRequest(string url, RequestType type)
        {
            // POST gets an empty body; any other type gives a request without a body.
            return type == RequestType.POST ? CreateWebRequest(url, new byte[0]) : CreateWebRequest(url);
        }

        public WebRequestBase CreateBundleRequest(string url)
        {
            return new WebRequestBase(this, url, null, true, -1, 0);
        }

        public WebRequestBase CreateBundleRequest(string url, int version, uint crc)
        {
            return new WebRequestBase(this, url, null, true, version, crc);
        }

        public void ClearCachedItem(string url)
        {
            _cache.Remove(url);
        }

        internal byte[] GetCached(string url)
        {
            byte[] bytes;
            // Null when the URL has no cached answer.
            _cache.TryGetValue(url, out bytes);
            return bytes;
        }

        internal void Cache(string url, byte[] bytes)
        {
            // A second answer for the same URL replaces the first.
            _cache[url] = bytes;
        }
    }
}
