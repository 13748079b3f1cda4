/*
 * Deserializes the JSON manifest into Remote bundles and prefixes each bundle's Url with _path.
 * Each bundle then downloads on its own, with no shared queue or retries.
 */
using System.Text;
using Elravan.Common;
using Elravan.Resources;
using JsonFx.Json;

namespace Elravan.Evtedor.Resources.Remote
{
	public class BundleProvider : Elravan.Resources.BundleProvider
	{
		public BundleProvider( string remotePath, StringBuilder content ) : base(remotePath, content)
		{
		}

		public override BundleCollection CreateBundleCollection()
		{
			BundleCollection bundles = new BundleCollection();
			Bundle[] bundleInfo;
            bundleInfo = JsonReader.Deserialize<Bundle[]>(_content.ToString());
			foreach( Bundle bundle in bundleInfo )
			{
				bundle.Init(_path);
				bundles.Add(bundle);
			}

			return bundles;
		}
	}
}
