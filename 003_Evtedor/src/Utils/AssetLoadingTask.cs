/*
 * Wraps a resource load as a task: Start requests the asset with a callback, the callback stores
 * the asset and reports Complete, and Stop disposes the resource.
 */
using System;
using Elravan.Common;
using Elravan.Common.Resources;
using UnityEngine;

namespace Evtedor.Utils
{
	internal class AssetLoadingTask : ITask< AssetLoadingTask >
	{
		private readonly IResource<UnityEngine.Object> _resource;

		public AssetLoadingTask( IResource<UnityEngine.Object> resource )
		{
			_resource = resource;
		}

		public Action< AssetLoadingTask > Complete { get; set; }
		public Action< AssetLoadingTask > Error { get; set; }
		public int Priority { get { return 0; } }
		public UnityEngine.Object Asset { get; private set; }

		public void Start()
		{
			_resource.GetAsset( OnLoaded );
		}

		private void OnLoaded( UnityEngine.Object asset )
		{
			// Asset is set before Complete runs, so the handler can read it.
			Asset = asset;

			if ( Complete != null )
			{
				Complete( this );
			}
		}

		public void Stop()
		{
			_resource.Dispose();
		}
	}
}
