/*
 * Turns pointer clicks on the level into ground-plane coordinates for a single listener. Only
 * PointerClick is registered through the inherited trigger setup. Clicks that end a drag are
 * ignored, and the hit point's world x and z are passed on as a Vector2.
 */
using System.Collections.Generic;
using Evtedor.Battle;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Evtedor.Views.Behaviours
{
    public class LevelEventHandler : EventProvider
    {
        private IClickEventListener _listener;

        public void SetListener(IClickEventListener listener)
        {
            _listener = listener;
        }

        protected override Dictionary<EventTriggerType, UnityAction<BaseEventData>> GetEventTriggerEntries()
        {
            var result = new Dictionary<EventTriggerType, UnityAction<BaseEventData>>();
            result.Add(EventTriggerType.PointerClick, OnPointerClick);
            return result;
        }

        public override void OnPointerClick(BaseEventData eventData)
        {
            // PointerClick delivers PointerEventData, which carries the raycast hit. World z goes
            // into the vector's y slot, which matches how GlobalMapItemPlacement.GetCell(Vector2)
            // reads it.
            var data = (PointerEventData)eventData;
            if (_listener == null || data.dragging)
                return;
            var global = data.pointerPressRaycast.worldPosition;
            _listener.OnClick(new Vector2(global.x, global.z));
        }
    }
}
