/*
 * Shows the player's own base on the global map: its menu offers a single button that returns
 * home, and the view's bubble is redrawn whenever the model's level changes.
 */
using Elravan.Common;
using Elravan.Locale;
using Evtedor;
using Evtedor.Gui;
using Evtedor.Views.Behaviours;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class HomeView : GlobalMapItemView
    {
        public HomeView() : base()
        {
        }

        public override void Init(GlobalMapItem model, DataCenter dataCenter, GuiManager guiManager, ITickScheduler tickScheduler)
        {
            base.Init(model, dataCenter, guiManager, tickScheduler);
            _model.LevelChanged += OnLevelChanged;
        }

        protected override void AddMenuButtons(System.Collections.Generic.Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            buttons.Add(CanvasButtonType.GoHome, GoHome);
        }

        private void GoHome()
        {
            GameStateManager.ReturnHome();
        }

        private void OnLevelChanged(int? level)
        {
            UpdateBubble();
        }

        public override void OnDestroy()
        {
            // Without this the model would keep a reference to the destroyed view and keep calling
            // into it.
            _model.LevelChanged -= OnLevelChanged;
            base.OnDestroy();
        }
    }
}
