using System;
using System.Text;
using UnityEngine;

namespace Elravan.Network.WebRequestBridge
{
    /// <summary>
    /// One web request made through the engine's WWW when it is sent: a GET, a POST of bytes,
    /// or an asset bundle download (from the engine's cache when the version is known). A GET
    /// answer is kept by the factory, and the same URL is then answered from there.
    /// </summary>
    public class WebRequestBase : IDisposable
    {
        private readonly WebRequestFactory _factory;
        private readonly byte[] _postData;
        private readonly bool _bundle;
        private readonly int _version;
        private readonly uint _crc;
        private WWW _www;
        private byte[] _cached;

        internal WebRequestBase(WebRequestFactory factory, string url, byte[] postData, bool bundle, int version, uint crc)
        {
            _factory = factory;
            Url = url;
            _postData = postData;
            _bundle = bundle;
            _version = version;
            _crc = crc;
        }

        public string Url { get; private set; }

        /// <summary>
        /// A GET that has come back well is kept by the factory from here on.
        /// </summary>
        public bool IsDone
        {
            get
            {
                if (_cached != null)
                {
                    return true;
                }
                if (_www == null || !_www.isDone)
                {
                    return false;
                }
                if (!_bundle && _postData == null && string.IsNullOrEmpty(_www.error))
                {
                    _factory.Cache(Url, _www.bytes);
                }
                return true;
            }
        }

        public string Error
        {
            get { return _cached != null || _www == null ? null : _www.error; }
        }

        public float Progress
        {
            get { return _cached != null ? 1f : _www != null ? _www.progress : 0f; }
        }

        public byte[] Bytes
        {
            get { return _cached ?? (_www != null ? _www.bytes : null); }
        }

        public string Text
        {
            get { return _cached != null ? Encoding.UTF8.GetString(_cached) : _www != null ? _www.text : null; }
        }

        public AssetBundle AssetBundle
        {
            get { return _www != null ? _www.assetBundle : null; }
        }

        public void Send()
        {
            if (_bundle)
            {
                _www = _version >= 0 ? WWW.LoadFromCacheOrDownload(Url, _version, _crc) : new WWW(Url);
                return;
            }
            if (_postData != null)
            {
                _www = new WWW(Url, _postData);
                return;
            }
            _cached = _factory.GetCached(Url);
            if (_cached == null)
            {
                _www = new WWW(Url);
            }
        }

        public void Dispose()
        {
            if (_www != null)
            {
                _www.Dispose();
                _www = null;
            }
        }
    }
}
