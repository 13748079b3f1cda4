using UnityEngine;

namespace Assets.Scripts.Evtedor.Common
{
    /// <summary>
    /// The fog around a map: set on the map's prefab, given to the camera when the map is shown.
    /// Initialize lays the fog anew after the map's content changed (nothing is drawn here, so it
    /// only marks the fog as laid).
    /// </summary>
    public class FogData : MonoBehaviour
    {
        public bool Initialized { get; private set; }

        public virtual void Initialize()
        {
            Initialized = true;
        }
    }
}
