/*
 * Builds CDN bundles from a JSON manifest and gives every bundle of one collection the same
 * AdaptiveTaskQueue, base path and retry delays. Because the queue is shared, its staged limit
 * counts completions across all bundles. Each call creates a new queue that starts at the first
 * stage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elravan.Common;
using Elravan.Resources;
using JsonFx.Json;

namespace Elravan.Evtedor.Resources.CDN
{
	public class BundleProvider : Elravan.Resources.BundleProvider
	{
		private List<int> _adaptiveThreadList;
		private List<float> _reloadTimeList;

		public BundleProvider( string remotePath, StringBuilder manifest, List<int> adaptiveThreadList, List<float> reloads ) : base(remotePath, manifest)
		{
			// Rejected here because AdaptiveTaskQueue reads the first entry in its constructor.
			if(adaptiveThreadList == null || adaptiveThreadList.Count == 0)
			{
				throw new ArgumentException("adaptive list is null or empty");
			}
			_adaptiveThreadList = adaptiveThreadList;
			_reloadTimeList = reloads;
		}

		public override BundleCollection CreateBundleCollection()
		{
			AdaptiveTaskQueue taskQueue = new AdaptiveTaskQueue(_adaptiveThreadList);

			BundleCollection bundles = new BundleCollection();
			Bundle[] bundleInfo;
			bundleInfo = JsonReader.Deserialize<Bundle[]>(_content.ToString());
			foreach( Bundle bundle in bundleInfo )
			{
				bundle.Init(_path, taskQueue, _reloadTimeList);
				bundles.Add(bundle);
			}

			return bundles;
		}
	}
}
