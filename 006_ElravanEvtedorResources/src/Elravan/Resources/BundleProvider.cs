using System.Text;

namespace Elravan.Resources
{
    /// <summary>
    /// Makes the bundles of one loader from its path (a folder or a base URL) and its manifest.
    /// </summary>
    public abstract class BundleProvider
    {
        protected readonly string _path;
        protected readonly StringBuilder _content;

        protected BundleProvider(string path, StringBuilder content)
        {
            _path = path;
            _content = content;
        }

        public abstract BundleCollection CreateBundleCollection();
    }
}
