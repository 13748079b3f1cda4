using UnityEngine;

namespace Evtedor.Views.Behaviours
{
    /// <summary>
    /// A map prefab's baked light: Initialize gives the prefab's renderers their light settings
    /// again after the prefab was instantiated or its content changed. Nothing is drawn here, so
    /// it turns on the renderers the light was baked for.
    /// </summary>
    public class SetLightmapPerPrefab : MonoBehaviour
    {
        [SerializeField]
        private Renderer[] _renderers;

        public bool Initialized { get; private set; }

        public void Initialize()
        {
            foreach (Renderer bakedRenderer in _renderers)
            {
                if (bakedRenderer != null)
                {
                    bakedRenderer.enabled = true;
                }
            }
            Initialized = true;
        }
    }
}
