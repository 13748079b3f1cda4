/*
 * Shows a resource-producing map building and lets the player collect from it. Init subscribes to
 * the model's state changes, and each change rebuilds a two-stage timer. The first tick, when one
 * unit has been produced, enables the collect button. The second, after a fraction of the fill
 * time, shows the resource effect and marks the building collectable. Clicking the button, or
 * tapping the building while it is collectable and not selected, runs Collect. Collect either
 * alerts about a full storage or plays grab effects.
 */
using lanvetor.evtedor.defData;
using Elravan;
using Evtedor.Common;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using Evtedor.Gui;
using Elravan.Common;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Elravan.Audio;
using Locale = Elravan.Locale.Locale;
using Evtedor.Gui.Canvases;
using Evtedor.Fx;

namespace Evtedor.Views
{
    public class ResGeneratorView : Common.MapItemView<ResGeneratorModel>
    {
        /// <summary>
        /// Used only once _useMinDelay is set, and multiplied by Constant.Thousand to match the
        /// millisecond schedule.
        /// </summary>
        [SerializeField]
        int _minEffectDelay = 5; // in seconds

        /// <summary>
        /// Percentage of the full-capacity fill time after which the resource effect appears.
        /// </summary>
        [SerializeField]
        int _fillPercent = 1;

        ITickEvent _resourceEffectTick;

        bool _isCollectable;
        string _resType;
        /// <summary>
        /// Set on the first tap-collect in SwitchState and never cleared, so every later cycle
        /// applies the minimum delay.
        /// </summary>
        bool _useMinDelay = false;

        public override  void Init(IMapItemModel model, ITickScheduler tickScheduler, DataCenter dataCenter, GuiManager guiManager, bool swappable, Assets.Scripts.Evtedor.Views.IDamageStateProxy damageProxy)
        {
            // Read before base.Init so it is already set if base initialization reaches the
            // overrides below, which switch on it and throw for unknown types.
            _resType = (model as ResGeneratorModel).GetResType();

            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);
            InitResourceEffect();

            model.StateChanged += OnModelStateChanged;
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons)
        {
            base.AddMenuButtons(buttons);

            // The collect button is offered only in location mode, and not while the building is
            // being built or upgraded.
            if (GameStateManager.GameState.IsLocation && _model.State.stateId != "building" && _model.State.stateId != "upgrade")
            {
                buttons.Add(GetButtonTypeByResource(_resType), OnClicked);
            }
        }

        public override void OnDestroy()
        {  
            if (_resourceEffectTick != null)
            {
                _resourceEffectTick.Dispose();
                _resourceEffectTick = null;
            }

            _model.StateChanged -= OnModelStateChanged;

            base.OnDestroy();
        }

        private CanvasButtonType GetButtonTypeByResource(string resourceType)
        {
            switch (resourceType)
            {
                case "gold": return CanvasButtonType.CollectGold;
                case "wood": return CanvasButtonType.CollectWood;
                case "iron": return CanvasButtonType.CollectIron;
                case "oil": return CanvasButtonType.CollectOil;
                // Only the four listed resources map to a button; any other value throws.
                default: throw new Exception(resourceType + " is not a resource");
            }
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();
            EnableCanvasButton(GetButtonTypeByResource(_resType), false);
        }

        private void InitResourceEffect()
        {
            if (_resourceEffectTick != null)
            {
                _resourceEffectTick.Dispose();
                _resourceEffectTick = null;
            }
            
            // Every rebuild starts with the effect hidden, the collectable flag cleared and the
            // button disabled; the timer is scheduled only when the building is idle in location
            // mode.
            DestroyEffect(EffectType.Resource);

            _isCollectable = false;
            EnableCanvasButton(GetButtonTypeByResource(_resType), false);

            if (_model.State.stateId == "idle" && GameStateManager.GameState.IsLocation)
            {
                // The first stage fires once one unit exists: at a max rate of 60 per hour,
                // HourMilliseconds / 60 is one minute after the state start.
                long tickTime = (long)_model.State.startTime + Constant.HourMilliseconds / _model.GetMaxRate();
                _resourceEffectTick = _tickScheduler.AddAt(tickTime);
                _resourceEffectTick.Complete += OnResourceCollectAvailable;
            }
        }

        void OnModelStateChanged(int itemId)
        {
			if (_model.State.stateId == "idle" && IsThisSelected && ViewData != null) {
				// IsThisSelected is true here, so its negation unmutes the looped selected sound
				// when the building returns to idle.
				ViewData.BattleAudio.SetMuteLoopedSelectedSound (!IsThisSelected);
			}

            InitResourceEffect();
        }

        void OnResourceCollectAvailable()
        {
            _resourceEffectTick.Complete -= OnResourceCollectAvailable;

            EnableCanvasButton(GetButtonTypeByResource(_resType), true);

            // Time to fill the whole capacity at max rate: capacity 120 at 60 per hour gives two
            // hours, and with _fillPercent 1 the effect tick lands 72 seconds in.
            long tickTime = Constant.HourMilliseconds * _model.GetMaxCapacity() / _model.GetMaxRate();
            tickTime = tickTime * _fillPercent / 100;
            if (_useMinDelay)
            {
                // Both values count from the state start, so the effect comes at least the minimum
                // delay after the current moment.
                tickTime = Math.Max(tickTime, _model.GetElapsedStateTime() + _minEffectDelay * Constant.Thousand);
            }
            _resourceEffectTick = _tickScheduler.AddAt(_model.State.startTime + tickTime);
            _resourceEffectTick.Complete += OnTickComplete;
        }

        void Collect()
        {
            // Only the first capacity entry is used, as the key for the storage lookup and for the
            // player's amount before and after collecting.
            KeyValuePair<string, int> capacity = _model.LevelDef.capacity.First();
            // Checked before _model.Collect so the alert reflects the storage as it was at the
            // tap.
            bool showStorageAlert = _model.IsStorageFilled();
            int prevValue = _dataCenter.PlayerModel.GetResource(capacity.Key);
            _model.Collect();

            if (showStorageAlert) //storage is filled in
            {
                var storageDef = _dataCenter.MapModel.GetStorageDefByResource(capacity.Key);
                string defID = storageDef.Value == null ? null : storageDef.Value.name;
                bool isStorageBuilt = _dataCenter.MapModel.IsDefExist(storageDef.Key);
                string msg = isStorageBuilt ? "resource_storage_filled" : "resource_storage_unbuilt";
                // No alert is shown when no storage def is found for this resource.
                if (!string.IsNullOrEmpty(msg) && !string.IsNullOrEmpty(defID))
                {
                    _guiManager.ShowAlert(Locale.TryGet(msg, Locale.TryGet(defID)));
                }
            }
            else
            {
                CreateEffect(EffectType.GrabResource, null);

                CreateEffect(EffectType.GrabResourceGui, (go) =>
                {
                    Vector3 targetPos = go.transform.position;
                    var parent = GameObject.FindObjectOfType<TopCanvas>();
                    var effect = go.GetComponent<GrabResourceGuiEffect>();
                    effect.transform.InitializeParent(parent.transform);
                    // The floating label shows the gain: the player's amount after collecting
                    // minus prevValue.
                    effect.Init(_resType, "+" + (_dataCenter.PlayerModel.GetResource(capacity.Key) - prevValue));
                    // Viewport coordinates run 0..1, so scaling by the canvas size gives the
                    // anchored position on the top canvas.
                    Vector2 viewportPos = CameraManager.Instance.ActiveCamera.WorldToViewportPoint(targetPos);
                    viewportPos.Scale(parent.CanvasRect.size);
                    (effect.transform as RectTransform).anchoredPosition = viewportPos;
                });
            }
            AudioSystem.Instance.PlaySound("sound_collect_" + _resType);
        }

        private void OnTickComplete()
        {
            _resourceEffectTick.Complete -= OnTickComplete;
            CreateEffect(EffectType.Resource, null);
            _isCollectable = true;
        }

        void OnClicked()
        {
            Collect();
        }

        public override void SwitchState(bool clear = false)
        {
            if (_isCollectable && !IsThisSelected)
            {
                _useMinDelay = true;
                Collect();
            }
            else
            {
                // The caller's clear flag is not passed on; the base always receives false.
                base.SwitchState(false);
                float interval = _model.GetElapsedStateTime();
                // Counts whole units produced so far: rate 60 with 90,000 ms elapsed gives
                // floor(1.5) = 1, so the button is enabled.
                int resourcesToCollect = Mathf.FloorToInt(_model.GetMaxRate() * interval / (float)Constant.HourMilliseconds);
                EnableCanvasButton(GetButtonTypeByResource(_resType), resourcesToCollect > 0);
            }
        }
    }
}
