using Evtedor.Battle.Fx;
using Evtedor.Battle.Visualization;
using UnityEngine;

namespace Evtedor.Battle {
	/// <summary>
	/// An effect drawn by a mesh animation (a burning or an acid cloud on a unit or building): it
	/// shows while started, and hides when its end animation is done.
	/// </summary>
	public class BattleEffectMesh : BattleEffect {

		private EffectMeshAnimator _meshAnimator;

		public override void Init(evtedor.battle.State state, haxe.root.Array args) {
			base.Init(state, args);
			if (_meshAnimator == null) {
				_meshAnimator = GetComponentInChildren<EffectMeshAnimator>();
				if (_meshAnimator != null) {
					_meshAnimator.OnDone += OnAnimDone;
				}
			}
		}

		public override void StartEffect() {
			base.StartEffect();
			gameObject.SetActive(true);
			if (_meshAnimator != null) {
				_meshAnimator.BeginAnimation();
			}
		}

		/// <summary>
		/// Without an animator the effect hides at once.
		/// </summary>
		public override void StopEffect() {
			base.StopEffect();
			if (_meshAnimator != null) {
				_meshAnimator.EndAnimation();
			} else {
				gameObject.SetActive(false);
			}
		}

		private void OnAnimDone() {
			if (IsComplete) {
				gameObject.SetActive(false);
			}
		}

		void OnDestroy() {
			if (_meshAnimator != null) {
				_meshAnimator.OnDone -= OnAnimDone;
			}
		}
	}
}
