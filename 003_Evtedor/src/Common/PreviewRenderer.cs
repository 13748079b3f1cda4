/*
 * Shows a loaded prefab as a rotatable 3D preview. LoadAndRender fetches the asset and
 * OnPrefabLoaded instantiates, centres and scales it inside _prefabContainer. It also moves the
 * renderer toward the UI camera. SetInputArea wires drag and release events on a UI rect. A drag
 * sets a rotation speed and rotates directly. After release, Update keeps spinning with a speed
 * that decays each frame until it reaches the idle speed.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Battle.View;
using Evtedor.Battle.Visualization;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evtedor.Common
{
    public class PreviewRenderer : MonoBehaviour
    {
        [SerializeField]
        private Transform _prefabContainer;

        [SerializeField]
        private float _minFunAnimDelay = 5f;

        [SerializeField]
        private float _maxFunAnimDelay = 10f;

        /// <summary>
        /// Per-frame multiplier applied to the spin speed after a drag ends; 0.5 halves it each
        /// frame.
        /// </summary>
        [SerializeField]
        private float _fadeFactor = 0.5f;

        /// <summary>
        /// Lowest spin speed in degrees per frame; the spin never drops below it and keeps the last
        /// direction.
        /// </summary>
        [SerializeField]
        private float _idleSpeed = 0.2f;

        /// <summary>
        /// Upper bound, in degrees, for the per-event rotation produced by a drag.
        /// </summary>
        [SerializeField]
        private float _maxRotationSpeed = 15f;

        public Action _loadedCallback;

        private bool _isShowing = true;
        /// <summary>
        /// True between a drag and the next pointer up or exit; while set, Update does not advance
        /// the rotation.
        /// </summary>
        private bool _manualRotation = false;

        private float _rotation = 0f;
        private float _dragFactor = 0f;
        private float _speed = 0f;

        private IResource<GameObject> _resource;

        public bool IsLoaded { get; private set; }

        public GameObject PreviewGameObject { get; private set; }

        private void Awake()
        {
            _speed = _idleSpeed;
        }

        private void OnDestroy()
        {
            if (_resource != null)
            {
                _resource.Dispose();
            }
            _resource = null;

            _loadedCallback = null;
        }

        public void SetPositionAndRotation(Vector3 position, Vector3 rotation)
        {
            transform.position = position;
            transform.localEulerAngles = rotation;
        }

        public void SetInputArea(RectTransform area, float dragSpeed = 0.004f)
        {
            if (area == null)
            {
                return;
            }

            var corners = new Vector3[4];
            area.GetWorldCorners(corners);

            // The width comes from the bottom-left and bottom-right world corners. With the
            // default 0.004 and a width of 2 the factor is 0.72, so a delta.x of 10 rotates by
            // -7.2 degrees.
            _dragFactor = dragSpeed * 360f / Mathf.Abs(corners[0].x - corners[3].x);

            var trigger = area.gameObject.GetComponent<EventTrigger>();
            if (trigger == null)
            {
                trigger = area.gameObject.AddComponent<EventTrigger>();
            }

            // Replaces the trigger's whole entry list, so any entries already on that component
            // are dropped.
            trigger.delegates = new System.Collections.Generic.List<EventTrigger.Entry>()
            {
                CreateEventTriggerEntry(EventTriggerType.Drag, OnPreviewDragged),
                CreateEventTriggerEntry(EventTriggerType.PointerExit, OnPreviewReleased),
                CreateEventTriggerEntry(EventTriggerType.PointerUp, OnPreviewReleased)
            };
        }

        public void LoadAndRender(string prefabId, Action loadedCallback)
        {
            IsLoaded = false;
            _resource = ResourceStorage.Instance.Get<GameObject>(prefabId);

            // The callback runs after OnPrefabLoaded even when the prefab is null, in which case
            // IsLoaded stays false.
            _resource.GetAsset(go =>
            {
                OnPrefabLoaded(go);
                if (loadedCallback != null)
                {
                    loadedCallback();
                }
            });
        }

        public void Show(bool show)
        {
            _isShowing = show;

            // Before loading only the flag is stored; OnPrefabLoaded applies it once the model
            // exists.
            if (IsLoaded)
            {
                _prefabContainer.gameObject.SetActive(_isShowing);
            }
        }

        private void OnPrefabLoaded(GameObject prefab)
        {
            if (prefab == null)
            {
                return;
            }

            if (PreviewGameObject != null)
            {
                Destroy(PreviewGameObject);
            }

            var go = Instantiate(prefab) as GameObject;

            if (go == null)
            {
                return;
            }

            PreviewGameObject = go;
            // The prefab root must carry a PreviewData and a Renderer must exist in its children,
            // since both are used without null checks.
            var data = go.GetComponent<PreviewData>();
            var animation = go.GetComponentInChildren<Animation>();
            var renderer = go.GetComponentInChildren<Renderer>();

            if (animation != null)
            {
                animation.cullingType = AnimationCullingType.AlwaysAnimate;
            }

            go.transform.SetParent(_prefabContainer.transform);
            var half = data.Size/2f;
            // Centres the model on the container. For example, size 4 and renderer height 3 give
            // (-2, -1.5, -2) before the offset is added.
            go.transform.localPosition = new Vector3(-half, -renderer.bounds.size.y/2f, -half) + data.Offset;
            go.transform.localRotation = Quaternion.identity;
            _prefabContainer.transform.localScale = Vector3.one*data.PreviewScale;
            _prefabContainer.transform.localEulerAngles = Vector3.zero;

            // Moves the renderer toward the UI camera by half the size times the scale, e.g. size
            // 4 and scale 1.5 move it 3 units.
            transform.position +=
                (CameraManager.Instance.UiCamera.transform.position - transform.position).normalized*half*data.PreviewScale;

            var lookAtControllerBases = go.GetComponentsInChildren<LookAtControllerBase>();
            if (lookAtControllerBases != null)
            {
                foreach (var cc in lookAtControllerBases)
                {
                    cc.StopRotation();
                }
            }

            var unitView = go.GetComponent<UnitView>();
            if (unitView != null)
            {
                unitView.SetFunAnimationDelays(_minFunAnimDelay, _maxFunAnimDelay);
                unitView.SetupPreview();
            }

            // Set before the sound and activation steps, so Show and Update treat the preview as
            // ready from here on.
            IsLoaded = true;

            var viewData = go.GetComponentInChildren<ViewData>();
            if (viewData != null)
            {
                viewData.BattleAudio.StartLoopedSelectedSound(false);
            }

            _prefabContainer.gameObject.SetActive(_isShowing);
        }

        private EventTrigger.Entry CreateEventTriggerEntry(EventTriggerType eventID,
            UnityEngine.Events.UnityAction<BaseEventData> handler)
        {
            EventTrigger.TriggerEvent triggerEvent = new EventTrigger.TriggerEvent();
            triggerEvent.AddListener(handler);

            var entry = new EventTrigger.Entry()
            {
                eventID = eventID,
                callback = triggerEvent
            };

            return entry;
        }

        private void Rotate(float angle)
        {
            if (IsLoaded)
            {
                _manualRotation = true;
                _rotation += angle;
                _prefabContainer.transform.localEulerAngles = Vector3.up*_rotation;
            }
        }

        private void OnPreviewDragged(BaseEventData pointerData)
        {
            var ped = pointerData as PointerEventData;

            if (ped != null)
            {
                _speed = -ped.delta.x*_dragFactor;
                // Keeps the sign and clamps the magnitude, e.g. a speed of 36 becomes 15 with the
                // default limit.
                _speed = Mathf.Sign(_speed)*Mathf.Min(Mathf.Abs(_speed), _maxRotationSpeed);

                Rotate(_speed);
            }
        }

        private void OnPreviewReleased(BaseEventData pointerData)
        {
            _manualRotation = false;
        }

        private void Update()
        {
            if (IsLoaded && !_manualRotation)
            {
                _prefabContainer.transform.localEulerAngles = Vector3.up*_rotation;

                // With the defaults, a release speed of 8 becomes 4, 2, 1, 0.5, 0.25 and then
                // stays at 0.2 in the same direction.
                _speed *= _fadeFactor;

                if (Mathf.Abs(_speed) < _idleSpeed)
                {
                    _speed = Mathf.Sign(_speed)*_idleSpeed;
                }

                _rotation += _speed;
            }
        }
    }
}
