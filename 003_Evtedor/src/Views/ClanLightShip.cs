/*
 * A clan member's ship on the clan map. It shows the member's flag and level in a bubble, and an
 * info bubble with the name, order number and attack count. Its menu button previews that member's
 * map, or returns home when the member is the current player.
 */
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.GlobalMap;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using System.Collections.Generic;
using Elravan.Locale;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
namespace Evtedor.Views
{
	public class ClanLightShip : ClanShip
	{
		private ClanInfoManager.ClanMemberInfo _memberInfo;
		
		public void Init(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager, ClanInfoManager.ClanMemberInfo memberInfo, bool isEnemy)
		{
			// Stored before base.Init because base.Init calls GetPopupInitializer, which reads
			// _memberInfo.
			_memberInfo = memberInfo;
			base.Init(sharedLogic, dataCenter, guiManager, isEnemy);

			// A member without a flag id gets a null flag and no lookup.
			FlagDef flag = memberInfo.playerInfo.FlagId == null ? null : _sharedLogic.Defs.flags[memberInfo.playerInfo.FlagId];
			var bubble = _menuManager.CreateBubble();
			bubble.InitLightShip(GetEventTriggerEntries(), flag, isEnemy, _sharedLogic.Queries.GetLevel(memberInfo.playerInfo.Experience));

			// For an enemy this is the win count, with null treated as 0. For an own member it is
			// the attacks left in the current war stage.
			int attackCount = isEnemy ? memberInfo.warMember.winsCount ?? 0 : memberInfo.warMember.attacksLeft[_sharedLogic.Clan.war.stage];

			_menuManager.CreateInfoBubble(_memberInfo.playerInfo.Name, _memberInfo.warMember.orderId, attackCount, isEnemy);
		}

		protected override ClanGlobalMapPopupInitializerBase GetPopupInitializer()
		{
			return new LightShipPopupInitializer(_dataCenter, DynamicCanvas.Instance.CanvasRect.size, _memberInfo, _isEnemy);
		}

		protected override Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> GetMenuButtons()
		{
			var entries = new Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction>();
			entries.Add(CanvasButtonType.PreviewBase, PreviewMember);

			return entries;
		}

		void PreviewMember()
		{
			// Selecting your own ship returns home instead of previewing your own map.
			if (_memberInfo.userId == _sharedLogic.Data.self.userId)
			{
				GameStateManager.ReturnHome();
			}
			else
			{
				GameStateManager.MapClanPreview(_memberInfo.userId, _memberInfo.playerInfo.MapId);
			}
		}
	}
}
