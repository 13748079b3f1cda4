/*
 * Downloads a bundle directly from a URL, with no queue or retries, and loads requested assets
 * from it. LoadBundle starts one BundleLoader and reports progress on each update. On completion,
 * LoadResources is subscribed to serve pending requests and then release the bundle unless
 * KeepLoaded is set. On failure, every uncached request is given a null entry.
 */
using System;
using Elravan.Common;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using Elravan.Resources;
using UnityEngine;

namespace Elravan.Evtedor.Resources.Remote
{
	public class Bundle : Elravan.Resources.Bundle
	{
		private BundleLoader _bundle;

		public Bundle()
		{
		}

		public void Init( string baseUrl )
		{
			// The manifest URL is treated as relative to baseUrl and appended to it.
			Url = baseUrl + this.Url;
		}

		protected override void UnloadBundle( bool ignoreFlag )
		{
			if(_bundle == null)
			{
				return;
			}
			// A loaded bundle is unloaded fully when ignoreFlag is set, and otherwise only when
			// KeepLoaded is off. A download still running stops its progress updates and disposes
			// its request.
			if(_bundle.AssetBundle != null)
			{
				if(ignoreFlag)
				{
					ReleaseBundle(true);
				}
				else if(Options == null || Options.KeepLoaded == false)
				{
					ReleaseBundle(false);
				}
			}
			else
			{
				UpdateProvider.Instance.UnSubscribeUpdate(LoadingBundle);
				_bundle.WebRequest.Dispose();
				_bundle = null;
			}
		}

		private void ReleaseBundle( bool unloadAll )
		{
			_bundle.AssetBundle.Unload(unloadAll);
			_bundle.WebRequest.Dispose();
			_bundle = null;
		}

		protected override void LoadBundle()
		{
			// There is one loader per bundle. If one exists, the waiting loaded callback is
			// invoked and cleared instead.
			if(_bundle == null)
			{
				WebRequestBase request = WebRequestFactory.Instance.CreateBundleRequest(Url);

				_bundle = new BundleLoader("bundle " + Name);
				_bundle.Complete += LoaderOnComplete;
				_bundle.Error += LoaderOnError;
				_bundle.Load(request);

				UpdateProvider.Instance.SubscribeUpdate(LoadingBundle);
			}
			else if(_onBundleLoaded != null)
			{
				_onBundleLoaded(Name);
				_onBundleLoaded = null;
			}

			// Runs as an update callback, so it removes itself after one call.
			UpdateProvider.Instance.UnSubscribeUpdate(LoadBundle);
		}

		public override void LoadingBundle()
		{
			if(_onBundleLoadingProgress != null)
			{
				_onBundleLoadingProgress(Name, _bundle.GetProgress());
			}
		}

		private void LoaderOnComplete( RequestLoader requestLoader )
		{
			requestLoader.Complete -= LoaderOnComplete;
			requestLoader.Error -= LoaderOnError;

			// For sprite atlases every resource is loaded as a Sprite at once, and the bundle is
			// then released unless KeepLoaded is set.
			if(Options != null && Options.SpriteAtlas)
			{
				LoadAtlas();
				UnloadBundle(false);
			}

            if (_onBundleLoaded != null)
            {
                _onBundleLoaded(Name);
                _onBundleLoaded = null;
            }
			
			UpdateProvider.Instance.SubscribeUpdate(LoadResources);
			UpdateProvider.Instance.UnSubscribeUpdate(LoadingBundle);
		}

		private void LoadAtlas()
		{
			foreach(string name in Resources)
			{
				if(_loadedResources.ContainsKey(name))
				{
					continue;
				}

				_loadedResources.Add(name, _bundle.AssetBundle.Load(name, typeof(Sprite)));
			}
		}

		protected override void LoadResources()
		{
			foreach(IResourceRequest request in _requestList)
			{
				if(_loadedResources.ContainsKey(request.ResourceName))
				{
					continue;
				}

				// Requests wait while the download runs. With no loader the download is started,
				// and later requests in the same pass then only wait.
				if(_bundle != null)
				{
					if(_bundle.AssetBundle != null)
					{
						if(Options != null && Options.SpriteAtlas)
						{
							LoadAtlas();
							break;
						}

						UnityEngine.Object resource = _bundle.AssetBundle.Load(request.ResourceName, request.ResourceType);
						_loadedResources.Add(request.ResourceName, resource);
					}
				}
				else
				{
					LoadBundle();
				}
			}

			ApplyRequests();

			// Released after each pass unless KeepLoaded is set, so later requests start a new
			// download.
			if(_bundle != null && _bundle.AssetBundle != null)
			{
				UnloadBundle(false);
			}

			if(_requestList.Count == 0)
			{
				UpdateProvider.Instance.UnSubscribeUpdate(LoadResources);
			}
		}

		protected override bool TryLoadNow( IResourceRequest request )
		{
			if(_loadedResources.ContainsKey(request.ResourceName))
			{
				request.ResourceLoaded(_loadedResources[request.ResourceName]);
				return true;
			}
			// Cached assets or a loaded bundle answer the request at once; otherwise the method
			// returns false.
			if(_bundle != null && _bundle.AssetBundle != null)
			{
				UnityEngine.Object resource = _bundle.AssetBundle.Load(request.ResourceName, request.ResourceType);
				_loadedResources.Add(request.ResourceName, resource);
				request.ResourceLoaded(resource);
				return true;
			}
			return false;
		}

		private void LoaderOnError( RequestLoader requestLoader )
		{
			requestLoader.Complete -= LoaderOnComplete;
			requestLoader.Error -= LoaderOnError;

			// Clearing _bundle lets a later LoadBundle start a fresh download; no retry is made
			// here.
			_bundle = null;
			Debug.LogError(" fail download. send null to resources");
			SendNullForSubscribers();
			UpdateProvider.Instance.UnSubscribeUpdate(LoadingBundle);
		}

		private void SendNullForSubscribers()
		{
			// Unlike the CDN bundle, failed requests get a cached null entry, and ApplyRequests
			// then runs over them.
			foreach(IResourceRequest request in _requestList)
			{
				if(_loadedResources.ContainsKey(request.ResourceName))
				{
					continue;
				}
				_loadedResources.Add(request.ResourceName, null);
			}

			ApplyRequests();
		}
	}
}
