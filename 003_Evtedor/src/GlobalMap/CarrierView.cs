/*
 * Map view for the carrier cell. Init subscribes to the model's CarrierCreated so the object is
 * rebuilt once the clan gets its map, and GetPrefabId uses HasCarrier to choose between the built
 * and the empty carrier prefab. All three actions are registered as buttons; the popup initializer
 * then keeps only the one that fits the player's state.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Gui;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.GlobalMap
{
	public class CarrierView : GlobalMapItemView
	{
		public override void Init( GlobalMapItem model, DataCenter dataCenter, GuiManager guiManager, ITickScheduler tickScheduler )
		{
			base.Init( model, dataCenter, guiManager, tickScheduler );
			var carrierModel = _model as CarrierMapItem;
			carrierModel.CarrierCreated += OnCarrierCreated;
		}

		private void OnCarrierCreated()
		{
			// By the time CarrierCreated fires, the clan has a map, so GetPrefabId returns the
			// built carrier prefab.
			CreateObject( this.GetPrefabId() );
		}

		public override void OnDestroy()
		{
			var carrierModel = _model as CarrierMapItem;
			if( carrierModel != null )
			{
				carrierModel.CarrierCreated -= OnCarrierCreated;
			}
			base.OnDestroy();
		}

		protected override void AddMenuButtons( Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons )
		{
			buttons.Add( CanvasButtonType.Repair, RepairDock );
			buttons.Add( CanvasButtonType.Clan, CreateClan );
			buttons.Add( CanvasButtonType.GoHome, GoToCarrier );
		}

		private void RepairDock()
		{
			GameStateManager.ReturnHome(() =>
			{
				// Runs after the return home. Only the first dock slot is used, and if there is no
				// dock nothing happens.
				var dockList = _dataCenter.MapModel.GetSlotsWithType( "dock" );

				if( dockList.Count > 0 )
				{
					var dock = dockList[ 0 ];
					var dockPosition = _dataCenter.LocationView.LevelData.GetSlotPosition( dock.Id ).position;
					CameraManager.Instance.SetLookPoint( dockPosition );
					_dataCenter.MapView.GetDockSlot().OnClick();
				}
			} );
		}

		private void GoToCarrier()
		{
			// Without a carrier, the player is sent home and shown the restore dialog instead.
			if( ((CarrierMapItem)_model).HasCarrier() )
			{
				( (CarrierMapItem) _model ).GoToCarrier();
			}
			else
			{
				GameStateManager.ReturnHome(() =>
				{
					_guiManager.Show< RestoreCarrierDialog >( DisplayMode.Modal, true ).Init();
				} );
			}
		}

		private void CreateClan() 
		{
			GameStateManager.ReturnHome(() =>
			{ 
				_guiManager.Show< ClanDialog >( DisplayMode.Modal, true ).Init( 0, true, true );
			} );
		}  

		protected override string GetPrefabId()
		{
			if( ((CarrierMapItem)_model).HasCarrier() )
			{
				return base.GetPrefabId();
			}
			else
			{
				// The empty prefab id comes from the cell def, which must be a
				// GlobalMapCellCarrierDef here.
				return ((GlobalMapCellCarrierDef)_model.Def).emptyPrefabId;
			}
		}

        protected override IPopupInitializer CreatePopupInitializer()
        {
            return this._model == null
                ? null
                : new CarrierMapItemPopupInitializer(this._model, this._dataCenter, this.DynamicCanvas.CanvasRect.size);
        }
	}
}
