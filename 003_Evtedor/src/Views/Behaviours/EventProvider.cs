using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Evtedor.Views.Behaviours
{
    /// <summary>
    /// A map object the player taps. Its pointer events come through an EventTrigger on the same
    /// object. One object at a time is selected: a switch selects an unselected object and
    /// deselects the selected one, and a clearing switch only deselects.
    /// </summary>
    public abstract class EventProvider : MonoBehaviour
    {
        public static EventProvider Selected { get; set; }

        public bool IsThisSelected
        {
            get { return Selected == this; }
        }

        /// <summary>Deselects the selected object, if any.</summary>
        public static void ClearSelection()
        {
            if (Selected != null)
            {
                Selected.SwitchState(true);
            }
            Selected = null;
        }

        protected virtual void Awake()
        {
            var trigger = gameObject.GetComponent<EventTrigger>();
            if (trigger == null)
            {
                trigger = gameObject.AddComponent<EventTrigger>();
            }
            if (trigger.delegates == null)
            {
                trigger.delegates = new List<EventTrigger.Entry>();
            }
            foreach (var entry in GetEventTriggerEntries())
            {
                var triggerEntry = new EventTrigger.Entry {eventID = entry.Key};
                triggerEntry.callback.AddListener(entry.Value);
                trigger.delegates.Add(triggerEntry);
            }
        }

        protected virtual Dictionary<EventTriggerType, UnityAction<BaseEventData>> GetEventTriggerEntries()
        {
            return new Dictionary<EventTriggerType, UnityAction<BaseEventData>>
            {
                {EventTriggerType.PointerClick, OnPointerClick}
            };
        }

        public virtual void SwitchState(bool clear = false)
        {
            if (Selected == this)
            {
                Selected = null;
            }
            else if (!clear)
            {
                ClearSelection();
                Selected = this;
            }
        }

        /// <summary>A tap that ends a drag is no tap.</summary>
        public virtual void OnPointerClick(BaseEventData eventData)
        {
            var pointer = eventData as PointerEventData;
            if (pointer != null && pointer.dragging)
            {
                return;
            }
            SwitchState();
        }
    }
}
