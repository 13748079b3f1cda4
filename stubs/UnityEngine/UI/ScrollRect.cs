// Stand-in for Unity's UnityEngine.UI.ScrollRect: the content's scroll position, normalized between
// the content's and the viewport's sizes.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public RectTransform content { get; set; }

        public bool horizontal { get; set; } = true;

        public bool vertical { get; set; } = true;

        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        // Nothing scrolls by itself here, so there is no movement to stop.
        public void StopMovement()
        {
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(Get(0), Get(1)); }
            set
            {
                Set(0, value.x);
                Set(1, value.y);
            }
        }

        public float verticalNormalizedPosition
        {
            get { return Get(1); }
            set { Set(1, value); }
        }

        private float Hidden(int axis)
        {
            return content == null ? 0f : content.rect.size[axis] - ((RectTransform) transform).rect.size[axis];
        }

        private float Get(int axis)
        {
            var hidden = Hidden(axis);
            if (hidden <= 0f)
                return 0f;
            var offset = content.anchoredPosition[axis];
            return Mathf.Clamp01(axis == 0 ? -offset / hidden : 1f - offset / hidden);
        }

        private void Set(int axis, float value)
        {
            if (content == null)
                return;
            var hidden = Mathf.Max(Hidden(axis), 0f);
            var position = content.anchoredPosition;
            position[axis] = axis == 0 ? -value * hidden : (1f - value) * hidden;
            content.anchoredPosition = position;
            // Fires at once on every set, even when nothing moved, and twice through
            // normalizedPosition; Unity raises the event from its late update, once, and only when
            // the content moved.
            onValueChanged.Invoke(normalizedPosition);
        }
    }
}
