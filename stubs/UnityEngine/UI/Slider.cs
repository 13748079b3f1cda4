// Stand-in for Unity's UnityEngine.UI.Slider: a value between 0 and maxValue; a drag sets it from
// the pointer's position along the slider's rect.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Slider : Selectable, IDragHandler
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        private float _maxValue = 1f;
        private float _value;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public RectTransform fillRect { get; set; }

        public RectTransform handleRect { get; set; }

        public float maxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                Set(_value);
            }
        }

        public float value
        {
            get { return _value; }
            set { Set(value); }
        }

        private void Set(float input)
        {
            var v = Mathf.Clamp(input, 0f, _maxValue);
            if (v == _value)
                return;
            _value = v;
            onValueChanged.Invoke(v);
        }

        protected override void Awake()
        {
            base.Awake();
            // A slider coming from a blank prefab gets blank fill and handle parts.
            if (gameObject._placeholder)
            {
                fillRect = fillRect ?? (RectTransform) new GameObject("Fill") {_placeholder = true}.transform;
                fillRect.SetParent(transform, false);
                handleRect = handleRect ?? (RectTransform) new GameObject("Handle") {_placeholder = true}.transform;
                handleRect.SetParent(transform, false);
            }
        }

        /// <summary>
        /// Always maps left to right over the slider's own rect with a minimum of 0, where Unity
        /// honours direction, minValue and the handle's container rect.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
                return;
            var rt = (RectTransform) transform;
            var local = (Vector2) rt.InverseTransformPoint(eventData.position);
            var r = rt.rect;
            if (r.width > 0f)
                value = Mathf.Clamp01((local.x - r.x) / r.width) * _maxValue;
        }
    }
}
