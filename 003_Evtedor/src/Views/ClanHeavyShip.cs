/*
 * The clan carrier ship on the clan map. It sets up a heavy-ship bubble and a health progress bar
 * from the clan's data. An enemy carrier opens the heavy-ship popup, while an own carrier opens a
 * titled light-ship popup. Its single menu button moves to the carrier.
 */
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.GlobalMap;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.clanData;
using UnityEngine;
using Elravan.Locale;


namespace Evtedor.Views
{
	public class ClanHeavyShip : ClanShip
	{
		private ClanDataBase _clanData;
		
		public void Init(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager, ClanDataBase clanData, bool isEnemy)
		{
			// Stored before base.Init because base.Init calls GetPopupInitializer, which reads
			// _clanData.
			_clanData = clanData;
			base.Init(sharedLogic, dataCenter, guiManager, isEnemy);

			var bubble = _menuManager.CreateBubble();
			bubble.InitHeavyShip(GetEventTriggerEntries(), _clanData, _sharedLogic.Defs.clan, isEnemy, _dataCenter.ClanManager.GetLevel(_clanData.exp));

			// A destroyed carrier shows 0, an undamaged one shows a full bar, and otherwise the
			// bar shows the stored start percent, scaled by 10000. For example, 7500 gives 0.75.
			float progress = 1.0f;
			if (_clanData.war.ownCarrierDestroyed)
			{
				progress = 0f;
			}
			else if (_clanData.map.items[1].damageState != null)
			{
				progress = (float)_clanData.map.items[1].damageState.startPercent / 10000f;
			}
			_menuManager.AddProgressBar(progress);
		}

		protected override ClanGlobalMapPopupInitializerBase GetPopupInitializer()
		{
			if (_isEnemy)
			{
				// Only an enemy carrier gets the heavy-ship popup; an own carrier uses the
				// light-ship popup with a localised title.
				return new HeavyShipPopupInitializer(_dataCenter, DynamicCanvas.Instance.CanvasRect.size, _clanData);
			}
			return new LightShipPopupInitializer(_dataCenter, DynamicCanvas.Instance.CanvasRect.size, Locale.TryGet("carrier"));
		}

		protected override System.Collections.Generic.Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> GetMenuButtons()
		{
			var entries = new System.Collections.Generic.Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction>();
			entries.Add(CanvasButtonType.PreviewBase, GotoCarrier);

			return entries;
		}

		void GotoCarrier()
		{
			GameStateManager.GoToCarrier(_clanData, null);
		}
	}
}
