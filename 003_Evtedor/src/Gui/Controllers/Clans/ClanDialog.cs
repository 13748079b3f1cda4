namespace Evtedor.Gui.Controllers.Clans
{
	using Evtedor.Gui.Controllers.Elements;
	using UnityEngine;

	/// <summary>
	/// The clans window of a player without a clan: a tab to create a clan and a tab to find one
	/// among the rated clans. Each tab can be turned off.
	/// </summary>
	public class ClanDialog : GuiController
	{
		[SerializeField] private DialogTabsManager _tabsManager;
		[SerializeField] private DialogTab _createTab;
		[SerializeField] private DialogTab _searchTab;
		[SerializeField] private ClanCreateContent _createContent;
		[SerializeField] private ClansRatingList _clansList;

		public void Init(int tab, bool canCreate, bool canSearch)
		{
			_createTab.Enabled = canCreate;
			_searchTab.Enabled = canSearch;
			_tabsManager.Init(tab);
		}

		public void OnCreateClicked()
		{
			_clansList.gameObject.SetActive(false);
			_createContent.gameObject.SetActive(true);
			_createContent.Init(null, _logic, _dataCenter, _guiManager);
		}

		public void OnSearchClicked()
		{
			_createContent.gameObject.SetActive(false);
			_clansList.gameObject.SetActive(true);
			_clansList.Init(_logic.Data.self.clanId, _logic.Data.self.player.region, _logic.Defs.clan, null, true, _dataCenter, _guiManager);
		}
	}
}
