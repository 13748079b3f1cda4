// Stand-in for Unity's UnityEngine.UI.Slider: a value between min and max; a drag sets it from the
// pointer's position along the slider's rect.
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

        private float _minValue;
        private float _maxValue = 1f;
        private float _value;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public RectTransform fillRect { get; set; }

        public RectTransform handleRect { get; set; }

        public bool wholeNumbers { get; set; }

        public float minValue
        {
            get { return _minValue; }
            set
            {
                _minValue = value;
                Set(_value);
            }
        }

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

        public float normalizedValue
        {
            get { return Mathf.Approximately(_minValue, _maxValue) ? 0f : Mathf.InverseLerp(_minValue, _maxValue, _value); }
            set { this.value = Mathf.Lerp(_minValue, _maxValue, value); }
        }

        private void Set(float input)
        {
            var v = Mathf.Clamp(input, _minValue, _maxValue);
            if (wholeNumbers)
                v = Mathf.Round(v);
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

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
                return;
            var rt = (RectTransform) transform;
            var local = (Vector2) rt.InverseTransformPoint(eventData.position);
            var r = rt.rect;
            if (r.width > 0f)
                normalizedValue = (local.x - r.x) / r.width;
        }
    }
}
