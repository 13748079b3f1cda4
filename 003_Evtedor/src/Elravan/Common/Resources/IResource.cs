using System;

namespace Elravan.Common.Resources
{
    /// <summary>
    /// A named asset from the resource storage: Asset when it is already loaded, GetAsset to be
    /// called back once it is (with null when its bundle failed to load).
    /// </summary>
    public interface IResource<T> : IDisposable
    {
        T Asset { get; }

        void GetAsset(Action<T> onLoaded);
    }
}
