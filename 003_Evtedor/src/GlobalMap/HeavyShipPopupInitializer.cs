/*
 * Configures the heavy-ship popup for one clan. Init sets the on-screen anchors first and then the
 * clan data, data centre and button actions on the instance built by Create.
 */
using System;
using System.Collections.Generic;
using Evtedor.Gui.Controllers.Elements.ClanShipPopup;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;
using lanvetor.evtedor.clanData;

namespace Evtedor.GlobalMap
{
	public class HeavyShipPopupInitializer : ClanGlobalMapPopupInitializerBase
	{
		private ClanDataBase _clan;
		
		public HeavyShipPopupInitializer(DataCenter dataCenter, Vector2 canvasSize, ClanDataBase clan) : base(dataCenter, canvasSize) 
		{
			_clan = clan;
		}

		protected override string PrefabId
		{
			get
			{
				return "Gui/ClanWar/HeavyShipGlobalItemPopup";
			}
		}

		public override IGlobalItemPopup Init(Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityAction> entries)
		{
			// Init depends on Create having stored the instance; otherwise it throws.
			if (_popupObject == null)
			{
				throw new Exception("Create popup object first");
			}

			var result = _popupObject.GetComponent<HeavyShipGlobalItemPopup>();
			// The anchor overload runs before the clan overload on the same component.
			result.Init(followPoint, topAnchor, bottomAnchor);
			result.Init(_clan, _dataCenter, entries);
			return result;
		}
	}
}
