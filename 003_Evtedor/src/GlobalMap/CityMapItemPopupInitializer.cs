/*
 * Fills the city popup, whose object the base class must create before Init is called. Unlike the
 * carrier version, it passes every entry through unchanged. The popup is first placed by its
 * anchors and then filled with the item and the data center.
 */
using System;
using System.Collections.Generic;
using Evtedor.Gui.Controllers.Elements;
 
using Evtedor.Views.Behaviours;
using UnityEngine;

namespace Evtedor.GlobalMap
{
	public class CityMapItemPopupInitializer : GlobalMapItemPopupInitializerBase
	{ 
		public CityMapItemPopupInitializer ( GlobalMapItem item, DataCenter dataCenter, Vector2 canvasSize ) : base(item, dataCenter, canvasSize)
		{}

		protected override string PrefabId
		{
			get { return "Gui/GlobalMap/CityGlobalItemPopup"; }
		}

		public override IGlobalItemPopup Init( Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> entries )
		{
			if( _popupObject == null )
			{
				throw new Exception( "Create popup object first" );
			}

			CityGlobalItemPopup popup = _popupObject.GetComponent< CityGlobalItemPopup >();
			popup.Init( followPoint, topAnchor, bottomAnchor );
			popup.Init( _item, _dataCenter, entries );
			return popup;
		}
	}
}
