using System;
using UnityEngine;

namespace Evtedor.Views.Behaviours
{
    /// <summary>
    /// The settings a map item's menu reads, set on the item's prefab. The menu kinds (island,
    /// global map, clan map) add their own prefabs.
    /// </summary>
    [Serializable]
    public class CommonMapItemSettings : MonoBehaviour
    {
        [SerializeField]
        private Sprite[] _sprites;

        /// <summary>The sprite of that name among the settings' sprites; null when there is none.</summary>
        public Sprite GetSprite(string spriteName)
        {
            if (string.IsNullOrEmpty(spriteName))
            {
                return null;
            }
            foreach (Sprite sprite in _sprites)
            {
                if (sprite != null && sprite.name == spriteName)
                {
                    return sprite;
                }
            }
            return null;
        }
    }
}
