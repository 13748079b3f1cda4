/*
 * A timed smoke effect whose bounds cube is sized from the smoke action's range, with a particle
 * animation and a progress bar. Once the animation reports done, the object is hidden, and that
 * marks the effect complete.
 */
using UnityEngine;

namespace Evtedor.Battle.Fx
{
	public class BattleSmokeEffect : BattleTimeEffect 
	{
		[SerializeField]
		private CustomBound _bounds;
		[SerializeField]
		private MeshParticlesAnimator _animator;
		[SerializeField]
		private BattleProgressEffect _progressEffect;
		
		protected override string DefId
		{
			get { return "smoke"; }
		}
	
		public override void Init (evtedor.battle.State state, haxe.root.Array args)
		{
			base.Init (state, args);
			
			var ability = state.defs.actions.get(DefId) as evtedor.battle.ActionDef;
			
			// The range is divided by 100, so a range of 300 gives a bounds size of 3 on each
			// axis.
			float scale = ability.getRealRange() / 100f;
			
			_bounds.m_bounds.size = Vector3.one * scale;
			
			_animator.OnDone += OnAnimDone;
		}
		
		protected override void OnEffectStarted ()
		{
			base.OnEffectStarted ();
			_animator.BeginAnimation();
			
			_progressEffect.gameObject.SetActive(true);
		}
		
		public override void StopEffect ()
		{
			base.StopEffect ();
			_animator.EndAnimation();
		}
		
		private void OnAnimDone()
		{
			gameObject.SetActive(false);
		}
		
		private void Update()
		{	
			float progress = Progress;
			
			if(progress > 0 && _progressEffect.gameObject.activeSelf)
			{
				if(progress < 1)
				{
					// The bar shows the share of time left, e.g. progress 0.25 shows 0.75.
					_progressEffect.SetProgress(1 - progress);
				}
				else
				{
					_progressEffect.gameObject.SetActive(false);
				}
			}
		}
	}
}
