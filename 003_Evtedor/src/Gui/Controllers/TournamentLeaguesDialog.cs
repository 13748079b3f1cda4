/*
 * Child dialog that lists the tournament leagues: Init adds a leagues element marking the player's
 * current league, and BackClick closes this dialog and reopens the top dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Gui;
using Evtedor;
using Elravan.EventSystems;
using Evtedor.SharedLogic;
using Evtedor.Gui.Controllers.TopDialogElements;

namespace Evtedor.Gui.Controllers
{
	public class TournamentLeaguesDialog : GuiController
	{
		[SerializeField] private GameObject _leaguesPrefab;
		[SerializeField] private RectTransform _leaguesContainer;

		public void Init()
		{
			var leaguesElement = _leaguesPrefab.InstantiateInParent<TopDialogTournamentLeagues>(_leaguesContainer, false);
			leaguesElement.SetCurrentLeague(_dataCenter.Tournament.League);
		}

		public void BackClick ()
		{
			Close ();
			TopDialog.Show(_dataCenter, _guiManager);
		}
	}
}
