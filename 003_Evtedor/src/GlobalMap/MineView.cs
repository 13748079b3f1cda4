/*
 * Shows a mine on the global map as an enemy-player view whose menu depends on the owner. Unowned
 * or foreign mines keep the enemy buttons from the base class, while the player's own mine gets a
 * button that opens it. An owner change rebuilds and shows the menu and refreshes the bubble.
 */
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Gui;
using Evtedor.Views.Behaviours;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class MineView : EnemyPlayerView
    {
        public MineView() : base()
        {
        }

        public override void Init(GlobalMapItem model, DataCenter dataCenter, GuiManager guiManager, ITickScheduler tickScheduler)
        {
            base.Init(model, dataCenter, guiManager, tickScheduler);
            _model.PlayerIdChanged += OnPlayerIdChanged;
        }

        private void OnPlayerIdChanged(string cellId, string playerId)
        {
            InitAndShowMenu();
            UpdateBubble();
        }

        protected override void AddMenuButtons(System.Collections.Generic.Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            if (_model.PlayerId == null || _model.PlayerId != _dataCenter.PlayerModel.PlayerId)
            {
                base.AddMenuButtons(buttons);
            }
            else
            {
                buttons.Add(CanvasButtonType.GoHome, GoHome);
            }
        }

        private void GoHome()
        {
            // Opens the mine using the owner's map id and this cell's id.
            GameStateManager.GoToMine(_model.PlayerMapId, _model.CellId);
        }

        protected override IPopupInitializer CreatePopupInitializer()
        {
            return new MineMapItemPopupInitializer(_model, _dataCenter, DynamicCanvas.CanvasRect.size);
        }

        public override void OnDestroy()
        {
            if (_model != null)
            {
                // Unsubscribed so that owner changes stop reaching a destroyed view.
                _model.PlayerIdChanged -= OnPlayerIdChanged;
            }

            base.OnDestroy();
        }
    }
}
