using Assets.Scripts.Evtedor.Common;
using UnityEngine;

namespace Evtedor.Views.Common
{
    /// <summary>
    /// The island prefab's own data: its fog, its slot points (where slot items stand) and the
    /// sporting boat moored at it.
    /// </summary>
    public class LevelData : FogData
    {
        [SerializeField]
        private Transform _slotsContainer;

        public SportingBoat SportingBoat
        {
            get { return gameObject.GetComponentInChildren<SportingBoat>(true); }
        }

        /// <summary>
        /// The point of the slot of that id, a child of the slots container named after it; a
        /// level that has no such point gets one at the container's origin.
        /// </summary>
        public Transform GetSlotPosition(string slotId)
        {
            Transform container = _slotsContainer != null ? _slotsContainer : transform;
            Transform slot = container.Find(slotId);
            if (slot == null)
            {
                slot = new GameObject(slotId).transform;
                slot.SetParent(container, false);
            }
            return slot;
        }
    }
}
