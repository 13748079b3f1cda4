/*
 * Shows the time left until a dead hero revives and the "real" resource cost to speed that up. The
 * display refreshes at most once per 1000 units of the supplied TimeProvider's time. Init stores
 * the provider and hero and triggers a refresh right away.
 */
using Elravan.Common;
using Evtedor.Models;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class HeroCardDeathTimer : MonoBehaviour
	{
		[SerializeField]
		private Text _speedUpCostText;
		[SerializeField]
		private Text _timeLeftText;

		private TimeProvider _timeProvider;
		private double _lastTime;
		private HeroModel _hero;


		public void Init(TimeProvider timeProvider, HeroModel hero)
		{
			_timeProvider = timeProvider;
			_hero = hero;
			Update();
		}
		private void Update()
		{
			if (!_hero.Dead)
				return;

			var time = _timeProvider.GetTime();
			// _lastTime starts at 0, so after a refresh at 5000 the next one waits until 6000;
			// nothing updates while the hero is alive.
			if (time < _lastTime + 1000)
				return;
			_lastTime = time;
			// The remaining time is the death end time minus now, truncated to a whole number.
			var ms = (long)(_hero.Data.deathEndTime.Value - time);
			_timeLeftText.text = Converter.MsToFormatedString(ms, false, false);
			_speedUpCostText.text = _hero.CalculateSpeedUpCost().GetResource("real").ToString();
		}
	}
}
