using System;
using UnityEngine.EventSystems;

namespace Evtedor.Gui.Controllers.Elements
{
    /// <summary>
    /// An EventTrigger that lets the drag events it has no entry for go on to its parents, so a
    /// drag that starts on it still moves what lies under it (the map).
    /// </summary>
    public class ExtendedEventTrigger : EventTrigger
    {
        public override void OnBeginDrag(PointerEventData eventData)
        {
            Pass(EventTriggerType.BeginDrag, eventData, ExecuteEvents.beginDragHandler, base.OnBeginDrag);
        }

        public override void OnDrag(PointerEventData eventData)
        {
            Pass(EventTriggerType.Drag, eventData, ExecuteEvents.dragHandler, base.OnDrag);
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            Pass(EventTriggerType.EndDrag, eventData, ExecuteEvents.endDragHandler, base.OnEndDrag);
        }

        private void Pass<T>(EventTriggerType id, PointerEventData eventData, ExecuteEvents.EventFunction<T> handler,
            Action<PointerEventData> own) where T : IEventSystemHandler
        {
            if (delegates != null && delegates.Exists(entry => entry.eventID == id))
            {
                own(eventData);
            }
            else if (transform.parent != null)
            {
                ExecuteEvents.ExecuteHierarchy(transform.parent.gameObject, eventData, handler);
            }
        }
    }
}
