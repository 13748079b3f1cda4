using System;
using Elravan.Common.Resources;

namespace Elravan.Resources
{
    /// <summary>
    /// A resource handed out by the ResourceStorage; it waits on its bundle (if it has one) as a
    /// request and calls back whoever asked for the asset once it has it.
    /// </summary>
    internal class Resource<T> : IResource<T>, IResourceRequest where T : UnityEngine.Object
    {
        private readonly Bundle _bundle;
        private readonly Action _onLoaded;
        private Action<T> _callbacks;
        private bool _loaded;

        public Resource(string name, Bundle bundle, Action onLoaded)
        {
            ResourceName = name;
            _bundle = bundle;
            _onLoaded = onLoaded;
        }

        public string ResourceName { get; private set; }

        public Type ResourceType
        {
            get { return typeof(T); }
        }

        public T Asset { get; private set; }

        public void GetAsset(Action<T> onLoaded)
        {
            if (_loaded)
            {
                onLoaded(Asset);
            }
            else
            {
                _callbacks += onLoaded;
            }
        }

        public void ResourceLoaded(UnityEngine.Object resource)
        {
            Asset = resource as T;
            _loaded = true;
            _onLoaded();
            Action<T> callbacks = _callbacks;
            _callbacks = null;
            if (callbacks != null)
            {
                callbacks(Asset);
            }
        }

        public void LoadingFailed()
        {
            if (_bundle != null)
            {
                _bundle.RemoveRequest(this);
            }
            ResourceLoaded(null);
        }

        /// <summary>
        /// Stops waiting: callbacks not yet called are dropped.
        /// </summary>
        public void Dispose()
        {
            _callbacks = null;
            if (_bundle != null)
            {
                _bundle.RemoveRequest(this);
            }
        }
    }
}
