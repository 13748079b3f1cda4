using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evtedor.Views.Common
{
    /// <summary>
    /// A boat or helicopter bringing resources: it comes along its path, waits at the end to be
    /// tapped (it is then slowed down), and departs back the way it came once unloaded.
    /// </summary>
    public class PickupView : MonoBehaviour
    {
        private const float Speed = 4f;
        private const float DepartDelay = 0.5f;

        private Vector3[] _path;
        private int _target;
        private float _speed = Speed;
        private float _departTime = -1f;
        private bool _departing;

        public event Action<PickupView> Clicked;

        public string[] Resources { get; private set; }

        /// <summary>All its cargo is unloaded.</summary>
        public bool Collected { get; private set; }

        /// <summary>It has come to the end of its path and waits.</summary>
        public bool Slowdown { get; private set; }

        public void Init(Vector3[] path, string[] resources)
        {
            _path = path;
            Resources = resources;
            _target = 0;
            transform.position = path[0];
            var trigger = gameObject.GetComponent<EventTrigger>();
            if (trigger == null)
            {
                trigger = gameObject.AddComponent<EventTrigger>();
            }
            var entry = new EventTrigger.Entry {eventID = EventTriggerType.PointerClick};
            entry.callback.AddListener(data => OnClick());
            if (trigger.delegates == null)
            {
                trigger.delegates = new System.Collections.Generic.List<EventTrigger.Entry>();
            }
            trigger.delegates.Add(entry);
        }

        public void SetResources(string[] resources)
        {
            Resources = resources;
        }

        public void Collect()
        {
            Collected = true;
        }

        /// <summary>Leaves after its place in the queue (order) times a short delay; a jet leaves twice as fast.</summary>
        public void Depart(int order, bool jet)
        {
            _departTime = Time.time + order * DepartDelay;
            _speed = jet ? Speed * 2f : Speed;
        }

        private void OnClick()
        {
            if (Slowdown && !Collected && Clicked != null)
            {
                Clicked(this);
            }
        }

        private void Update()
        {
            if (_path == null)
            {
                return;
            }
            if (_departTime >= 0f && Time.time >= _departTime && !_departing)
            {
                _departing = true;
                Slowdown = false;
            }
            int next = _departing ? _target - 1 : _target + 1;
            if (!_departing && _target >= _path.Length - 1)
            {
                Slowdown = true;
                return;
            }
            if (_departing && next < 0)
            {
                Destroy(gameObject);
                _path = null;
                return;
            }
            Vector3 to = _path[Mathf.Clamp(next, 0, _path.Length - 1)];
            Vector3 step = to - transform.position;
            float distance = _speed * Time.deltaTime;
            if (step.magnitude <= distance)
            {
                transform.position = to;
                _target = next;
            }
            else
            {
                transform.position += step.normalized * distance;
            }
        }
    }
}
