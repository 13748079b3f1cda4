/*
 * Downloads a versioned asset bundle through a shared AdaptiveTaskQueue, retries failed downloads
 * after configured delays, and loads requested assets from the result. LoadBundle queues a
 * LoadBundleTask. On completion the bundle subscribes LoadResources to the update loop, which
 * serves pending requests and releases the bundle unless KeepLoaded is set. When the retry list
 * runs out, every pending request is told loading failed and ResourceStorage is notified.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Elravan.Common;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using Elravan.Resources;
using UnityEngine;

namespace Elravan.Evtedor.Resources.CDN
{
	internal class Bundle : Elravan.Resources.Bundle
	{
		private List<float> _retryTiming;
		private int _currentLoadingAttempt;
		private LoadBundleTask _bundle;
		private AdaptiveTaskQueue _taskQueue;

		public Bundle()
		{
		}

		internal void Init( string baseUrl, AdaptiveTaskQueue taskQueue, List<float> retries)
		{
			_retryTiming = retries;
			_taskQueue = taskQueue;
			// The version goes in before the extension: Url "ui/menu.unity3d", Version 3 and base
			// "B/" give "B/ui/menu.3.unity3d".
			Url = baseUrl + this.Url.Replace(".unity3d", string.Empty) + "." + this.Version + Path.GetExtension(this.Url);
		}

		protected override void UnloadBundle( bool ignoreFlag )
		{
			if(_bundle == null)
			{
				return;
			}
			// A loaded bundle is unloaded fully when ignoreFlag is set, and otherwise only when
			// KeepLoaded is off. A task that has not produced a bundle yet is taken out of the
			// queue instead.
			if(_bundle.Loader.AssetBundle != null)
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
				_taskQueue.Remove(_bundle);
				_bundle = null;
			}
		}

		private void ReleaseBundle( bool unloadAll )
		{
			_bundle.Loader.AssetBundle.Unload(unloadAll);
			if(_bundle.Loader.WebRequest != null)
			{
				_bundle.Loader.WebRequest.Dispose();
			}
			_bundle = null;
		}

		protected override void LoadBundle()
		{
			CreateRequest(0);

			// LoadBundle runs as an update callback, so it removes itself after one call.
			UpdateProvider.Instance.UnSubscribeUpdate(LoadBundle);
		}

		public override void LoadingBundle()
		{
			if(_onBundleLoadingProgress != null && _bundle != null && _bundle.Loader != null)
			{
				_onBundleLoadingProgress(Name, _bundle.Loader.GetProgress());
			}
		}

		private void CreateRequest(float delay )
		{
			// Only one task per bundle exists. If one is already present, the waiting loaded
			// callback is invoked and cleared instead of starting a second download.
			if(_bundle == null)
			{
				WebRequestBase request = WebRequestFactory.Instance.CreateBundleRequest(Url, Version, Crc);

				// The retry delay is added to the current time and handed to the task as its start
				// time.
				_bundle = new LoadBundleTask(new BundleLoader("bundle " + Name), request, Time.time + delay );
				_bundle.Complete += LoaderOnComplete;
				_bundle.Error += LoaderOnError;

				_taskQueue.Add(_bundle);
				_taskQueue.Start();

				UpdateProvider.Instance.SubscribeUpdate(LoadingBundle);
			}
			else if(_onBundleLoaded != null)
			{
				_onBundleLoaded(Name);
				_onBundleLoaded = null;
			}
		}

		private void LoaderOnComplete( LoadBundleTask requestLoader )
		{
			// A success resets the retry count, so a later reload gets the full set of retries.
			_currentLoadingAttempt = 0;
			requestLoader.Complete -= LoaderOnComplete;
			requestLoader.Error -= LoaderOnError;
			
			// For sprite atlases every resource is loaded as a Sprite at once, and the bundle is
			// then released unless KeepLoaded is set.
			if(Options != null && Options.SpriteAtlas)
			{
				LoadAtlas();
				UnloadBundle(false);
			}
			
			if(_onBundleLoaded != null)
			{
				_onBundleLoaded(Name);
				_onBundleLoaded = null;
			}
			
			// Request handling moves to LoadResources on later updates, and progress reporting
			// stops.
			UpdateProvider.Instance.SubscribeUpdate(LoadResources);
			UpdateProvider.Instance.UnSubscribeUpdate(LoadingBundle);
		}

		private void LoadAtlas()
		{
			// Names already cached are skipped, so a repeated atlas load adds no duplicate keys.
			foreach(string name in Resources)
			{
				if(_loadedResources.ContainsKey(name))
				{
					continue;
				}

				_loadedResources.Add(name, _bundle.Loader.AssetBundle.Load(name, typeof(Sprite)));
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

				// While the task exists but the bundle is not loaded, the request is skipped and
				// tried again on a later update. A missing task starts the download, which sets
				// _bundle, so later requests in this pass only wait.
				if(_bundle != null)
				{
					if(_bundle.Loader.AssetBundle != null)
					{
						if(Options != null && Options.SpriteAtlas)
						{
							LoadAtlas();
							break;
						}

						UnityEngine.Object resource = _bundle.Loader.AssetBundle.Load(request.ResourceName, request.ResourceType);
						_loadedResources.Add(request.ResourceName, resource);
					}
				}
				else
				{
					LoadBundle();
				}
			}

			ApplyRequests();

			// The bundle is released after each pass unless KeepLoaded is set, which clears
			// _bundle, so assets requested later trigger a new download.
			if(_bundle != null && _bundle.Loader.AssetBundle != null)
			{
				UnloadBundle(false);
			}

			// The callback stays subscribed while requests remain in _requestList.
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
			// Serves the request at once when the asset is cached or the bundle is currently
			// loaded. False means the request must wait for a download.
			if(_bundle != null && _bundle.Loader.AssetBundle != null)
			{
				UnityEngine.Object resource = _bundle.Loader.AssetBundle.Load(request.ResourceName, request.ResourceType);
				_loadedResources.Add(request.ResourceName, resource);
				request.ResourceLoaded(resource);
				return true;
			}
			return false;
		}

		private void LoaderOnError( LoadBundleTask requestLoader )
		{
			requestLoader.Complete -= LoaderOnComplete;
			requestLoader.Error -= LoaderOnError;

			// Clearing _bundle lets CreateRequest build a new task for the retry.
			_bundle = null;
			_errorCode = (int)requestLoader.Loader.ErrorCode;

			// Cancelled loads are never retried. With delays [1, 5] the first failure retries
			// after 1 second, the second after 5, and the third gives up. The retry list must not
			// be null.
			if(_currentLoadingAttempt < _retryTiming.Count && requestLoader.Loader.ErrorCode != LoaderErrorCode.Cancelled)
			{
				CreateRequest(_retryTiming[_currentLoadingAttempt]);

				Debug.LogWarning(_currentLoadingAttempt + " fail download. retry after " + _retryTiming[_currentLoadingAttempt] + " seconds.");
				_currentLoadingAttempt++;
			}
			else
			{
				Debug.LogError(_currentLoadingAttempt + " fail download (" + Name + "). clear all resource handlers. " +
				               requestLoader.Loader.ErrorCode);
				// Reset so the next load starts counting from 0.
				_currentLoadingAttempt = 0;
				SendNullForSubscribers();
				
				ResourceStorage.Instance.BundleLoadingError(this);

				UpdateProvider.Instance.UnSubscribeUpdate(LoadingBundle);
			}
		}

		private void SendNullForSubscribers()
		{
			// Works on a copy so request callbacks can change _requestList without breaking the
			// loop.
			List<IResourceRequest> requests = new List<IResourceRequest>(_requestList);
			for(int i = 0; i < requests.Count; i++)
			{
				requests[i].LoadingFailed();
			}
		}

		public override void Clear()
		{
			// A pending task is taken out of the shared queue before the base state is cleared.
			if(_bundle != null)
			{
				_taskQueue.Remove(_bundle);
			}

			base.Clear();
		}
	}
}
