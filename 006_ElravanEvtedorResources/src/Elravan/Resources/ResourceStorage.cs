using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Elravan.Common.Resources;
using Elravan.Evtedor.Resources;

namespace Elravan.Resources
{
    /// <summary>
    /// Hands out the game's assets by name. A name in one of the bundles is loaded through the
    /// bundle loader chosen by the settings (ResourceLoaderType: a local folder, a CDN or a
    /// remote URL); any other name comes from the built-in Resources. Counts the requested and
    /// loaded resources for the loading screens.
    /// </summary>
    public class ResourceStorage
    {
        private static ResourceStorage _instance;

        private readonly BundleCollection _bundles;
        private int _requested;
        private int _loaded;

        private ResourceStorage(BundleCollection bundles)
        {
            _bundles = bundles;
        }

        /// <summary>
        /// The storage Init made; before Init (or after Uninit) one without bundles, serving
        /// every name from the built-in Resources.
        /// </summary>
        public static ResourceStorage Instance
        {
            get { return _instance ?? (_instance = new ResourceStorage(new BundleCollection())); }
        }

        /// <summary>
        /// A bundle that could not be loaded after its retries.
        /// </summary>
        public event Action<Bundle> BundleLoadError;

        /// <summary>
        /// Share of the resources asked for since ClearCounters that have arrived (1 when none).
        /// </summary>
        public float Progress
        {
            get { return _requested == 0 ? 1f : _loaded / (float)_requested; }
        }

        /// <summary>
        /// Makes the storage with the bundles of the chosen loader: path is the bundle folder
        /// (Local) or the base URL (Cdn, Remote), manifest the bundle list the two network loaders
        /// read; the CDN loader also takes its parallel download steps and retry delays.
        /// </summary>
        public static ResourceStorage Init(ResourceLoaderType loaderType, string path, string manifest,
            List<int> adaptiveThreads, List<float> retryTimes)
        {
            var content = new StringBuilder(manifest ?? string.Empty);
            BundleProvider provider;
            switch (loaderType)
            {
                case ResourceLoaderType.Cdn:
                    provider = new Elravan.Evtedor.Resources.CDN.BundleProvider(path, content, adaptiveThreads, retryTimes);
                    break;
                case ResourceLoaderType.Remote:
                    provider = new Elravan.Evtedor.Resources.Remote.BundleProvider(path, content);
                    break;
                default:
                    provider = new Elravan.Evtedor.Resources.Local.BundleProvider(path, content);
                    break;
            }
            // A local bundle folder that isn't there leaves every name to the built-in Resources.
            bool noFolder = loaderType == ResourceLoaderType.Local
                && !Directory.Exists(Path.Combine(Environment.CurrentDirectory, path));
            _instance = new ResourceStorage(noFolder ? new BundleCollection() : provider.CreateBundleCollection());
            return _instance;
        }

        public IResource<T> Get<T>(string name) where T : UnityEngine.Object
        {
            // No name, no resource: callers (a squad without a hero) check for null.
            if (name == null)
            {
                return null;
            }
            Bundle bundle = _bundles.GetByResource(name);
            var resource = new Resource<T>(name, bundle, OnResourceLoaded);
            _requested++;
            if (bundle != null)
            {
                bundle.AddRequest(resource);
            }
            else
            {
                resource.ResourceLoaded(UnityEngine.Resources.Load(name, typeof(T)));
            }
            return resource;
        }

        /// <summary>
        /// The names of a bundle's resources; empty when there is no such bundle.
        /// </summary>
        public List<string> GetBundleResourcesList(string bundleName)
        {
            Bundle bundle = _bundles.GetByName(bundleName);
            return bundle != null ? new List<string>(bundle.Resources) : new List<string>();
        }

        public void ClearCounters()
        {
            _requested = 0;
            _loaded = 0;
        }

        public void BundleLoadingError(Bundle bundle)
        {
            if (BundleLoadError != null)
            {
                BundleLoadError(bundle);
            }
        }

        /// <summary>
        /// Clears every bundle and lets the storage go.
        /// </summary>
        public void Uninit()
        {
            foreach (Bundle bundle in _bundles.All)
            {
                bundle.Clear();
            }
            BundleLoadError = null;
            if (_instance == this)
            {
                _instance = null;
            }
        }

        private void OnResourceLoaded()
        {
            _loaded++;
        }
    }
}
