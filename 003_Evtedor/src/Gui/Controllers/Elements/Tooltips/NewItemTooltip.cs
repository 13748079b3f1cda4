/*
 * A SimpleTooltip that can be placed at a point and kept inside its parent horizontally, with its
 * tail moved so it still points at that point. It also hides itself when the pointer is dragged
 * while held down.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public class NewItemTooltip : SimpleTooltip
	{
		private const int _dragPrecision = 10;

		[SerializeField]
		private VerticalLayoutGroup _content;

		[SerializeField]
		private RectTransform _tail;

		[SerializeField]
		private float _tailPadding;

		private Vector3 _prevMousePosition;

		private bool _isDown;

		public void SetPosition(Vector3 initPos)
		{
			base._rectTransform.position = initPos;
			RectTransform parentRect = base._rectTransform.parent as RectTransform;
			float startX = base._rectTransform.anchoredPosition.x;
			float tailOffset = 0f;
			// parent width × (1 − anchorMin.x) is the distance from the anchor to the parent's
			// right edge. If the tooltip sticks out past it, the tooltip is pushed left and the
			// tail is moved right by the same amount. For example, pushing from 300 to 250 gives a
			// tail offset of 50, limited so the tail stays _tailPadding inside the right edge.
			if (_rectTransform.anchoredPosition.x + base._rectTransform.rect.xMax > parentRect.rect.width * (1f - base._rectTransform.anchorMin.x))
			{
				base._rectTransform.anchoredPosition = new Vector2(parentRect.rect.width * (1f - base._rectTransform.anchorMin.x) - base._rectTransform.rect.xMax, base._rectTransform.anchoredPosition.y);
				tailOffset = startX - base._rectTransform.anchoredPosition.x;
				if (tailOffset + _tail.rect.xMax > base._rectTransform.rect.xMax - _tailPadding)
				{
					tailOffset = base._rectTransform.rect.xMax - _tailPadding - _tail.rect.xMax;
				}
			}
			else
			{
				// Mirror of the right-edge case: the tooltip is pushed right and the tail moved
				// left, staying _tailPadding inside the left edge.
				if (base._rectTransform.anchoredPosition.x + base._rectTransform.rect.xMin < -parentRect.rect.width * base._rectTransform.anchorMin.x)
				{
					base._rectTransform.anchoredPosition = new Vector2(-parentRect.rect.width * base._rectTransform.anchorMin.x - base._rectTransform.rect.xMin, base._rectTransform.anchoredPosition.y);
					tailOffset = startX - base._rectTransform.anchoredPosition.x;
					if (tailOffset + _tail.rect.xMin < base._rectTransform.rect.xMin + _tailPadding)
					{
						tailOffset = base._rectTransform.rect.xMin + _tailPadding - _tail.rect.xMin;
					}
				}
			}
			// With no overflow, the tail offset stays 0.
			_tail.anchoredPosition = new Vector2(tailOffset, _tail.anchoredPosition.y);
		}

		protected override void Update()
		{
			base.Update();
			if (Input.GetMouseButtonDown(0))
			{
				_isDown = true;
			}
			if (Input.GetMouseButtonUp(0))
			{
				_isDown = false;
			}
			// The squared distance is compared with 10, so moving more than about 3.16 pixels in
			// one frame while held down hides the tooltip.
			if ((Input.mousePosition - _prevMousePosition).sqrMagnitude > _dragPrecision && _isDown)
			{
				base.gameObject.SetActive(value: false);
				_isDown = false;
			}
			_prevMousePosition = Input.mousePosition;
		}
	}
}
