/*
 * Shows a help tooltip next to the button when it is clicked. The tooltip holds either localized
 * text or a custom prefab, and it is parented to the top canvas. OnEnable hooks the click and
 * looks up the tooltip prefab and the canvas, and OnDisable unhooks the click and destroys any
 * tooltip still shown. A click creates a tooltip, initializes it, positions it from the button's
 * rect, and then raises OnTooltipCreated with it. While a tooltip exists, further clicks do
 * nothing.
 */
using System;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Gui.Canvases;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


namespace Evtedor.Gui.Controllers
{
	[RequireComponent(typeof(Button))]
	public class ButtonHelpTooltip : MonoBehaviour
	{
		public enum Type
		{
			Text,
			Prefab
		}

		public enum Place
		{
			Top,
			Right,
			Bottom,
			Left,
			CenterBelow,
			CenterAbove,
			CenterLeft,
			CenterRight
		}

		[SerializeField]
		private Type _type;
		[SerializeField]
		private Place _place;
		[SerializeField]
		private int _textWidth = 460;
		[SerializeField]
		private TextAnchor _textAnchor = TextAnchor.MiddleCenter;
		public string Text;
		[SerializeField]
		private Vector2 _offset = new Vector2();

		[SerializeField]
		private GameObject _prefab;

		private Button _button;
		private GameObject _tooltipPrefab;
		private HelpTooltip _tooltip;
		private TopCanvas _container;
		private bool _needSetPosition;

		private event Action<HelpTooltip> OnTooltipCreatedOccure = delegate {
		};

		public event Action<HelpTooltip> OnTooltipCreated {
			add { this.OnTooltipCreatedOccure += value; }
			remove { this.OnTooltipCreatedOccure -= value; }
		}

		/// <summary>
		/// Under a right-to-left locale, left-aligned text anchors are mirrored to their
		/// right-aligned counterparts, and all other anchors are left as they are.
		/// </summary>
		private void Awake()
		{
			if (!Locale.Current.RTL) {
				return;
			}

			switch (this._textAnchor) {
			case UnityEngine.TextAnchor.LowerLeft: {
					this._textAnchor = UnityEngine.TextAnchor.LowerRight;
					break;
				}
			case UnityEngine.TextAnchor.UpperLeft: {
					this._textAnchor = UnityEngine.TextAnchor.UpperRight;
					break;
				}
			case UnityEngine.TextAnchor.MiddleLeft: {
					this._textAnchor = UnityEngine.TextAnchor.MiddleRight;
					break;
				}
			}
		}

		/// <summary>
		/// Destroys the tooltip at once, unlike Close, which hands closing to the tooltip itself.
		/// </summary>
		public void Hide()
		{
			if (this._tooltip != null && this._tooltip.gameObject != null) {
				Destroy(this._tooltip.gameObject);
			}
		}

		void OnEnable()
		{
			this._button = GetComponent<Button>();
			this._button.onClick.AddListener(OnButtonClick);

			_tooltipPrefab = Resources.Load<GameObject>("Gui/Tooltips/HelpTooltip");

			_container = FindObjectOfType<TopCanvas>();

		}

		void OnDisable()
		{
			if (this._button != null) {
				this._button.onClick.RemoveListener(OnButtonClick);
			}
			if (this._tooltip != null) {
				Destroy(this._tooltip.gameObject);
			}
		}

		private void OnButtonClick()
		{
			// Unity's overloaded null check treats a destroyed tooltip as null, so a new click
			// works again once the previous tooltip is gone.
			if (this._tooltip != null) {
				return;
			}

			this._tooltip = this._tooltipPrefab.InstantiateInParent<HelpTooltip>(this._container.transform, false);

			switch (this._type) {
			case ButtonHelpTooltip.Type.Text: 
				{
					// Text tooltips receive the edge placement from GetTailPlace, while prefab
					// tooltips receive the raw placement.
					this._tooltip.InitWithText(this.Text, this._textWidth, this._textAnchor, this.GetTailPlace(this._place), this._container);
				}
				break;
			case ButtonHelpTooltip.Type.Prefab: 
				{
					this._tooltip.InitWithPrefab(_prefab, this._place, this._container);
				}
				break;
			}

			SetTooltipPosition();
			// Subscribers receive the tooltip only after it has been initialized and positioned.
			OnTooltipCreatedOccure(_tooltip);
		}

		/// <summary>
		/// Maps each Center placement to the edge it points at, for example CenterBelow to Bottom,
		/// and passes edge placements through unchanged.
		/// </summary>
		private Place GetTailPlace(Place place)
		{
			if (place == Place.CenterBelow) {
				return Place.Bottom;
			}

			if (place == Place.CenterAbove) {
				return Place.Top;
			}

			if (place == Place.CenterLeft) {
				return Place.Left;
			}

			if (place == Place.CenterRight) {
				return Place.Right;
			}

			return place;
		}

		/// <summary>
		/// Returns the pivot on the side facing the button. For example, Top gives (0.5, 0), so the
		/// tooltip's bottom-center is placed at the target point and it grows upward.
		/// </summary>
		private Vector2 GetPivot(Place place)
		{
			switch (place)
			{
			case Place.Top: return new Vector2(0.5f, 0f);
			case Place.Right: return new Vector2(0f, 0.5f);
			case Place.Bottom: return new Vector2(0.5f, 1f);
			case Place.Left: return new Vector2(1f, 0.5f);
			case Place.CenterBelow:
			case Place.CenterAbove:
			case Place.CenterLeft:
			case Place.CenterRight:
				return new Vector2(0.5f, 0.5f);
			}

			return Vector2.one * 0.5f;
		}

		private void SetTooltipPosition() 
		{
			RectTransform parentRect = (RectTransform)this._button.gameObject.transform;
			RectTransform tooltipRect = (RectTransform)this._tooltip.gameObject.transform;

			var corners = new Vector3[4];
			parentRect.GetWorldCorners(corners);

			// corners[0] is the button's bottom-left world corner. It becomes a 0..1 viewport
			// point through the UI camera and is then scaled to canvas units.
			Vector2 tooltipPos = (Vector2)CameraManager.Instance.UiCamera.WorldToViewportPoint(corners[0]);
			tooltipPos.Scale(this._container.CanvasRect.size);

			Vector2 tooltipPivot = GetPivot(GetTailPlace(this._place));
			Vector2 parentPivot = GetPivot(this._place);
			// The placement pivot is inverted to get the point on the button, for example Top
			// gives (0.5, 0) and then (0.5, 1), which is top-center. Every Center placement gives
			// (0.5, 0.5), which is the button's center.
			parentPivot = new Vector2(Mathf.Abs(1f - parentPivot.x), Mathf.Abs(1f - parentPivot.y));

			tooltipRect.pivot = tooltipPivot;

			// For a 100x40 button placed Top, (100, 40) scaled by (0.5, 1) adds (50, 40) to the
			// bottom-left corner. sizeDelta matches the button's size only when its anchors are
			// not stretched.
			Vector2 parentSize = parentRect.sizeDelta;
			parentSize.Scale(parentPivot);
			tooltipPos += parentSize;

			tooltipRect.anchoredPosition = tooltipPos + this._offset;
		}

		public void Close()
		{
			if (this._tooltip != null) {
				this._tooltip.Close();
			}
		}
	}
}
