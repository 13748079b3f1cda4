using System;

namespace Elravan.Resources
{
    /// <summary>
    /// A wait for one resource of a bundle: the bundle hands it the loaded object, or tells it
    /// the bundle could not be loaded.
    /// </summary>
    public interface IResourceRequest
    {
        string ResourceName { get; }
        Type ResourceType { get; }

        void ResourceLoaded(UnityEngine.Object resource);
        void LoadingFailed();
    }
}
