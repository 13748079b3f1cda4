/*
 * Names the prefab path for a mine popup and binds an already created popup object to its map
 * item, data center and button actions, returning its MineGlobalItemPopup component as
 * IGlobalItemPopup.
 */
using System;
using System.Collections.Generic;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Views.Behaviours;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
	public class MineyMapItemPopupInitializer : GlobalMapItemPopupInitializerBase
	{
		public MineyMapItemPopupInitializer(GlobalMapItem item, DataCenter dataCenter)
            : base(item, dataCenter)
		{
        }

		protected override string PrefabId
		{
			get { return "Gui/MineGlobalItemPopup"; }
		}

		public override IGlobalItemPopup Init(Dictionary<CanvasButtonType, UnityAction> entries)
		{
			// Calling Init before _popupObject is set fails with an exception instead of returning
			// null.
			if (_popupObject == null)
			{
				throw new Exception("Create popup object first");
			}

			var popup = _popupObject.GetComponent<MineGlobalItemPopup>();
			popup.Init(_item, _dataCenter, entries);
			return popup;
		}
	}
}
