/*
 * A league strip for the tournament panel. SetCurrentLeague marks the element whose array index
 * equals the league number and clears all others, so -1 or any value outside the array clears
 * every marker.
 */
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Gui.Controllers;
using Evtedor.SharedLogic;
using Evtedor.Social;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.TopDialogElements
{
	public class TopDialogTournamentLeagueElement : MonoBehaviour
	{
		[SerializeField] private GameObject _currentLeagueMarker;

		public void SetCurrent(bool current)
		{
			_currentLeagueMarker.SetActive(current);
		}
	}
	
	public class TopDialogTournamentLeagues : MonoBehaviour
	{
		[SerializeField] private TopDialogTournamentLeagueElement[] _leagueElements;

		public void SetCurrentLeague(int league)
		{
			for (int i = 0; i < _leagueElements.Length; i++)
			{
				_leagueElements[i].SetCurrent(i == league);
			}
		}
	}
}
