/*
 * A slider that, when a drag starts away from the handle, moves the handle by the pointer's
 * relative movement instead of jumping to the pointer. `SetActive` dims the background and hides
 * the fill and handle.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class DonateSlider : Slider
    {
        private Image _backgroundImage;
        private Vector2 _lastPosition;
        private bool _moveByHandle;
        private Camera _uiCamera;

        protected override void Awake()
        {
            base.Awake();
            // The child at `Background/Image` must exist, or `GetComponent` fails here.
            _backgroundImage = transform.FindChild("Background/Image").GetComponent<Image>();
        }

        protected override void Start()
        {
            base.Start();
            // The UI camera is taken from a `Canvas` on the root transform, which must be present.
            Canvas canvas = transform.root.GetComponent<Canvas>();
            _uiCamera = canvas.worldCamera;
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            // The base `OnPointerDown` is not called, so a press off the handle does not jump the
            // value to the press point.
            _moveByHandle = RectTransformUtility.RectangleContainsScreenPoint(handleRect, eventData.pressPosition, _uiCamera);
            _lastPosition = eventData.pressPosition;
        }

        public override void OnDrag(PointerEventData eventData)
        {
            if (!_moveByHandle)
            {
                // If the pointer moved 10 px right since the last event, the position is rewritten
                // as the handle's screen point plus 10 px, so base dragging moves the handle by
                // the same 10 px.
                Vector2 dragOffsetFromLastPosition = eventData.position - _lastPosition;
                _lastPosition = eventData.position;
                eventData.position = RectTransformUtility.WorldToScreenPoint(_uiCamera, handleRect.position) + dragOffsetFromLastPosition;
            }
            base.OnDrag(eventData);
        }

        public void SetActive(bool isActive)
        {
            // The background alpha is 1 when active and 0.33 when inactive; its RGB values are
            // kept.
            Color backgroundColor = new Color(_backgroundImage.color.r, _backgroundImage.color.g, _backgroundImage.color.b, isActive ? 1 : 0.33f);
            _backgroundImage.color = backgroundColor;

            fillRect.gameObject.SetActive(isActive);
            handleRect.gameObject.SetActive(isActive);
        }
    }
}
