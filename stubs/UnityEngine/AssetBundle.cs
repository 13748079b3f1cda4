// Stand-in for Unity's UnityEngine.AssetBundle (4.6 Load): no bundles exist here, so every asset is
// a blank placeholder of the asked type.
using System;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        public Object Load(string name, Type type)
        {
            return Resources.Blank(name, type);
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }
}
