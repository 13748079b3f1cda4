/*
 * Generic view of a map item bound to a model of type T. Init stores the services, places the view
 * at the model's coordinates, subscribes to the model's state, level, damage and coordinate
 * events, and requests the prefab. Once the loaded object is initialised, InitModelState builds
 * the menu buttons, timer bar and speed-up price. Every later state, level or damage change
 * reloads the prefab, and a state change also rebuilds the menu when an object is loaded. A drag
 * ends in OnPointerUp, which commits a valid move to the model or snaps back. OnDestroy removes
 * the model subscriptions.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Views;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Fx;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.Views.Common
{
    /// <summary>
    /// The view of one island item over its model: its prefab follows the model's level, state and
    /// damage, its menu offers what the item can do now (info, upgrade, speed up while a timer
    /// runs), and a timer bar shows while the item builds or upgrades.
    /// </summary>
    public class MapItemView<T> : MapItemBase, IMapItemView where T : class, IMapItemModel
    {
        /// <summary>
        /// Set by Init's cast from IMapItemModel to T; a model of another type makes that cast
        /// throw.
        /// </summary>
        protected T _model;
        protected LocationMapItemMenuManager _menuManager;
        protected ITickScheduler _tickScheduler;
        protected GuiManager _guiManager;
        protected RenderHelper _renderHelper;
        /// <summary>
        /// When set, its IsDestroyed flag decides the ruin prefab instead of the model's own flag.
        /// </summary>
        protected IDamageStateProxy _damageProxy;

        /// <summary>
        /// Component added to the map object while levitating; null otherwise.
        /// </summary>
        private Levitation _levitation;

        public event Action StopMoving;
        public event Action<Vector3> CoordsChanged;
        public event Action<IMapItemView> MapObjectInited;
        public event Action<IMapItemView> ObjectSelected;

        public bool Loaded
        {
            get { return _mapObject != null; }
        }

        public IMapItemModel Model
        {
            get { return _model; }
        }

        public int Size
        {
            get { return _model.Size; }
        }

        public int ItemId
        {
            get { return _model.ItemId; }
        }

        public bool IsBuilding
        {
            get { return _model.IsBuilding; }
        }

        public string SlotId
        {
            get { return _model.SlotId; }
        }

        public Vector3 Coords
        {
            get { return transform.position; }
        }

        /// <summary>The grid position; setting it moves the item there.</summary>
        public Vector2 CurrentPosition
        {
            get { return _curPos; }
            set
            {
                // Grid x maps to world x and grid y to world z, at height 0. For example, (3, 5)
                // puts the item at (3, 0, 5), and CoordsChanged receives that world position.
                _curPos = value;
                transform.position = new Vector3(value.x, 0f, value.y);
                if (CoordsChanged != null)
                {
                    CoordsChanged(transform.position);
                }
            }
        }

        protected LocationMapItemSettings Settings
        {
            get
            {
                // Default settings are added when the object has none, so this never returns null.
                var settings = GetComponent<LocationMapItemSettings>();
                if (settings == null)
                {
                    settings = gameObject.AddComponent<LocationMapItemSettings>();
                }
                return settings;
            }
        }

        protected override MapItemMenuManager MenuManager
        {
            get { return _menuManager; }
        }

        public virtual void Init(IMapItemModel model, ITickScheduler tickScheduler, DataCenter dataCenter, GuiManager guiManager, bool swappable = true, IDamageStateProxy damageProxy = null)
        {
            _model = (T)model;
            _tickScheduler = tickScheduler;
            _guiManager = guiManager;
            _damageProxy = damageProxy;
            SetDataCenter(dataCenter);
            Init(model.MapItemDef);
            // Dragging needs both the caller's swappable flag and the model's IsMovable.
            _moveable = swappable && model.IsMovable;
            name = model.DefId + "_" + model.ItemId;
            // The setter moves the transform and raises CoordsChanged before the model events are
            // hooked.
            CurrentPosition = model.Coords;

            _model.StateChanged += OnModelStateChanged;
            _model.LevelChanged += OnModelLevelChanged;
            _model.DamageStateChanged += OnModelDamageStateChanged;
            _model.CoordsChanged += OnModelCoordsChanged;

            // The prefab is chosen by GetPrefabId; the menu and timer are set up later, in
            // OnMapObjectInited.
            CreateObject(GetPrefabId());
        }

        /// <summary>A destroyed item shows its ruin.</summary>
        protected virtual string GetPrefabId()
        {
            // The damage proxy, when given, overrides the model's own destroyed flag.
            bool destroyed = _damageProxy != null ? _damageProxy.IsDestroyed : _model.IsDestroyed;
            return destroyed ? _model.GetDestroyedPrefabId() : _model.GetPrefabId();
        }

        protected override void OnObjectLoaded(UnityEngine.Object obj)
        {
            base.OnObjectLoaded(obj);
            // Uses a RenderHelper found in the loaded object's hierarchy, or adds one to its root.
            _renderHelper = _mapObject.GetComponentInChildren<RenderHelper>() ?? _mapObject.AddComponent<RenderHelper>();
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();
            // Model state is applied only once the map object is ready, and listeners are told
            // after that.
            InitModelState();
            if (MapObjectInited != null)
            {
                MapObjectInited(this);
            }
        }

        protected override void CreateMenuManager()
        {
            // Runs at most once; an existing manager component is reused before a new one is
            // added.
            if (_menuManager != null)
            {
                return;
            }
            _menuManager = GetComponent<LocationMapItemMenuManager>();
            if (_menuManager == null)
            {
                _menuManager = gameObject.AddComponent<LocationMapItemMenuManager>();
            }
        }

        protected override void InitMenu()
        {
            _menuManager.Init(Settings, DynamicCanvas, transform);
            // Without ViewData the top anchor sits above the item at a height equal to its size,
            // so size 2 gives (0, 2, 0).
            Vector3 top = ViewData != null ? ViewData.TopGuiAnchor : Vector3.up * _model.Size;
            _menuManager.SetTopGuiAnchor(top);
            _menuManager.SetupLabels(_model.GetObjectNameText(), _model.GetObjectImage(), GetObjectLevelText(),
                _model.GetObjectBonusText(), GetButtonText(), null);
            // The base setup runs after the labels are set.
            base.InitMenu();
        }

        /// <summary>The menu and the timer bar follow the model's state.</summary>
        protected virtual void InitModelState()
        {
            InitMenuButtons();
            UpdateTimeProgressBar();
            UpdateSpeedUpCost();
        }

        /// <summary>The speed-up's price is the one of the time left when the menu shows.</summary>
        protected override void ShowMenu(bool show)
        {
            // Recomputed before showing so the price matches the time left now, not the time left
            // at init.
            UpdateSpeedUpCost();
            base.ShowMenu(show);
        }

        protected virtual string GetObjectLevelText()
        {
            return _model.GetObjectLevelText();
        }

        /// <summary>The text shown with the menu's buttons (the owner's name); none by default.</summary>
        protected virtual string GetButtonText()
        {
            return null;
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            // Info is always offered. SpeedUp is offered while a timer runs, otherwise Upgrade
            // when allowed, never both.
            buttons[CanvasButtonType.Info] = OnInfoViewed;
            if (_model.TickingStateInfo != null && _model.TickingStateInfo.Ticking)
            {
                buttons[CanvasButtonType.SpeedUp] = OnSpeedUp;
            }
            else if (_model.IsUpgradable && (GameStateManager.GameState.IsLocation || GameStateManager.GameState.IsCarrier && _dataCenter.ClanManager.GetSelfRole().CanEditCarrierItems()))
            {
                // Upgrade is offered on the location, or on the carrier only when the player's
                // clan role may edit carrier items, because && binds tighter than ||.
                buttons[CanvasButtonType.Upgrade] = OnUpgrade;
            }
        }

        protected void OnInfoViewed()
        {
            _guiManager.Show<InfoDialog>().Init(_model);
        }

        private void OnUpgrade()
        {
            // On the carrier the clan's item is upgraded from the clan bank.
            if (GameStateManager.GameState.IsCarrier)
            {
                _guiManager.Show<ClanUpgradeDialog>().Init(_model);
            }
            else
            {
                _guiManager.Show<UpgradeDialog>().Init(_model);
            }
        }

        private void OnSpeedUp()
        {
            // The dialog shows the item's name and the current speed-up cost. The lambda reads the
            // remaining time only when it runs, not when the dialog opens.
            SpeedupDialog.Show(_guiManager, new StringsEntry("speed_up_dialog_label", "upgrade_speed_up_dialog_question", _model.MapItemDef.name), _model.TickingStateInfo.GetSpeedUpCost(),
                () =>
                {
                    // On the carrier the member's gems cut the clan item's time left.
                    if (GameStateManager.GameState.IsCarrier)
                    {
                        _model.SpeedUpClanMapItem(_model.TickingStateInfo.GetRemainingTime());
                    }
                    else
                    {
                        _model.SpeedUp();
                    }
                });
        }

        protected void EnableCanvasButton(CanvasButtonType type, bool enable)
        {
            // Does nothing before the menu manager exists.
            if (_menuManager != null)
            {
                _menuManager.EnableButton(type, enable);
            }
        }

        /// <summary>While a timer runs (building, upgrading), its bar shows over the item.</summary>
        protected virtual void UpdateTimeProgressBar()
        {
            if (_menuManager == null)
            {
                return;
            }
            // The old bar is removed first, so a stopped timer leaves no bar and a running one is
            // never shown twice.
            _menuManager.RemoveTimeProgressBar();
            ITickingStateInfo info = _model.TickingStateInfo;
            if (info != null && info.Ticking)
            {
                _menuManager.AddTimeProgressBar(info.GetDuration(), info.GetElapsedTime(), GetTimeProgressBarIcon());
            }
        }

        protected virtual string GetTimeProgressBarIcon()
        {
            // The icon is named by the model's current state id.
            return _model.State.stateId;
        }

        protected void UpdateSpeedUpCost()
        {
            // Updated only while a timer runs; otherwise the speed-up button keeps its last setup.
            if (_menuManager != null && _model.TickingStateInfo != null && _model.TickingStateInfo.Ticking)
            {
                _menuManager.SetupButton(_model.TickingStateInfo, CanvasButtonType.SpeedUp);
            }
        }

        public virtual void AddBoostedEffect(string[] stats)
        {
            if (_menuManager != null)
            {
                // The tooltip key joins the stats with underscores, so {"attack", "defense"} gives
                // "boosted_attack_defense".
                _menuManager.ShowTooltip(Locale.TryGet("boosted_" + string.Join("_", stats)));
            }
        }

        public virtual void RemoveBoostedEffect()
        {
            if (_menuManager != null)
            {
                _menuManager.HideTooltip();
            }
        }

        public void StartLevitation()
        {
            // Keeps at most one Levitation component, and does nothing before the map object
            // exists.
            if (_levitation == null && _mapObject != null)
            {
                _levitation = _mapObject.AddComponent<Levitation>();
            }
        }

        public void StopLevitation()
        {
            if (_levitation != null)
            {
                Destroy(_levitation);
                _levitation = null;
                // Resets the offset the levitation left on the map object.
                _mapObject.transform.localPosition = Vector3.zero;
            }
        }

        /// <summary>Plays the settings' select animation on the map object.</summary>
        public void PlaySelectedAnimation()
        {
            AnimationClip clip = Settings.SelectAnimation;
            if (clip == null || _mapObject == null)
            {
                return;
            }
            // Reuses an Animation in the hierarchy or adds one to the map object's root.
            Animation animation = _mapObject.GetComponentInChildren<Animation>() ?? _mapObject.AddComponent<Animation>();
            animation.clip = clip;
            animation.Play();
        }

        public override void SwitchState(bool clear = false)
        {
            base.SwitchState(clear);
            if (ViewData != null)
            {
                // The looped selection sound is muted unless this item is the selected one.
                ViewData.BattleAudio.SetMuteLoopedSelectedSound(!IsThisSelected);
            }
            if (IsThisSelected && ObjectSelected != null)
            {
                ObjectSelected(this);
            }
        }

        /// <summary>A drag that ends on a free place moves the item there; elsewhere it goes back.</summary>
        public override void OnPointerUp(UnityEngine.EventSystems.BaseEventData eventData)
        {
            base.OnPointerUp(eventData);
            // Nothing happens if no drag started or the item ended where it began.
            if (_startPos == null || _curPos == _startPos.Value)
            {
                return;
            }
            if (IsValidPos)
            {
                // Coordinates are truncated to ints for the model, so 3.7 becomes 3.
                _model.Move((int)_curPos.x, (int)_curPos.y);
                // The new place becomes the start point for the next drag.
                _startPos = _curPos;
            }
            else
            {
                // On an invalid place, the setter moves the item back and raises CoordsChanged.
                CurrentPosition = _startPos.Value;
            }
            // Both outcomes leave move mode and raise StopMoving.
            SetLocationMode(LocationMode.Normal);
            if (StopMoving != null)
            {
                StopMoving();
            }
        }

        private void OnModelStateChanged(int state)
        {
            // The prefab is reloaded on every state change. The menu and timer are refreshed here
            // only if an object is loaded.
            CreateObject(GetPrefabId());
            if (Loaded)
            {
                InitModelState();
            }
        }

        private void OnModelLevelChanged(int level)
        {
            // Level and damage changes only reload the prefab, without refreshing the menu here.
            CreateObject(GetPrefabId());
        }

        private void OnModelDamageStateChanged(int state)
        {
            CreateObject(GetPrefabId());
        }

        private void OnModelCoordsChanged(Vector2 coords)
        {
            // Model moves go through the setter, so CoordsChanged fires here too.
            CurrentPosition = coords;
        }

        /// <summary>The item goes away with its model.</summary>
        public virtual void Destroy()
        {
            // Destroys the whole game object; OnDestroy then removes the model subscriptions.
            Destroy(gameObject);
        }

        public override void OnDestroy()
        {
            // A view destroyed before Init has no model to unsubscribe from.
            if (_model != null)
            {
                _model.StateChanged -= OnModelStateChanged;
                _model.LevelChanged -= OnModelLevelChanged;
                _model.DamageStateChanged -= OnModelDamageStateChanged;
                _model.CoordsChanged -= OnModelCoordsChanged;
            }
            base.OnDestroy();
        }
    }
}
