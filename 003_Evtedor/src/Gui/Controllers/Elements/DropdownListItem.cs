/*
 * A dropdown entry that raises `Click` on pointer click and exposes its label through `Text`,
 * which tolerates a missing `Text` component.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class DropdownListItem : MonoBehaviour
    {
		[SerializeField] protected Text _text;

		private EventTrigger _eventTrigger;
		public event Action Click;

		private void Awake ()
		{
			_eventTrigger = gameObject.GetComponent<EventTrigger>();
			if (_eventTrigger == null)
			{
				_eventTrigger = gameObject.AddComponent<EventTrigger>();
			}
			var entry = new EventTrigger.TriggerEvent();
			entry.AddListener(OnClicked);
			// Any existing trigger entries are replaced by a single pointer-click handler.
			_eventTrigger.delegates = new System.Collections.Generic.List<EventTrigger.Entry>
			{
				new EventTrigger.Entry { eventID = EventTriggerType.PointerClick, callback = entry }
			};
		}

		private void OnClicked( BaseEventData pointerData )
		{
			if (Click != null)
			{
				Click();
			}
		}

		private void OnDestroy()
		{
			// Subscribers and trigger entries are dropped, so no handler outlives the item.
			Click = null;
			if (_eventTrigger != null )
			{
				_eventTrigger.delegates = null;
			}
		}

		/// <summary>
		/// Does nothing here; a subclass overrides it to show whether the item is the selected one.
		/// </summary>
		public virtual void Select( bool selected )
		{
		}

		public string Text
		{
			get
			{
				// Without a `Text` component the getter returns null and the setter does nothing.
				if ( _text != null )
					return _text.text;

				return null;
			}

			set
			{
				if ( _text != null )
					_text.text = value;
			}
		}
    }
}
