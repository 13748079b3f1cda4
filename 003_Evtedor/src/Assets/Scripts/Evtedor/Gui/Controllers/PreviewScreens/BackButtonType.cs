namespace Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens
{
	/// <summary>
	/// Where the back button of a preview screen leads.
	/// </summary>
	public enum BackButtonType
	{
		Home,
		GlobalMap,
		Carrier,
		ClanWar
	}
}
