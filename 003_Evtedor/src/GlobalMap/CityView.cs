/*
 * Map view for a city cell that offers preview and battle against the cell's NPC map. Its popup
 * comes from CityMapItemPopupInitializer, and a change of headquarters level rebuilds the menu
 * buttons.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Gui;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using UnityEngine;
using Evtedor.GlobalMap;

namespace Evtedor.GlobalMap
{
    public class CityView : GlobalMapItemView
    {

        public override void Init( GlobalMapItem model, DataCenter dataCenter, GuiManager guiManager, ITickScheduler tickScheduler )
        {
            base.Init(model, dataCenter, guiManager, tickScheduler);
            // Subscribed here and removed in OnDestroy; the guard there covers a view destroyed
            // before Init set the data center.
            _dataCenter.MapModel.HeadquartersLevelChanged += OnHqLevelChanged;
        }

        protected override IPopupInitializer CreatePopupInitializer()
        {
            return new CityMapItemPopupInitializer(_model, _dataCenter, DynamicCanvas.CanvasRect.size);
        }

        protected override void AddMenuButtons( Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons )
        {
            buttons.Add( CanvasButtonType.PreviewBase, Preview);
            buttons.Add( CanvasButtonType.StartBattle, StartBattle);
        }

        private void OnHqLevelChanged( int level )
        {
            // Rebuilding lets the menu reflect the new headquarters level.
            InitMenuButtons();
        }

        private void Preview()
        {
			// Both actions pass the model's cell id and NPC map id.
			GameStateManager.MapCellPreview(_model.CellId, _model.NpcMapId);  
        }

        private void StartBattle()  
        {
            GameStateManager.StartCellBattle(_model.CellId, _model.NpcMapId);
        }

		public override void OnDestroy()
		{
			if( _dataCenter != null )
			{
                _dataCenter.MapModel.HeadquartersLevelChanged -= OnHqLevelChanged;
			}
			base.OnDestroy();
		}

    }
}
