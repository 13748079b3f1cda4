/*
 * Draws a key cell on the global map and reacts to its state. Init subscribes to the model's
 * StateChanged and replays the current state. Each state change rebuilds the menu and bubble, and
 * in the repairing state it loads a timer bar prefab into a shared canvas container. Update keeps
 * that bar over the view's top anchor every frame, and SwitchState hides it while this item is
 * selected. OnDestroy and every non-repairing state destroy the bar and release its loaded
 * resource.
 */
using System;
using Elravan.Common;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class KeyView : GlobalMapItemView
    {
        /// <summary>
        /// Resource path of the timer bar prefab, editable in the inspector.
        /// </summary>
        [SerializeField] private string _progressBarPrefabId = "Common/timeProgress";

        private KeyMapItem _keyItemModel;
        /// <summary>
        /// Handle to the loaded bar prefab, kept so it can be disposed when repair ends or the view
        /// is destroyed.
        /// </summary>
        private IResource<GameObject> _res;
        /// <summary>
        /// The bar lives in a global canvas container rather than under this view, so it has to be
        /// destroyed explicitly.
        /// </summary>
        private RectTransform _progressBar;
        private GameCamera _gameCamera;

        /// <summary>
        /// Throws when the model has no NpcMapId, so Preview and StartBattle work only for keys
        /// tied to an NPC map.
        /// </summary>
        protected string EnemyId
        {
            get
            {
                if (!string.IsNullOrEmpty(_keyItemModel.NpcMapId))
                {
                    return _keyItemModel.NpcMapId;
                }
                else
                {
                    throw new Exception("no id to switch");
                }
            }
        }

        public override void Init(GlobalMapItem model, DataCenter dataCenter, GuiManager guiManager, ITickScheduler tickScheduler)
        {
            // Set before the base Init, whose map object can load at once and build the menu from it.
            _keyItemModel = (KeyMapItem)model;
            base.Init(model, dataCenter, guiManager, tickScheduler);
            _keyItemModel.StateChanged += OnStateChanged;
            // The camera must be set before the state replay below, because the bar callback can
            // position the bar with it.
            _gameCamera = CameraManager.Instance.GetCamera(CameraType.GlobalMap);
            OnStateChanged(_keyItemModel.CellId, _keyItemModel.State.id);
        }

        private void OnStateChanged(string cellId, string state)
        {
            if (state == KeyMapItem.RepairingStateId)
            {
                _res = ResourceStorage.Instance.Get<GameObject>(_progressBarPrefabId);
                // The bar is created in the asset callback; StartTick gets the total and the
                // already elapsed repair time, so a bar shown mid-repair starts partly filled.
                _res.GetAsset(
                    a =>
                        {
                            var barGo = a.InstantiateInParent<TimeProgressBar>(DynamicCanvas.GlobalPersistentContainer, false);
                            _progressBar = (RectTransform)barGo.transform;
                            // This scale holds only until UpdateProgressBar, which runs next and
                            // on every frame while the bar is active, replaces it.
                            _progressBar.transform.localScale = new Vector3(5, 5, 5);
                            barGo.SetIcon("building");
                            barGo.StartTick(_keyItemModel.TotalRepairTime(), _keyItemModel.ElapsedRepairTime());
                            UpdateProgressBar();
                        });
                
            }
            else
            {
                if (_progressBar != null)
                {
                    Destroy(_progressBar.gameObject);
                }

                if (_res != null)
                {
                    _res.Dispose();
                }

                _res = null;
            }

            // Runs for every state, so the available buttons and the bubble always follow the
            // latest state.
            InitMenuButtons();
            UpdateBubble();
        }

        public override void SwitchState(bool clear = false)
        {
            base.SwitchState(clear);

            if (_progressBar != null)
            {
                // The bar is hidden while this item is selected and shown again otherwise.
                _progressBar.gameObject.SetActive(!IsThisSelected);

                if (IsThisSelected)
                {
                    UpdateProgressBar();
                }
            }
        }

        public override void Update()
        {
            base.Update();
            UpdateProgressBar();
        }

        private void UpdateProgressBar()
        {
            if (_progressBar != null && _progressBar.gameObject.activeInHierarchy)
            {
                // Projects the point above the view into canvas space and scales the bar by the
                // camera's UI ratio; for example, a ratio of 2 gives a scale of 0.27.
                Vector2 pos = CameraManager.Instance.GetCanvasPosition(_gameCamera.camera,
                                                                       transform.position + ViewData.TopGuiAnchor);
                var scale = _gameCamera.GetUIScaleRatio(transform.position + ViewData.TopGuiAnchor);
                _progressBar.anchoredPosition = pos;
                _progressBar.transform.localScale = Vector3.one*scale*0.135f;
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            if (_keyItemModel != null)
            {
                _keyItemModel.StateChanged -= OnStateChanged;
            }

            if (_progressBar != null)
            {
                Destroy(_progressBar.gameObject);
            }

            if (_res != null)
            {
                _res.Dispose();
            }

            _res = null;
        }

        protected override IPopupInitializer CreatePopupInitializer()
        {
            return new KeyMapItemPopupInitializer(_keyItemModel, _dataCenter, _guiManager, DynamicCanvas.CanvasRect.size);
        }

        protected override void AddMenuButtons(System.Collections.Generic.Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            // Occupied keys, and idle keys owned by another player, offer preview and battle.
            // Ruined keys offer repair, and repairing keys offer speed up. An idle key owned by
            // the player gets no buttons here.
            if (_keyItemModel.State.id == KeyMapItem.OccupiedStateId ||
                (_keyItemModel.State.id == KeyMapItem.IdleStateId && _model.PlayerId != _dataCenter.PlayerModel.PlayerId))
            {
                buttons.Add(CanvasButtonType.PreviewBase, Preview);
                buttons.Add(CanvasButtonType.StartBattle, StartBattle);
            }
            else if (_keyItemModel.State.id == KeyMapItem.RuinedStateId)
            {
                buttons.Add(CanvasButtonType.Repair, Repair);
            }
            else if (_keyItemModel.State.id == KeyMapItem.RepairingStateId)
            {
                buttons.Add(CanvasButtonType.SpeedUp, SpeedUp);
            }
        }

        private void Preview()
        {
            GameStateManager.MapCellPreview(_keyItemModel.CellId, EnemyId);
        }

        private void StartBattle()
        {
            GameStateManager.StartCellBattle(_keyItemModel.CellId, EnemyId);
        }

        private void Repair()
        {
            MapItemBase.ClearSelection();
            var def = _keyItemModel.Def as GlobalMapCellKeyDef;
            // The spend tool checks the repair cost against the player's resources; when they are
            // not enough, the command is sent with spendReal set to true.
            ResourceSpendTool.Process(PlayerResources.Create(def.repairCost), _guiManager, _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.PlayerModel.Resources, 
                (enough, builders) => _keyItemModel.Repair(!enough));
        }

        private void SpeedUp()
        {
            MapItemBase.ClearSelection();
            // Reachable only in the repairing state, where the model holds a repair strategy.
            var cost = _keyItemModel.TickingStateStrategy.GetSpeedUpCost();
            SpeedupDialog.Show(_guiManager, _keyItemModel.TickingStateStrategy.SpeedUpEntry, cost, OnSpeedUpConfirmed);
        }

        private void OnSpeedUpConfirmed()
        {
            _keyItemModel.TickingStateStrategy.SpeedUp();
        }
    }
}
