using System.Collections.Generic;

namespace Evtedor.Social
{
    /// <summary>
    /// The addresses of the raw files the CDN serves beside the bundles: the manifest names each
    /// file's current (versioned) path under the CDN's address.
    /// </summary>
    public class RawCdnAssetsUriProvider
    {
        private readonly string _cdnUrl;
        private readonly Dictionary<string, string> _manifest;

        public RawCdnAssetsUriProvider(string cdnUrl, Dictionary<string, string> manifest)
        {
            _cdnUrl = cdnUrl.TrimEnd('/');
            _manifest = manifest ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Null for a file the manifest doesn't list.
        /// </summary>
        public string GetAssetUri(string fileName)
        {
            string path;
            return _manifest.TryGetValue(fileName, out path) ? _cdnUrl + "/" + path.TrimStart('/') : null;
        }
    }
}
