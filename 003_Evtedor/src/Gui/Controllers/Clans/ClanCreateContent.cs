/*
 * Fills the clan form and, on save, either creates a clan or changes the current one. Init must
 * run first: it stores the clan, whose presence alone picks between creating and changing, and the
 * DataCenter whose ClanManager sends the request. Init copies an existing clan's fields into the
 * inputs.
 */
namespace Evtedor.Gui.Controllers.Clans
{
	using lanvetor.evtedor.clanData;
	using Evtedor.SharedLogic;
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// The clan form: without a clan it creates one, with the player's clan it edits the clan's
	/// settings (the name stays as it is).
	/// </summary>
	public class ClanCreateContent : MonoBehaviour
	{
		[SerializeField] private InputField _name;
		[SerializeField] private InputField _description;
		[SerializeField] private Toggle _open;
		[SerializeField] private InputField _minLevel;
		[SerializeField] private InputField _minRating;
		[SerializeField] private Text _error;

		private ClanDataBase _clan;
		private DataCenter _dataCenter;
		/// <summary>
		/// Only Init sets this, from an existing clan; when creating a clan it stays 0.
		/// </summary>
		private int _logo;

		public void Init(ClanDataBase clan, ISharedLogic logic, DataCenter dataCenter, GuiManager guiManager)
		{
			_clan = clan;
			_dataCenter = dataCenter;
			_error.text = string.Empty;
			// The name can be typed only when creating a clan, so a change never sends one.
			_name.interactable = clan == null;
			if (clan != null)
			{
				_name.text = clan.name;
				_description.text = clan.description;
				_open.isOn = clan.open == true;
				_minLevel.text = clan.minLevel.ToString();
				_minRating.text = clan.minRating.ToString();
				_logo = clan.logo;
			}
		}

		public void OnSaveClicked()
		{
			int minLevel;
			int minRating;
			// If parsing fails, the value is 0, so an empty or non-numeric field such as "abc"
			// sends a minimum of 0.
			int.TryParse(_minLevel.text, out minLevel);
			int.TryParse(_minRating.text, out minRating);
			if (_clan == null)
			{
				// The create error code becomes a locale key, so error "name" shows the text under
				// "clan_create_error_name" in _error.
				_dataCenter.ClanManager.CreateClan(_name.text, _description.text, _open.isOn, minLevel, minRating, _logo, false,
					null, error => _error.text = Elravan.Locale.Locale.TryGet("clan_create_error_" + error));
			}
			else
			{
				// Changing passes no name and no error handler, so only create failures ever reach
				// _error.
				_dataCenter.ClanManager.ChangeClan(_description.text, _open.isOn, minLevel, minRating, _logo, null);
			}
		}
	}
}
