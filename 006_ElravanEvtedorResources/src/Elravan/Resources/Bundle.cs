using System;
using System.Collections.Generic;
using Elravan.Common;

namespace Elravan.Resources
{
    /// <summary>
    /// A set of resources loaded together. A request for one of them is answered at once when
    /// the bundle can (TryLoadNow); otherwise it waits while the update loop loads the bundle
    /// (LoadBundle) and then its resources (LoadResources), which hand the loaded objects to the
    /// waiting requests (ApplyRequests). Subclasses load from a folder, a CDN or a URL.
    /// </summary>
    public abstract class Bundle
    {
        protected readonly Dictionary<string, UnityEngine.Object> _loadedResources = new Dictionary<string, UnityEngine.Object>();
        protected readonly List<IResourceRequest> _requestList = new List<IResourceRequest>();
        protected Action<string> _onBundleLoaded;
        protected Action<string, float> _onBundleLoadingProgress;
        protected int _errorCode;

        protected Bundle()
        {
            Resources = new List<string>();
        }

        public string Name { get; set; }
        public string Url { get; set; }
        public int Version { get; set; }
        public uint Crc { get; set; }
        public List<string> Resources { get; set; }
        public BundleOptions Options { get; set; }

        /// <summary>
        /// The LoaderErrorCode of the last failed load.
        /// </summary>
        public int ErrorCode
        {
            get { return _errorCode; }
        }

        protected abstract void UnloadBundle(bool ignoreFlag);

        protected abstract void LoadBundle();

        public abstract void LoadingBundle();

        protected abstract void LoadResources();

        protected abstract bool TryLoadNow(IResourceRequest request);

        public void AddRequest(IResourceRequest request)
        {
            if (TryLoadNow(request))
            {
                return;
            }
            _requestList.Add(request);
            UpdateProvider.Instance.SubscribeUpdate(LoadBundle);
            UpdateProvider.Instance.SubscribeUpdate(LoadResources);
        }

        public void RemoveRequest(IResourceRequest request)
        {
            _requestList.Remove(request);
        }

        /// <summary>
        /// Hands every waiting request whose resource is loaded its object, and lets it go.
        /// </summary>
        protected void ApplyRequests()
        {
            foreach (IResourceRequest request in _requestList.ToArray())
            {
                UnityEngine.Object resource;
                if (_loadedResources.TryGetValue(request.ResourceName, out resource))
                {
                    _requestList.Remove(request);
                    request.ResourceLoaded(resource);
                }
            }
        }

        /// <summary>
        /// Drops the waiting requests and the loaded resources and unloads the bundle.
        /// </summary>
        public virtual void Clear()
        {
            UpdateProvider.Instance.UnSubscribeUpdate(LoadBundle);
            UpdateProvider.Instance.UnSubscribeUpdate(LoadResources);
            UpdateProvider.Instance.UnSubscribeUpdate(LoadingBundle);
            _requestList.Clear();
            _loadedResources.Clear();
            UnloadBundle(true);
        }
    }
}
