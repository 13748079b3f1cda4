/*
 * Translates GUI controller types into the resource paths of their prefabs. One static table,
 * shared by every GuiMap instance, pairs each controller type with a path under "Gui/". Both
 * GetPrefabName overloads read it, and the generic one forwards typeof(T). The modal backdrop has
 * a single fixed path of its own. Several types share one path: the cell, revenge, foreign and
 * clan preview screens all map to "Gui/ScreenPreview", so one prefab serves four controllers.
 */
using System;
using System.Collections.Generic;
using Elravan.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Gui.Controllers.Clans;

namespace Evtedor.Gui
{
    public class GuiMap : IGuiMap
    {
		#region Private static field

		/// <summary>
		/// Built once, when the class is first used. A collection initializer adds entries through
		/// Add, so listing a type twice would make type initialization throw. Lookups use the exact
		/// type, so a subclass of a listed controller gets no path unless it has its own entry. The
		/// three clan dialogs are written with fully qualified names from the Clans namespace.
		/// ClanUpgradeDialog points to "Gui/Clans/UpgradeDialog", which is separate from
		/// UpgradeDialog's "Gui/UpgradeDialog".
		/// </summary>
		private static readonly Dictionary<Type, string> _guiMap = new Dictionary<Type, string> {
	        {typeof (AchievementsDialog), "Gui/AchievementsDialog"},
			
            {typeof (ScreenLoading), "Gui/ScreenLoading"},
            
			{typeof (ScreenMain), "Gui/ScreenMain"},
            {typeof (ScreenLocal), "Gui/ScreenLocal"},
            {typeof (ScreenGlobal), "Gui/ScreenGlobal"},
            {typeof (ScreenBattle), "Gui/Battle/ScreenBattle"},

            {typeof(ScreenCellPreview), "Gui/ScreenPreview"},
			{typeof(ScreenRevengePreview), "Gui/ScreenPreview"},
            {typeof(ScreenForeignPreview), "Gui/ScreenPreview"},
            {typeof(ScreenClanPreview), "Gui/ScreenPreview"},

            {typeof (ScreenMine), "Gui/ScreenMine"},
            {typeof (ScreenCarrierMain), "Gui/Clans/ScreenCarrierMain"},
            {typeof (ScreenCarrier), "Gui/Clans/ScreenCarrier"},
            {typeof (ScreenMarket), "Gui/ScreenMarket"},
            {typeof (TopDialog), "Gui/TopDialog"},
            {typeof (ScreenHeroSelect), "Gui/ScreenHeroSelect"},
            {typeof (ChestInfoDialog), "Gui/ChestInfoDialog"},
            {typeof (UnitSelectDialog), "Gui/UnitSelectDialog/UnitSelectDialog"},
            {typeof (SimpleDialog), "Gui/SimpleDialog"},

			{typeof (BattleEndDialog), "Gui/BattleEndDialog"},
            {typeof (InfoDialog), "Gui/InfoDialog"},
            {typeof (InfoHeroDialog), "Gui/InfoHeroDialog"},
            {typeof (UpgradeDialog), "Gui/UpgradeDialog"},
			{typeof(ScreenMessage), "Gui/ScreenMessage"},
            {typeof (BlockingOverlay), "Gui/BlockingOverlay"},
            {typeof (TrainingDialog), "Gui/TrainingDialog"},
            {typeof (BoostHeroDialog), "Gui/BoostHeroDialog"},
			{typeof(ResearchDialog), "Gui/UnitUpgradeDialog/ResearchDialog"},
            {typeof(ResearchItemInfoDialog), "Gui/UnitUpgradeDialog/ResearchItemInfoDialog"},
			{typeof(ResearchItemUpgradeDialog), "Gui/UnitUpgradeDialog/ResearchItemUpgradeDialog"},

			{typeof(StrengthenSquadsDialog), "Gui/StrengthenSquadsDialog"},
			{typeof (ScreenReplay), "Gui/Replay/ScreenReplay"},
			{typeof (UiEffectModal), "Gui/UiEffectModal"},
            {typeof (ChooseProgressDialog), "Gui/ChooseProgressDialog"},

            {typeof (OfferDialog), "Gui/OfferDialog"},

            {typeof (OptionsDialog), "Gui/OptionsDialog"},

            {typeof (InboxWindow), "Gui/InboxWindow/InboxWindow"},

			{typeof (InviteInfoDialog), "Gui/InviteInfoDialog"},
            {typeof (InviteListDialog), "Gui/InviteListDialog"},
			{typeof (InviteRewardsDialog), "Gui/InviteRewardsDialog"},
			
			{typeof (NameDialog), "Gui/NameDialog"},
            {typeof (ShareDialog), "Gui/ShareDialog"},
            {typeof (RatingDialog), "Gui/RatingDialog"},
			{typeof(VideoOfferWindow), "Gui/VideoOfferWindow"},

			{typeof (global::Evtedor.Gui.Controllers.Clans.ClanDialog), "Gui/Clans/ClanDialog"},
			{typeof (global::Evtedor.Gui.Controllers.Clans.ClanInfoDialog), "Gui/Clans/ClanInfoDialog"},
			{typeof (global::Evtedor.Gui.Controllers.Clans.ClanLogoDialog), "Gui/Clans/ClanLogoDialog"},
			{typeof (ChatWindow), "Gui/Chat/ChatWindow"},
			{typeof (FlagsWindow), "Gui/FlagsWindow"},
			{typeof (TournamentLeaguesDialog), "Gui/TournamentLeaguesDialog"},
			{typeof (SelectClanMemberWindow), "Gui/SelectClanMemberWindow"},
			{typeof (RestoreCarrierDialog), "Gui/Clans/RestoreCarrierDialog"},
			{typeof(ClanDonateWindow), "Gui/ClanDonateWindow"},
			{typeof(ScreenWar), "Gui/ClanWar/ScreenWar"},
			{typeof(LaboratoryWindow), "Gui/Laboratory/LaboratoryWindow"},
			{typeof(LaboratoryPerkWindow), "Gui/Laboratory/LaboratoryPerkWindow"},
			{typeof(HelicoptersDialog), "Gui/Clans/HelicoptersDialog"},
			{typeof(ClanWarUnitsDialog), "Gui/ClanWar/ClanWarUnitsDialog"},
			{typeof(ClanUpgradeDialog), "Gui/Clans/UpgradeDialog"},
			{typeof(HeroRemovedDialog), "Gui/HeroRemovedDialog"},
			{typeof(WarHelpDialog), "Gui/ClanWar/WarHelpDialog"},
            {typeof(WarTopDialog), "Gui/ClanWar/WarTopDialog"},
            {typeof(ClanWarEndWindow), "Gui/Clans/ClanWarEndWindow"},

			{typeof(TestAdDialog), "Gui/TestAdDialog"}
		};

		#endregion

		/// <summary>
		/// The constraint limits T to GuiControllerBase types; the Type overload has no such check
		/// and accepts any type.
		/// </summary>
		public string GetPrefabName<T>() where T : GuiControllerBase
        {
            return GetPrefabName(typeof(T));
        }

        public string GetPrefabName(Type guiType)
        {
            if (_guiMap == null)
            {
                throw new Exception("Override GuiMap property with a valid GUI map value");
            }

            string prefab;
            // TryGetValue leaves prefab null when the type is missing, so an unmapped type yields
            // null rather than an exception, and callers must check for it. For example,
            // typeof(ScreenMain) gives "Gui/ScreenMain", while a type absent from the table gives
            // null.
            _guiMap.TryGetValue(guiType, out prefab);
            return prefab;
        }

        /// <summary>
        /// Returns the same path for every dialog, whatever the dialog's type.
        /// </summary>
        public string GetModalPrefabName()
        {
            return "Gui/Modal";
        }
    }
}
