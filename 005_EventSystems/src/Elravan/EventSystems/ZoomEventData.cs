/*
 * Event data for a zoom event: a float value, a position and a position delta, bound to the
 * EventSystem that raised it. Values are set once in the constructor and are read-only outside the
 * class.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Elravan.EventSystems {
    public class ZoomEventData : BaseEventData {
        public float Value { get; private set; }
        public Vector3 Position { get; private set; }
        public Vector3 PosDelta { get; private set; }

        public ZoomEventData(EventSystem eventSystem, float value, Vector3 position, Vector3 posDelta) : base(eventSystem) {
            Value = value;
            Position = position;
            PosDelta = posDelta;
        }
    }
}
