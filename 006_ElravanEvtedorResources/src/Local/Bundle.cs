/*
 * Serves assets straight from a project folder instead of a downloaded bundle, loading each file
 * by path with Resources.LoadAssetAtPath. LoadBundle only marks the bundle as loaded and fires the
 * callback. Assets are then loaded on demand by LoadResources or TryLoadNow, using the
 * name-to-file map filled by AddResourceName.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Elravan.Common;
using Elravan.Resources;
using UnityEngine;

namespace Elravan.Evtedor.Resources.Local
{
	internal class Bundle : Elravan.Resources.Bundle
	{
		private bool _bundleWasLoaded;
		/// <summary>
		/// Maps a resource name without extension to its file path relative to Url, for example
		/// "icon" to "icons\icon.png".
		/// </summary>
		private readonly Dictionary<string, string> _nameToFileDictionary = new Dictionary<string, string>();

		public Bundle( string rootDirectory )
		{
			Url = rootDirectory;
			// remove extension
			Name = Path.GetFileNameWithoutExtension(rootDirectory);
		}

		protected override void UnloadBundle( bool ignoreFlag )
		{
			// Nothing is released; clearing the flag only stops TryLoadNow from loading directly.
			_bundleWasLoaded = false;
		}

		protected override void LoadBundle()
		{
			_bundleWasLoaded = true;

            if (Options != null && Options.SpriteAtlas)
			{
				LoadAtlas();
			}

            if (_onBundleLoaded != null)
            {
                _onBundleLoaded(Name);
                _onBundleLoaded = null;
            }

			UpdateProvider.Instance.UnSubscribeUpdate(LoadBundle);
		}

		public override void LoadingBundle()
		{
			if(_onBundleLoadingProgress != null)
			{
				if(_requestList.Count == 0)
				{
					_onBundleLoadingProgress(Name, 1);
				}
				else
				{
					// Progress is the share of pending requests already cached: 3 of 4 gives 0.75,
					// and no requests gives 1.
					int loaded = _requestList.Count(r => _loadedResources.ContainsKey(r.ResourceName));
					_onBundleLoadingProgress(Name, loaded/(float)_requestList.Count);
				}
			}
		}

		private void LoadAtlas()
		{
			foreach(string name in Resources)
			{
				LoadLocalResource(name, typeof(Sprite));
			}
		}

		private void LoadLocalResource( string name, System.Type type )
		{
			string fullPath = Url + "\\" + _nameToFileDictionary[name];
			fullPath = fullPath.Replace('\\', '/');
			UnityEngine.Object resource = UnityEngine.Resources.LoadAssetAtPath(fullPath, type);
			_loadedResources.Add(name, resource);
		}

		protected override void LoadResources()
		{
			foreach(IResourceRequest request in _requestList)
			{
				if(_loadedResources.ContainsKey(request.ResourceName))
				{
					continue;
				}

                // A sprite atlas loads every resource as a Sprite at once, then the loop stops.
                if (Options != null && Options.SpriteAtlas)
				{
					LoadAtlas();
					break;
				}

				LoadLocalResource(request.ResourceName, request.ResourceType);
			}

			ApplyRequests();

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
			if(_bundleWasLoaded)
			{
				string fullPath = Url + "\\" + _nameToFileDictionary[request.ResourceName];
				fullPath = fullPath.Replace('\\', '/');
				UnityEngine.Object  resource = UnityEngine.Resources.LoadAssetAtPath(fullPath, request.ResourceType);
				_loadedResources.Add(request.ResourceName, resource);
				request.ResourceLoaded(resource);
				return true;
			}
			return false;
		}


		public void AddResourceName( string name )
		{
			// The key is the file name alone, so "sub/icon.png" and "icon.jpg" both map to "icon",
			// and only the first file added is kept.
			string resourceName = Path.GetFileNameWithoutExtension(name);
			if(Resources.Contains(resourceName) == false)
			{
				Resources.Add(resourceName);

				if(resourceName != null && _nameToFileDictionary.ContainsKey(resourceName) == false)
				{
					_nameToFileDictionary.Add(resourceName, name);
				}
			}
		}
	}
}
