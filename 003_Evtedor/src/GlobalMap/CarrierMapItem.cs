/*
 * Models the player's own carrier on the global map, reading clan state from the shared logic
 * object. The constructor either handles the current clan at once or waits for ClanChanged. When a
 * clan exists but has no map yet, its mapChanged event is forwarded as CarrierCreated so views can
 * switch to the built carrier.
 */
using System;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using Elravan.Common;
using lanvetor.evtedor.gameData;
using UnityEngine;
using ISharedLogic = Evtedor.SharedLogic.ISharedLogic;

namespace Evtedor.GlobalMap
{
	public class CarrierMapItem : GlobalMapItem
	{
		public event Action CarrierCreated;

		public CarrierMapItem( CarrierMapCell cell, ISharedLogic logic, DataCenter dataCenter, ITickScheduler tickScheduler ) : base(cell, logic, dataCenter, tickScheduler)
		{
			if( _logic.Clan == null )
			{
				_logic.ClanChanged += OnClanChanged; 
			}  
			else
			{
				OnClanChanged( _logic.Clan );
			}
		}

		public bool HasCarrier()
		{
			return _logic.Clan != null && _logic.Clan.map != null;
		}


		public int? ClanLogo
		{
			get
			{
				return ( _logic.Clan != null )
					? _logic.Clan.logo
					: (int?) null;
			}
		}

		public int? ClanLevel 
		{
			get 
			{
				// The level comes from the clan manager, not from the clan data; the clan check
				// only chooses between that value and null.
				return _logic.Clan != null ? _dataCenter.ClanManager.GetCurrentLevel() : (int?) null;
			}
		}

		public void GoToCarrier()
		{
			if( _logic.Clan != null )
			{
				GameStateManager.GoToOurCarrier();
			}
			else
			{
				Debug.LogError("No map - no carrier :(");
			} 
		}


		private void OnClanChanged( ClanData clanData )
		{
			if( clanData != null && clanData.map == null )
			{
				clanData.mapChanged += OnClanMapChanged;
			}
		}

		private void OnClanMapChanged( MapData map )
		{
			if( CarrierCreated != null )
			{
				CarrierCreated();
			}
		}


	
	}
}
