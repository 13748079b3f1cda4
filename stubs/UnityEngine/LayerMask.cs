// Stand-in for Unity's UnityEngine.LayerMask: Unity's built-in layers, and the project's own layers
// numbered from 8 in the order they are first named.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly List<string> Layers = new List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", ""
        };

        public int value { get; set; }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
                return -1;
            var index = Layers.IndexOf(layerName);
            if (index >= 0)
                return index;
            if (Layers.Count >= 32)
                return -1;
            // An unknown name becomes a new layer in this stub, while Unity returns -1 for names
            // the project does not define.
            Layers.Add(layerName);
            return Layers.Count - 1;
        }

        public static int GetMask(params string[] layerNames)
        {
            var mask = 0;
            foreach (var name in layerNames)
            {
                var layer = NameToLayer(name);
                if (layer >= 0)
                    mask |= 1 << layer;
            }
            return mask;
        }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask {value = intVal}; }
    }
}
