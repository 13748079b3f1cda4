using UnityEngine;

namespace Evtedor.Battle.Fx
{
	/// <summary>
	/// The flare's marker: it shows where the squads were sent and rides on a unit that a unit
	/// view attaches it to; SetDefaultParent takes it back under the effect manager.
	/// </summary>
	public class BattleFlareEffect : BattleEffect
	{
		private Transform _defaultParent;

		private void Awake()
		{
			_defaultParent = transform.parent;
		}

		public override void StartEffect()
		{
			base.StartEffect();
			_defaultParent = transform.parent;
			gameObject.SetActive(true);
		}

		public override void StopEffect()
		{
			base.StopEffect();
			gameObject.SetActive(false);
		}

		public void SetDefaultParent()
		{
			transform.SetParent(_defaultParent);
		}
	}
}
