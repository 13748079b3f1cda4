/*
 * Shows its object when started and hides it again after a fixed two seconds through a coroutine;
 * calling StopEffect earlier hides it at once.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


using Random = UnityEngine.Random;

namespace Evtedor.Battle.Fx
{
	class BattleTouchEffect : BattleEffect
	{
		private const float _effectDuration = 2f;

		public override void StartEffect()
		{
			base.StartEffect();
			this.gameObject.SetActive(true);
			StartCoroutine(OnEffectOver(_effectDuration));
		}

		public override void StopEffect()
		{
			base.StopEffect();
			this.gameObject.SetActive(false);
		}

		private IEnumerator OnEffectOver(float delay)
		{
			yield return new WaitForSeconds(delay);
			StopEffect();
		}
	}
}
