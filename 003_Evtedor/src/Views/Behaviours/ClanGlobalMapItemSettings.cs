/*
 * Adds the progress-bar and info-bubble prefabs needed by the clan map to the base map-item
 * settings, both set in the inspector.
 */
using UnityEngine;


namespace Evtedor.Views.Behaviours
{
	public class ClanGlobalMapItemSettings : GlobalMapItemSettings
	{
		[SerializeField] private GameObject _progressBarPrefab;
		[SerializeField] private GameObject _infoBubblePrefab;

		public GameObject ProgressBarPrefab { get { return _progressBarPrefab; } }
		public GameObject InfoBubblePrefab { get { return _infoBubblePrefab; } }
	}
}
