/*
 * Fills one donation history row with the donor's name, the elapsed milliseconds formatted as a
 * short duration, and the donated resources shown through ResourcesElement.
 */
using System;
using Evtedor.Models;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers {
	public class DonateHistoryElement : MonoBehaviour {
		[SerializeField] private Text _name;
		[SerializeField] private Text _time;
		[SerializeField] private ResourcesElement _resources;

		public void	Init (string name, long time, PlayerResources resources, SpritesMap spriteMap) {
			_name.text = name;
			_time.text = Converter.MsToFormatedStringShort (time);
			_resources.Init (resources, spriteMap);
		}
	}
}
