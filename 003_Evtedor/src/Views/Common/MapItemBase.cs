using System;
using System.Collections.Generic;
using Elravan.Resources;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Gui;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Evtedor.Views.Common
{
    /// <summary>
    /// A map object built from a prefab: it loads its model object (the map object) as a child,
    /// opens its menu while selected, shows its effects, and can be dragged over the island grid
    /// when moveable. A long press selects it too.
    /// </summary>
    public abstract class MapItemBase : EventProvider
    {
        private const float LongPressTime = 0.5f;

        protected DataCenter _dataCenter;
        protected MapItemDef _def;
        protected GameObject _mapObject;
        protected bool _moveable = true;
        protected float _pressTime = -1f;

        protected Vector2 _curPos;
        protected Vector2? _startPos;
        protected Vector3 _prevNormPos;
        protected Vector3? _moveOffset;
        protected Vector3 _minGroundBounds;
        protected Vector3 _maxGroundBounds;

        private readonly Dictionary<EffectType, GameObject> _effects = new Dictionary<EffectType, GameObject>();
        private IDisposable _mapObjectResource;
        private string _prefabId;

        public bool IsValidPos { get; private set; }

        public ViewData ViewData { get; private set; }

        protected LocationMode LocationMode { get; private set; }

        protected DynamicCanvas DynamicCanvas
        {
            get { return DynamicCanvas.Instance; }
        }

        protected abstract MapItemMenuManager MenuManager { get; }

        protected abstract void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons);

        /// <summary>Adds the island menu to the item; views with their own menu override it.</summary>
        protected virtual void CreateMenuManager()
        {
        }

        protected void SetDataCenter(DataCenter dataCenter)
        {
            _dataCenter = dataCenter;
        }

        protected void Init(MapItemDef def)
        {
            _def = def;
        }

        protected override Dictionary<EventTriggerType, UnityAction<BaseEventData>> GetEventTriggerEntries()
        {
            return new Dictionary<EventTriggerType, UnityAction<BaseEventData>>
            {
                {EventTriggerType.PointerClick, OnPointerClick},
                {EventTriggerType.PointerDown, OnPointerDown},
                {EventTriggerType.PointerUp, OnPointerUp},
                {EventTriggerType.Drag, OnDrag},
                {EventTriggerType.Deselect, OnDeselected}
            };
        }

        /// <summary>
        /// Loads the prefab and puts it in place of the old map object. The same prefab again is
        /// not reloaded.
        /// </summary>
        protected void CreateObject(string prefabId)
        {
            if (prefabId == null || (prefabId == _prefabId && _mapObject != null))
            {
                return;
            }
            _prefabId = prefabId;
            if (_mapObjectResource != null)
            {
                _mapObjectResource.Dispose();
            }
            var resource = ResourceStorage.Instance.Get<UnityEngine.Object>(prefabId);
            _mapObjectResource = resource;
            resource.GetAsset(asset =>
            {
                // A later prefab asked for in the meantime wins.
                if (this == null || prefabId != _prefabId)
                {
                    return;
                }
                OnObjectLoaded(asset);
            });
        }

        protected virtual void OnObjectLoaded(UnityEngine.Object obj)
        {
            if (_mapObject != null)
            {
                Destroy(_mapObject);
            }
            _mapObject = obj as GameObject != null ? ((GameObject)obj).InstantiateInParent(transform) : new GameObject(_prefabId);
            if (_mapObject.transform.parent != transform)
            {
                _mapObject.transform.InitializeParent(transform);
            }
            _effects.Clear();
            ViewData = _mapObject.GetComponentInChildren<ViewData>();
            OnMapObjectInstantiated();
            OnMapObjectInited();
        }

        /// <summary>The new map object is in place; its menu and effects are not yet.</summary>
        protected virtual void OnMapObjectInstantiated()
        {
        }

        protected virtual void OnMapObjectInited()
        {
            CreateMenuManager();
            InitMenu();
        }

        /// <summary>
        /// The menu follows this item with the settings on it (an island item without any gets
        /// the island's).
        /// </summary>
        protected virtual void InitMenu()
        {
            if (MenuManager != null)
            {
                var settings = GetComponent<CommonMapItemSettings>();
                if (settings == null)
                {
                    settings = gameObject.AddComponent<LocationMapItemSettings>();
                }
                MenuManager.Init(settings, DynamicCanvas, transform);
                InitMenuButtons();
                ShowMenu(IsThisSelected);
            }
        }

        protected void InitMenuButtons()
        {
            if (MenuManager == null)
            {
                return;
            }
            var buttons = new Dictionary<CanvasButtonType, UnityAction>();
            AddMenuButtons(buttons);
            MenuManager.InitButtons(buttons);
        }

        /// <summary>Rebuilds the menu's buttons and shows it again if this item is selected.</summary>
        protected void InitAndShowMenu()
        {
            InitMenuButtons();
            ShowMenu(IsThisSelected);
        }

        protected virtual void ShowMenu(bool show)
        {
            if (MenuManager != null)
            {
                MenuManager.ShowMenu(show);
            }
        }

        /// <summary>Selects this item, dropping the selection of any other.</summary>
        public void SetSelected()
        {
            if (IsThisSelected)
            {
                return;
            }
            ClearSelection();
            SwitchState();
        }

        public override void SwitchState(bool clear = false)
        {
            base.SwitchState(clear);
            if (IsThisSelected)
            {
                _startPos = _curPos;
                _prevNormPos = transform.position;
                SetValidPos(true);
            }
            else
            {
                _startPos = null;
            }
            ShowMenu(IsThisSelected);
        }

        #region Effects

        /// <summary>
        /// Puts the effect's prefab at its point on the map object (the item itself when it has
        /// none); onCreated gets the new effect object. An effect that is there already stays.
        /// </summary>
        protected void CreateEffect(EffectType type, Action<GameObject> onCreated)
        {
            if (_effects.ContainsKey(type) && _effects[type] != null)
            {
                return;
            }
            string prefabName = ViewData != null ? ViewData.GetPrefabName(type) : type.ToString();
            _effects[type] = null;
            ResourceStorage.Instance.Get<GameObject>(prefabName).GetAsset(prefab =>
            {
                if (this == null || !_effects.ContainsKey(type))
                {
                    return;
                }
                Transform point = transform;
                if (ViewData != null && ViewData.Links.ContainsKey(type) && ViewData.Links[type].EffectPoint != null)
                {
                    point = ViewData.Links[type].EffectPoint.transform;
                }
                GameObject effect = prefab != null ? prefab.InstantiateInParent(point) : new GameObject(prefabName);
                if (prefab == null)
                {
                    effect.transform.InitializeParent(point);
                }
                _effects[type] = effect;
                if (onCreated != null)
                {
                    onCreated(effect);
                }
            });
        }

        protected void DestroyEffect(EffectType type)
        {
            GameObject effect;
            if (_effects.TryGetValue(type, out effect))
            {
                _effects.Remove(type);
                if (effect != null)
                {
                    Destroy(effect);
                }
            }
        }

        /// <summary>Shows or hides the effect of that type, if the item has it.</summary>
        public void ShowEffect(EffectType type, bool show)
        {
            GameObject effect;
            if (_effects.TryGetValue(type, out effect) && effect != null)
            {
                effect.SetActive(show);
            }
        }

        #endregion

        #region Moving

        protected virtual void SetLocationMode(LocationMode mode)
        {
            LocationMode = mode;
            if (_dataCenter != null && _dataCenter.LocationView != null)
            {
                _dataCenter.LocationView.SetLocationMode(mode, transform.position);
            }
        }

        protected void SetValidPos(bool valid)
        {
            if (IsValidPos == valid)
            {
                return;
            }
            IsValidPos = valid;
            ValidPosChanged();
        }

        protected virtual void ValidPosChanged()
        {
        }

        /// <summary>Effects that follow the item while it is dragged.</summary>
        protected virtual void UpdateMovingEffects()
        {
        }

        /// <summary>The grid cell a ground point falls in: x and z rounded down, y 0.</summary>
        protected static Vector3 RoundVector(Vector3 point)
        {
            return new Vector3(Mathf.FloorToInt(point.x), 0f, Mathf.FloorToInt(point.z));
        }

        #endregion

        #region Pointer

        public virtual void OnPointerDown(BaseEventData eventData)
        {
            _pressTime = Time.time;
            _moveOffset = null;
            if (_dataCenter != null)
            {
                Bounds bounds = _dataCenter.MapModel.GetBuildLocationBounds();
                _minGroundBounds = bounds.min;
                _maxGroundBounds = bounds.max;
            }
        }

        public virtual void OnPointerUp(BaseEventData eventData)
        {
            _pressTime = -1f;
            _moveOffset = null;
        }

        public override void OnPointerClick(BaseEventData eventData)
        {
            _pressTime = -1f;
            base.OnPointerClick(eventData);
        }

        /// <summary>A selected moveable item follows the pointer over the free cells of the island.</summary>
        public virtual void OnDrag(BaseEventData eventData)
        {
            _pressTime = -1f;
            var pointer = eventData as PointerEventData;
            if (!_moveable || !IsThisSelected || pointer == null || _dataCenter == null || _def == null)
            {
                return;
            }
            Vector3? ground = CameraManager.Instance.GetGroundCollision(pointer.position);
            if (ground == null)
            {
                return;
            }
            if (_moveOffset == null)
            {
                _moveOffset = transform.position - ground.Value;
            }
            Vector3 point = RoundVector(ground.Value + _moveOffset.Value);
            point.x = Mathf.Clamp(point.x, _minGroundBounds.x, _maxGroundBounds.x - _def.size);
            point.z = Mathf.Clamp(point.z, _minGroundBounds.z, _maxGroundBounds.z - _def.size);
            if (point != _prevNormPos)
            {
                _prevNormPos = point;
                transform.position = point;
                _curPos = new Vector2(point.x, point.z);
                SetValidPos(_dataCenter.MapModel.IsVacantPlace((int)_curPos.x, (int)_curPos.y, _def.size, _startPos));
                SetLocationMode(LocationMode.Moving);
                UpdateMovingEffects();
            }
            eventData.Use();
        }

        public virtual void OnDeselected(BaseEventData eventData)
        {
        }

        #endregion

        /// <summary>A press held long enough selects the item.</summary>
        public virtual void Update()
        {
            if (_pressTime >= 0f && Time.time - _pressTime >= LongPressTime)
            {
                _pressTime = -1f;
                SetSelected();
            }
        }

        public virtual void OnDestroy()
        {
            if (IsThisSelected)
            {
                Selected = null;
            }
            if (MenuManager != null)
            {
                MenuManager.Dispose();
            }
            if (_mapObjectResource != null)
            {
                _mapObjectResource.Dispose();
                _mapObjectResource = null;
            }
        }
    }
}
