// Stand-in for Unity's UnityEngine.UI.Toggle: a click flips isOn; a toggle in a group turns the
// others off.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool _isOn;
        private ToggleGroup _group;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public ToggleGroup group
        {
            get { return _group; }
            set
            {
                if (_group != null)
                    _group.Toggles.Remove(this);
                _group = value;
                if (_group != null)
                    _group.Toggles.Add(this);
            }
        }

        /// <summary>
        /// The one-stays-on rule here always applies, with no allowSwitchOff and no check that the
        /// toggle is active, both of which Unity's toggle consults.
        /// </summary>
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value)
                    return;
                // In a group one toggle stays on.
                if (!value && _group != null && _group.Toggles.TrueForAll(t => t == this || !t._isOn))
                    return;
                _isOn = value;
                if (value && _group != null)
                    foreach (var other in _group.Toggles.ToArray())
                        if (other != this)
                            other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
                isOn = !isOn;
        }
    }
}
