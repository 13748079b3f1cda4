/*
 * Serialized map item settings that add a read-only bubble prefab, which the menu manager
 * instantiates per item.
 */
using System;
using UnityEngine;

namespace Evtedor.Views.Behaviours {
    [Serializable]
    public class GlobalMapItemSettings : CommonMapItemSettings {
        [SerializeField]
        private GameObject _bubblePrefab;

        public GameObject BubblePrefab {
            get {
                return _bubblePrefab;
            }
        }
    }
}
