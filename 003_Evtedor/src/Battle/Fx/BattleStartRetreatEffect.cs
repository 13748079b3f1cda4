/*
 * Collects every deploy effect under its parent in Init and tells each one to start retreating on
 * the first start; the array is then cleared, so later starts do nothing.
 */
using System;
using evtedor.battle;

namespace Evtedor.Battle.Fx
{
	public class BattleStartRetreatEffect : BattleEffect 
	{
		private BattleDeployEffect[] _effects;
		
		public override void Init(evtedor.battle.State state, haxe.root.Array args)
		{
			_effects = transform.parent.GetComponentsInChildren<BattleDeployEffect>();
		}
		
		public override void StartEffect()
		{
			base.StartEffect();
			
			if(_effects != null)
			{
				foreach(var effect in _effects)
				{
					effect.StartRetreat();
				}
				
				_effects = null;
			}
		}
	}
}
