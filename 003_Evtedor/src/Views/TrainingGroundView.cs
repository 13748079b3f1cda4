/*
 * Map view for a training ground that places a TrainingGroundHeroView under the map object's
 * "HeroPlace" child, shows the squad's units, and drives the hire tooltip and the BuyUnits button.
 * Units load through a task queue that fetches the unit prefab and its "Placement" prefab. The
 * placement is instantiated when its own asset arrives, and it is initialized with the unit prefab
 * and counts when the queue reports completion. Model UnitsChanged events either update the counts
 * on the existing placement or restart loading when the unit def changes. Subscriptions made in
 * Init and OnMapObjectInited are removed in OnDestroy.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Common.Resources;
using Elravan.Resources;
using Elravan.Utils;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine;
using Assets.Scripts.Evtedor.Views;

namespace Evtedor.Views
{
	public class TrainingGroundView : MapItemView<TrainingGroundModel>
	{
        private const string HeroViewPrefabName = "Common/TrainingGroundHeroContainer";

        /// <summary>
        /// Def id of the units currently shown or loading. UpdateUnits compares it with the model
        /// to decide whether to reload.
        /// </summary>
        private string _currentUnitDefId;
        /// <summary>
        /// Filled by the unit prefab task and read when the queue completes.
        /// </summary>
        private UnityEngine.Object _unitPrefab;
        private UnitPlacement _placement;
        /// <summary>
        /// Both prefab tasks of one reload go into this queue. Its Complete handler initializes the
        /// placement.
        /// </summary>
        private readonly TaskQueue<AssetLoadingTask> _unitLoadingQueue = new TaskQueue<AssetLoadingTask>(2);
        private TrainingGroundHeroView _heroView;

        public bool HasHero
        {
            get { return _model.Hero != null; }
        }

        public Transform HeroPlace
        {
            // Valid only after OnMapObjectInited has created the hero view.
            get { return _heroView.transform; }
        }

        public int BuildingId
        {
            get { return _model.ItemId; }
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons)
        {
            base.AddMenuButtons(buttons);

            // Buying units is offered only in the "idle" and "training" states.
            if (_model.State.stateId == "idle" || _model.State.stateId == "training")
            {
                buttons.Add(CanvasButtonType.BuyUnits, OnBuyUnits);
            }
        }

        public override void Init(IMapItemModel model, ITickScheduler tickScheduler, DataCenter dataCenter,
            GuiManager guiManager, bool swappable, IDamageStateProxy damageProxy)
        {
            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);
            // Both subscriptions here are removed in OnDestroy.
            _dataCenter.Data.self.tutorialStageChanged += OnTutorStateChanged;

            _unitLoadingQueue.Complete += OnUnitLoadingComplete;
        }

        private void OnTutorStateChanged(string stage)
        {
            UpdateHireTooltip();
        }

        protected override void InitModelState()
        {
            _guiManager.TryGet<ScreenLocal>(screen => { screen.TrySetUnitsMenuVisible(IsThisSelected); });
            base.InitModelState();
            UpdateHireTooltip();
        }

        protected override void OnMapObjectInstantiated()
        {
            // The old hero view is destroyed, so OnMapObjectInited builds a fresh one under the
            // new map object's HeroPlace.
            if (_heroView != null)
            {
                Destroy(_heroView.gameObject);
                _heroView = null;
            }
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();

            if (_mapObject != null)
            {
                if (_heroView == null)
                {
                    var heroPlace = _mapObject.transform.FindChild("HeroPlace");
                    // A map object without a HeroPlace child gets no hero view, and unit updates
                    // then skip the hero.
                    if (heroPlace != null)
                    {
                        var heroPref = ResourceStorage.Instance.Get<GameObject>(HeroViewPrefabName);
                        _heroView = heroPref.Asset.InstantiateInParent<TrainingGroundHeroView>(heroPlace);
                        _heroView.Init(_model.ItemId, this, GetComponent<CommonMapItemSettings>(), _dataCenter, _guiManager);
                    }
                }

                // Forces a full reload for the new map object. Removing before adding keeps a
                // single subscription even when this method runs more than once.
                UpdateUnits(true);
                _model.UnitsChanged -= OnUnitsChanged;
                _model.UnitsChanged += OnUnitsChanged;
            }
        }

        private void ClearCurrentUnits()
        {
            if (_placement != null)
            {
                Destroy(_placement.gameObject);
                _placement = null;
            }
        }

        private void StopLoadingUnits()
        {
            // Stops the running load and drops pending tasks, both before a reload and on destroy.
            _unitLoadingQueue.StopImmediately();
            _unitLoadingQueue.Clear();
        }

        private void OnUnitsChanged()
        {
            if (_model.State.stateId == "training")
            {
                UpdateTimeProgressBar();
            }

            UpdateSpeedUpCost();
            UpdateUnits(false);
        }

        private void UpdateUnits(bool force)
        {
            UpdateHireTooltip();

            if (_heroView != null)
            {
                _heroView.HeroId = _model.HeroId;
            }

            // Example: if the def is unchanged and the call is not forced, only the counts are
            // updated. If the def changes from one id to another, loading stops, the placement is
            // destroyed and both prefabs are queued again. If the model has no def, the units are
            // cleared and nothing is loaded.
            bool hasSameUnits = _model.UnitDefId == _currentUnitDefId;

            if (force || !hasSameUnits)
            {
                StopLoadingUnits();
                ClearCurrentUnits();
            }

            if (_model.UnitDefId == null)
            {
                _currentUnitDefId = null;
                return;
            }

            _currentUnitDefId = _model.UnitDefId;

            if (!force && hasSameUnits)
            {
                // While loading is still in progress, the counts are skipped, because
                // OnUnitLoadingComplete reads them from the model when it finishes.
                if (_unitLoadingQueue.IsRunning)
                {
                    return;
                }

                _placement.SetUnitCount(_model.CalculateUnitCount(), _model.CalculateUnitCapacity());
                return;
            }

            var unitDef = _dataCenter.Defs.units[_currentUnitDefId];
            string unitPrefabId = unitDef.prefabId;

            var unitAsset = new AssetLoadingTask(ResourceStorage.Instance.Get<UnityEngine.Object>(unitPrefabId));
            unitAsset.Complete += (task) => { _unitPrefab = task.Asset; };
            _unitLoadingQueue.Add(unitAsset);

            // The placement prefab id is the unit prefab id with "Placement" appended.
            var placementAsset = new AssetLoadingTask(ResourceStorage.Instance.Get<UnityEngine.Object>(unitPrefabId + "Placement"));
            placementAsset.Complete += OnUnitPlacementLoaded;
            _unitLoadingQueue.Add(placementAsset);
            _unitLoadingQueue.Start();
        }

        private void OnUnitPlacementLoaded(AssetLoadingTask task)
        {
            // The placement is parented to the map object at its local origin.
            var go = (GameObject)Instantiate(task.Asset);
            _placement = go.GetComponent<UnitPlacement>();
            _placement.transform.parent = _mapObject.transform;
            _placement.transform.localPosition = Vector3.zero;
        }

        private void OnUnitLoadingComplete(AssetLoadingTask task)
        {
            // Uses _unitPrefab from the unit task and _placement from the placement task, with
            // counts read from the model at this moment.
            _placement.Init((GameObject) _unitPrefab, _model.CalculateUnitCount(), _model.CalculateUnitCapacity());
        }

        private void OnBuyUnits()
        {
            _guiManager.Show<TrainingDialog>().Init(_dataCenter.MapModel.GetTrainingGrounds(), _model.ItemId);
        }

        public override void OnDestroy()
        {
            _model.UnitsChanged -= OnUnitsChanged;
            _unitLoadingQueue.Complete -= OnUnitLoadingComplete;
            _dataCenter.Data.self.tutorialStageChanged -= OnTutorStateChanged;

            // Pending loads are stopped before the base teardown.
            StopLoadingUnits();

            base.OnDestroy();
        }

        public override void SwitchState(bool clear = false)
        {
            base.SwitchState(clear);
            _guiManager.TryGet<ScreenLocal>(screen => { screen.TrySetUnitsMenuVisible(IsThisSelected); });
            UpdateHireTooltip();
        }

        private void UpdateHireTooltip()
        {
            // The menu manager may not exist yet, so there is nothing to update.
            if (_menuManager == null)
            {
                return;
            }

            var hideHint = _dataCenter.Data.self.tutorialStage != null;
            // The hint is shown only outside the tutorial, in the "idle" state and while the item
            // is not selected.
            if (hideHint || _model.State.stateId != "idle" || IsThisSelected)
            {
                _menuManager.HideTooltip();
                return;
            }

            bool unitLoaded;
            if (_model.UnitDefId == null)
            {
                unitLoaded = true;
            } else
            {
                // Example: a free space of 0 hides the hint, and 1 or more shows it. With no unit
                // def, the hint is always shown.
                var freeSpace = _model.EmptyUnitFreeSpace();
                unitLoaded = freeSpace > 0;
            }

            if (unitLoaded)
            {
                _menuManager.ShowTooltip(Elravan.Locale.Locale.TryGet("squad_strengthen_button"));
            } else
            {
                _menuManager.HideTooltip();
            }
        }
	}
}
