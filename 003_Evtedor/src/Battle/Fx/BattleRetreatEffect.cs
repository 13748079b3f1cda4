/*
 * Finds the deploy effect under its parent whose SquadId equals the integer in args[0], and on the
 * first start tells only that one to retreat; later starts do nothing.
 */
using UnityEngine;
using System.Linq;

namespace Evtedor.Battle.Fx
{
	public class BattleRetreatEffect : BattleEffect 
	{
		protected BattleDeployEffect _effect;
		
		public override void Init(evtedor.battle.State state, haxe.root.Array args)
		{
			var effects = transform.parent.GetComponentsInChildren<BattleDeployEffect>();
			int squadId = (int)args[0];
			_effect = effects.FirstOrDefault(e => e.SquadId == squadId);
		}
		
		public override void StartEffect()
		{
			base.StartEffect();
			if(_effect != null)
			{
				_effect.Retreat();
				_effect = null;
			}
		}
	}
}
