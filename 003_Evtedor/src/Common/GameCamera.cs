using System;
using UnityEngine;

namespace Evtedor.Common
{
    /// <summary>
    /// The camera of one map. It looks down on the ground plane (y = 0) from above its look point;
    /// the zoom is the half height of the ground it shows. Close in it shows the detailed models
    /// (hi lod), far out the simple ones.
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class GameCamera : MonoBehaviour
    {
        private const float Height = 30f;

        [SerializeField]
        private float _defaultZoom = 10f;
        [SerializeField]
        private float _minZoom = 4f;
        [SerializeField]
        private float _maxZoom = 20f;
        [SerializeField]
        private float _hiLodZoom = 12f;

        private Vector3 _startLookPoint;
        private Vector3 _lookPoint;
        private Vector3 _animationFrom;
        private Vector3 _animationTo;
        private float _animationDuration;
        private float _animationTime = -1f;
        private float _zoom;

        public event Action DragStarted;
        public event Action<bool> SwithToLow;

        public bool IsHiLod
        {
            get { return _zoom <= _hiLodZoom; }
        }

        public bool Locked { get; set; }

        public Vector3 LookPoint
        {
            get { return _lookPoint; }
        }

        private void Awake()
        {
            _zoom = _defaultZoom;
            UpdateTransform();
        }

        private void Update()
        {
            if (_animationTime < 0f)
            {
                return;
            }
            _animationTime += Time.deltaTime;
            float t = _animationDuration > 0f ? _animationTime / _animationDuration : 1f;
            SetLookPoint(Vector3.Lerp(_animationFrom, _animationTo, t), false);
            if (t >= 1f)
            {
                _animationTime = -1f;
            }
        }

        /// <summary>The point the map shows first, and goes back to on Reset.</summary>
        public void SetStartLookPoint(Vector3 point)
        {
            _startLookPoint = point;
            SetLookPoint(point);
        }

        public void SetLookPoint(Vector3 point)
        {
            SetLookPoint(point, true);
        }

        public void MoveAnimated(Vector3 point, float duration)
        {
            _animationFrom = _lookPoint;
            _animationTo = point;
            _animationDuration = duration;
            _animationTime = 0f;
        }

        public void SetZoom(float zoom)
        {
            bool wasHiLod = IsHiLod;
            _zoom = Mathf.Clamp(zoom, _minZoom, _maxZoom);
            UpdateTransform();
            if (wasHiLod != IsHiLod && SwithToLow != null)
            {
                SwithToLow(!IsHiLod);
            }
        }

        public void ResetView()
        {
            _animationTime = -1f;
            SetZoom(_defaultZoom);
            SetLookPoint(_startLookPoint);
        }

        /// <summary>
        /// How much the UI over a map point grows: 1 at the default zoom, 2 when zoomed in twice as
        /// close.
        /// </summary>
        public float GetUIScaleRatio(Vector3 worldPoint)
        {
            return _defaultZoom / _zoom;
        }

        /// <summary>The point in viewport units, 0 to 1 across the screen.</summary>
        public Vector2 WorldToViewport(Vector3 worldPoint)
        {
            float halfWidth = _zoom * Screen.width / Mathf.Max(1, Screen.height);
            return new Vector2((worldPoint.x - _lookPoint.x) / (2f * halfWidth) + 0.5f,
                (worldPoint.z - _lookPoint.z) / (2f * _zoom) + 0.5f);
        }

        /// <summary>The ground point under a screen point, in pixels.</summary>
        public Vector3 ScreenToGround(Vector2 screenPoint)
        {
            float halfWidth = _zoom * Screen.width / Mathf.Max(1, Screen.height);
            float x = (screenPoint.x / Mathf.Max(1, Screen.width) - 0.5f) * 2f * halfWidth;
            float z = (screenPoint.y / Mathf.Max(1, Screen.height) - 0.5f) * 2f * _zoom;
            return new Vector3(_lookPoint.x + x, 0f, _lookPoint.z + z);
        }

        private void SetLookPoint(Vector3 point, bool stopAnimation)
        {
            if (stopAnimation)
            {
                _animationTime = -1f;
            }
            _lookPoint = new Vector3(point.x, 0f, point.z);
            UpdateTransform();
        }

        private void UpdateTransform()
        {
            transform.position = _lookPoint + Vector3.up * Height;
            camera.orthographicSize = _zoom;
        }
    }
}
