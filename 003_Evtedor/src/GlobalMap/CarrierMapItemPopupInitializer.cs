/*
 * Fills the carrier popup, whose object the base class must create before Init is called, and
 * picks one action and one message from the player's state. The full button set from the view is
 * narrowed to that one action before the popup sees it.
 */
using System.Collections.Generic;
 
using Evtedor.Gui.Controllers.Elements;
 
using Evtedor.Views.Behaviours;
using UnityEngine;


namespace Evtedor.GlobalMap
{
	public class CarrierMapItemPopupInitializer : GlobalMapItemPopupInitializerBase
	{
        public CarrierMapItemPopupInitializer ( GlobalMapItem item, DataCenter dataCenter, Vector2 canvasSize ) : base(item, dataCenter, canvasSize)
		{}

		protected override string PrefabId
		{
			get { return "Gui/GlobalMap/CarrierItemPopup"; }
		}

		public override IGlobalItemPopup Init( Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> entries )
		{
			if( _popupObject == null )
			{
				throw new System.Exception( "Create popup object first" );
			}

			CarrierMapItemPopup popup = _popupObject.GetComponent< CarrierMapItemPopup >();
			popup.Init( followPoint, topAnchor, bottomAnchor );
			string text = null;
			CanvasButtonType subEntryType = CanvasButtonType.GoHome;
			// The dock check comes first: a missing or -1 dock level gives the repair message even
			// when clanId is empty. Only with a dock and a clan does GoHome stay chosen, and then
			// text is left null.
			if( _dataCenter.Data.self.dockLevel == null || _dataCenter.Data.self.dockLevel.Value == -1 )
			{
				text = "clans_carrier_restore_dock";
				subEntryType = CanvasButtonType.Repair;
			}
			else if( string.IsNullOrEmpty( _dataCenter.Data.self.clanId ) )
			{
				text = "clans_carrier_need_to_join";
				subEntryType = CanvasButtonType.Clan;
			}
			popup.Init( _item, Elravan.Locale.Locale.TryGet(text), GetSubentries(entries, subEntryType) );
			return popup;
		}

		private Dictionary< CanvasButtonType, UnityEngine.Events.UnityAction> GetSubentries( Dictionary< CanvasButtonType, UnityEngine.Events.UnityAction> entries, CanvasButtonType type )
		{
			Dictionary< CanvasButtonType, UnityEngine.Events.UnityAction> subEntries = new Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction>();
			// When the chosen type has no callback the result is empty, so the popup hides every
			// button.
			if( entries != null &&  entries.ContainsKey(type) )
			{
				subEntries.Add( type, entries[type] );
			}
			return subEntries;
		}
	}
}
