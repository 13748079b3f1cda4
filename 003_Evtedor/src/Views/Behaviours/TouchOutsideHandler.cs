/*
 * Polls the left mouse button and reports presses and releases whose raycast object is not under
 * any registered host. Press and release events go straight to subscribers. An outside click fires
 * on release only if the pointer moved at most 10 px since the last outside press.
 */
using System;
using System.Collections.Generic;
using Elravan.EventSystems;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evtedor.Views.Behaviours
{
	public class TouchOutsideHandler : MonoBehaviour
	{
		private const int _clickMaxOffset = 10;
		public List<GameObject> _hosts = new List<GameObject>();
		private Vector3 _positionDown;

		public event Action<GameObject> OnPointerDown;
		public event Action<GameObject> OnPointerUp;
		public event Action<GameObject> OnPointerOutsideClick;

		private void Update()
		{
			// Each flag is set only when some subscriber could use it, so the raycast is skipped
			// otherwise.
			bool mouseUp = Input.GetMouseButtonUp(0) && (OnPointerUp != null || OnPointerOutsideClick != null);
			bool mouseDown = Input.GetMouseButtonDown(0) && (OnPointerDown != null || OnPointerOutsideClick != null);

			if (mouseUp || mouseDown)
			{
				// The current input module must implement IExtendedInputModule, or this cast
				// throws.
				GameObject go = ((IExtendedInputModule)EventSystem.current.currentInputModule).GetPointerCurrentRaycastObject();
				if (!IsChildObject(go))
				{
					if (mouseDown)
					{
						_positionDown = Input.mousePosition;

						if (OnPointerDown != null)
						{
							OnPointerDown(go);
						}
					}
			
					if (mouseUp)
					{
						if (OnPointerUp != null)
						{
							OnPointerUp(go);
						}

						if (OnPointerOutsideClick != null)
						{
							if ((Input.mousePosition - _positionDown).magnitude <= _clickMaxOffset)
							{
								OnPointerOutsideClick(go);
							}
						}
					}
				}
			}
		}

		public void AddHost(GameObject host)
		{
			if (host == null)
			{
				Debug.LogError("adding null host");
				return;
			}
			
			_hosts.Add(host);
		}

		public void RemoveHost(GameObject host)
		{
			_hosts.Remove(host);
		}

		private bool IsChildObject(GameObject gameObject)
		{
			if (gameObject == null)
			{
				return false;
			}

			foreach (var host in _hosts)
			{
				// IsChildOf is also true when the object is the host itself, so touches on the
				// host count as inside.
				if (gameObject.transform.IsChildOf(host.transform))
				{
					return true;
				}
			}
			return false;
		}
	}
}
