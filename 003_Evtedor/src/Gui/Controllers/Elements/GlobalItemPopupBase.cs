/*
 * Places a world-map popup on the canvas next to a followed world point and keeps it inside the
 * canvas bounds. The popup picks one side of the point: above, below, right or left. It moves its
 * back panel and aims its tail at the point. Init stores the point and camera, hides the popup,
 * and positions it at the end of that frame. SetCanvasSize must have run before that, because
 * every fit check reads the canvas size. Subclasses fill _callbacks and route their button
 * handlers through InvokeCallback.
 */
using System.Collections;
using System.Collections.Generic;
using Evtedor.GlobalMap;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class GlobalItemPopupBase : MonoBehaviour, IGlobalItemPopup
    {
        [SerializeField]
        protected RectTransform _back;

        [SerializeField]
        protected float _screenPadding = 18;

        [SerializeField]
        protected Image _tail;

        [SerializeField]
        protected float _tailOffset = 19;

        [SerializeField]
        protected float _tailLocalOffsetPadding = 13;

        [SerializeField]
        protected ButtonEntry[] _buttons;

        [SerializeField]
        protected Animator _animator;

        [SerializeField]
        protected CanvasGroup _canvasGroup;

        /// <summary>
        /// Maps each button type to its action. A subclass sets this in its own Init, and it can be
        /// null.
        /// </summary>
        protected Dictionary<CanvasButtonType, UnityAction> _callbacks;
        protected Vector2 _canvasSize;
        /// <summary>
        /// World-space point the popup points at, turned into a canvas position on each
        /// UpdatePosition.
        /// </summary>
        protected Vector3 _followPoint;
        protected Vector3 _topAnchor;
        protected Vector3 _bottomAnchor;
        /// <summary>
        /// Camera taken from the camera manager at Init time, so later camera switches are not
        /// picked up.
        /// </summary>
        protected Camera _globalCamera;

        [System.Serializable]
        public class ButtonEntry
        {
            public CanvasButtonType ButtonType;
            public Button Button;
        }

        public void Init(Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor)
        {
            _followPoint = followPoint;
            _topAnchor = topAnchor;
            _bottomAnchor = bottomAnchor;
            _globalCamera = Common.CameraManager.Instance.ActiveCamera.camera;

            HideForFrame();
        }

        /// <summary>
        /// Keeps the popup invisible until it has been positioned, so it is not drawn for one frame
        /// at its prefab position.
        /// </summary>
        private void HideForFrame()
        {
            if (_canvasGroup != null)
                _canvasGroup.alpha = 0;
            StartCoroutine(SkipFrame());
        }

        /// <summary>
        /// Waits until the end of the frame so layout sizes are current before UpdatePosition reads
        /// them, then makes the popup visible.
        /// </summary>
        private IEnumerator SkipFrame()
        {
            yield return new WaitForEndOfFrame();

            UpdatePosition();
            if (_canvasGroup != null)
                _canvasGroup.alpha = 1;
        }

        public void SetCanvasSize(Vector2 canvasSize)
        {
            _canvasSize = canvasSize;
        }

        /// <summary>
        /// Size of the back panel in canvas units, scaled by its own local scale and by the
        /// popup's. For example, width 300 at scales 1 and 0.8 gives 240.
        /// </summary>
        private Vector2 Size
        {
            get
            {
                Vector2 size = _back.sizeDelta;
                size.x *= _back.localScale.x * transform.localScale.x;
                size.y *= _back.localScale.y * transform.localScale.y;
                return size;
            }
        }

        /// <summary>
        /// Picks a side with GetPivot, then aims the tail and moves the back panel so the popup
        /// sits beside the follow point. It can be called again whenever the camera moves.
        /// </summary>
        public void UpdatePosition()
        {
            Vector2 followPosition = Common.CameraManager.Instance.GetCanvasPosition(_globalCamera, _followPoint);

            Vector2 topOffset = followPosition - followPosition;
            Vector2 bottomOffset = followPosition - followPosition;

            float tailScaleY = 1f;
            float tailAngle = 0;
            float tailLocalOffsetY = 0;

            Vector2 offset;
            Vector2 pivot = GetPivot(followPosition, out offset, ref tailScaleY, ref tailAngle, ref tailLocalOffsetY);

            // tail config
            _tail.rectTransform.pivot = new Vector2(0.5f, 0);
            // Rotation, flip and anchor of the tail come from GetPivot: no change for above, a
            // flip for below, -90 degrees for right, and -90 degrees plus a flip for left.
            _tail.rectTransform.localEulerAngles = new Vector3(0, 0, tailAngle);
            _tail.rectTransform.localScale = new Vector3(1, tailScaleY, 1);
            _tail.rectTransform.anchorMax = _tail.rectTransform.anchorMin = pivot;

            // Setup offset
            Vector2 tailPosition = new Vector2(pivot.x * 2 - 1, pivot.y * 2 - 1);
            // Maps the pivot from 0..1 to -1..1 and scales it by the tail offset. For example,
            // pivot (0.5, 0) with offset 19 gives (0, -19), just outside the panel's bottom edge.
            tailPosition *= _tailOffset;
            _tail.rectTransform.anchoredPosition = tailPosition + new Vector2(0, tailLocalOffsetY);

            // Fix back position
            _back.pivot = pivot;

            // Takes the tail position away from the clamp offset and divides by the popup's scale.
            // For example, the above case with no clamp gives (0, 19) at scale 1, which lifts the
            // panel clear of the tail.
            Vector2 anchored = new Vector2((offset.x - tailPosition.x) / transform.localScale.x, (offset.y - tailPosition.y) / transform.localScale.y);

            if (Mathf.Abs(pivot.y - 1) < float.Epsilon)
                anchored += bottomOffset / transform.localScale.y;
            else if (Mathf.Abs(pivot.y) < float.Epsilon)
                anchored += topOffset / transform.localScale.y;

            _back.anchoredPosition = anchored;
        }

        public virtual void Destroy()
        {
            // Unity's overloaded equality makes this false for an already destroyed component, so
            // a second call does nothing. The inner call resolves to Object.Destroy because it
            // passes an argument.
            if (this != null)
                Destroy(gameObject);
        }

        /// <summary>
        /// Chooses where the popup goes around zeroPoint and returns the pivot for the back panel.
        /// The clamp shift comes out through offset, and the tail settings come back by reference.
        /// </summary>
        protected Vector2 GetPivot(Vector2 zeroPoint, out Vector2 offset, ref float tailScaleY, ref float tailAngle, ref float tailLocalOffsetY)
        {
            Vector2 pivot = Vector2.one * 0.5f;
            // Each value is the space left on that side once the popup, padding and tail are
            // placed there. For example, canvas height 1080, point y 900, height 200, padding 18
            // and tail 19 give top = -57 and bottom = 663, so the popup goes below.
            float top = _canvasSize.y - (zeroPoint.y + Size.y + _screenPadding + _tailOffset);
            float bottom = zeroPoint.y - Size.y - _screenPadding - _tailOffset;
            float rigth = _canvasSize.x - (zeroPoint.x + Size.x + _screenPadding + _tailOffset);
            float left = zeroPoint.x - Size.x - _screenPadding - _tailOffset;

            float maxdist = 0;
            // When no side fits, maxdist becomes the least negative space, and the checks below
            // accept the side that overflows least.
            if (top < 0 && bottom < 0 && rigth < 0 && left < 0)
                maxdist = Mathf.Max(top, bottom, rigth, left);

            // Sides are tried in the order top, bottom, right, left. Top and bottom are accepted
            // only when no horizontal clamping is needed, otherwise the next side is tried.
            if (top >= 0 || Mathf.Abs(top - maxdist) < float.Epsilon)
            {
                pivot = new Vector2(0.5f, 0f);
                offset = GetOffset(zeroPoint, pivot);
                if (Mathf.Abs(offset.x) < 1e-3)
                {
                    return pivot;
                }
            }

            if (bottom >= 0 || Mathf.Abs(bottom - maxdist) < float.Epsilon)
            {
                pivot = new Vector2(0.5f, 1f);
                offset = GetOffset(zeroPoint, pivot);
                if (Mathf.Abs(offset.x) < 1e-3)
                {
                    tailScaleY = -1f;
                    return pivot;
                }
            }

            // Right and left are accepted without checking the clamp. Instead the tail slides
            // along the panel edge by the opposite of the vertical shift, so it still points at
            // the target.
            if (rigth >= 0 || Mathf.Abs(rigth - maxdist) < float.Epsilon)
            {
                pivot = new Vector2(0, 0.5f);
                offset = GetOffset(zeroPoint, pivot);
                tailAngle = -90f;
                tailLocalOffsetY = GetProperTailLocalOffset(-offset.y);
                return pivot;
            }

            if (left >= 0 || Mathf.Abs(left - maxdist) < float.Epsilon)
            {
                pivot = new Vector2(1, 0.5f);
                offset = GetOffset(zeroPoint, pivot);
                tailAngle = -90f;
                tailScaleY = -1f;
                tailLocalOffsetY = GetProperTailLocalOffset(-offset.y);
                return pivot;
            }

            // Reached only when no side was accepted. The popup is then centred on the point with
            // no shift.
            pivot = Vector2.one * 0.5f;
            offset = Vector2.zero;

            return pivot;
        }

        /// <summary>
        /// Returns how far the popup must move to keep a padding gap from every canvas edge, given
        /// the pivot. Each axis is zero when it already fits.
        /// </summary>
        protected Vector2 GetOffset(Vector2 point, Vector2 pivot)
        {
            float x = 0f;
            float y = 0f;

            // The right edge lies at point.x plus width times (1 - pivot.x). For example, canvas
            // 1920, point 1800, width 300 and pivot 0.5 give 1800 + 150 + 18 = 1968, so x = -48.
            if (point.x + Size.x * (1 - pivot.x) + _screenPadding > _canvasSize.x)
            {
                x = _canvasSize.x - (point.x + Size.x * (1 - pivot.x) + _screenPadding);
            }
            else if (point.x - Size.x * pivot.x < _screenPadding)
            {
                x = Size.x * pivot.x + _screenPadding - point.x;
            }

            if (point.y + Size.y * (1 - pivot.y) + _screenPadding > _canvasSize.y)
            {
                y = _canvasSize.y - (point.y + Size.y * (1 - pivot.y) + _screenPadding);
            }
            else if (point.y - Size.y * pivot.y < _screenPadding)
            {
                y = Size.y * pivot.y + _screenPadding - point.y;
            }

            return new Vector2(x, y);
        }

        /// <summary>
        /// Clamps the tail's slide along a side edge so it stays within half the panel height minus
        /// padding. The tail's width counts here because the tail is rotated onto that edge.
        /// </summary>
        protected float GetProperTailLocalOffset(float offset)
        {
            float tailPos = offset;

            // For example, panel height 200, tail width 30 with pivot x 0.5 and padding 13 give a
            // limit of 100 - 15 - 13 = 72, so an input of 90 becomes 72. The pivot read here is
            // the one the tail has before UpdatePosition sets it.
            if (tailPos + _tail.rectTransform.sizeDelta.x * _tail.rectTransform.pivot.x > _back.sizeDelta.y / 2f - _tailLocalOffsetPadding)
            {
                tailPos = _back.sizeDelta.y / 2f - _tail.rectTransform.sizeDelta.x * _tail.rectTransform.pivot.x - _tailLocalOffsetPadding;
            }
            else if (tailPos - _tail.rectTransform.sizeDelta.x * _tail.rectTransform.pivot.x < -_back.sizeDelta.y / 2f + _tailLocalOffsetPadding)
            {
                tailPos = -_back.sizeDelta.y / 2f + _tail.rectTransform.sizeDelta.x * _tail.rectTransform.pivot.x + _tailLocalOffsetPadding;
            }

            return tailPos;
        }

        /// <summary>
        /// Does nothing after Destroy clears the callbacks, or when no action is registered for the
        /// type.
        /// </summary>
        protected void InvokeCallback(CanvasButtonType type)
        {
            if (_callbacks == null)
                return;

            if (_callbacks.ContainsKey(type))
            {
                _callbacks[type].Invoke();
            }
        }

        /// <summary>
        /// The show animation is skipped at quality level 0.
        /// </summary>
        protected virtual void OnEnable()
        {
            if (QualitySettings.GetQualityLevel() != 0)
            {
                _animator.Play("Show");
            }
        }

        /// <summary>
        /// Empty on purpose so that subclasses can call base.Update.
        /// </summary>
        protected virtual void Update()
        { }
    }
}
