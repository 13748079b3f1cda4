using System.Collections;
using UnityEngine;

namespace Evtedor.Battle.Fx
{
	/// <summary>
	/// The mark where a squad was deployed (args[0] is its id); it stays until the squad retreats.
	/// StartRetreat shows the retreat signal on it, Retreat takes it away.
	/// </summary>
	public class BattleDeployEffect : BattleEffect
	{
		[SerializeField] private GameObject _retreatMark;
		[SerializeField] private float _hideDelay = 1f;

		public int SquadId { get; private set; }

		public override void Init(evtedor.battle.State state, haxe.root.Array args)
		{
			base.Init(state, args);
			// Without a squad id the mark answers to no squad.
			SquadId = args != null && args.length > 0 ? (int)args[0] : -1;
		}

		public override void StartEffect()
		{
			base.StartEffect();
			gameObject.SetActive(true);
			if (_retreatMark != null)
			{
				_retreatMark.SetActive(false);
			}
		}

		public void StartRetreat()
		{
			if (_retreatMark != null)
			{
				_retreatMark.SetActive(true);
			}
		}

		public void Retreat()
		{
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine(HideAfter(_hideDelay));
			}
		}

		public override void StopEffect()
		{
			base.StopEffect();
			gameObject.SetActive(false);
		}

		private IEnumerator HideAfter(float delay)
		{
			yield return new WaitForSeconds(delay);
			StopEffect();
		}
	}
}
