using UnityEngine;

namespace Elravan.Network
{
    /// <summary>
    /// A loader whose answer is an asset bundle; AssetBundle stays null until it has arrived.
    /// </summary>
    public class BundleLoader : RequestLoader
    {
        public BundleLoader(string name) : base(name)
        {
        }

        public AssetBundle AssetBundle { get; private set; }

        protected override bool Process()
        {
            AssetBundle = WebRequest.AssetBundle;
            if (AssetBundle == null)
            {
                ErrorCode = LoaderErrorCode.DESERIALIZATION_FAILURE;
                ErrorMessage = "not an asset bundle: " + WebRequest.Url;
                return false;
            }
            return true;
        }
    }
}
