/*
 * Plays a one-shot mesh effect and then removes itself. Start finds an EffectMeshAnimator among
 * the children, subscribes to its completion and starts it. Completion destroys the game object.
 * OnDestroy then unhooks the animator and raises OnFinish once before clearing its listeners.
 */
using UnityEngine;
using Evtedor.SharedLogic;
using Evtedor.Common;
using Elravan.Gui;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Battle.Visualization;

namespace Evtedor.Battle {
	public class GlobalMapEffectMesh : MonoBehaviour {
		public event System.Action OnFinish;

		protected EffectMeshAnimator _meshAnimator;

		// Use this for initialization	
		void Start() {

			_meshAnimator = GetComponentInChildren<EffectMeshAnimator>();

			if (_meshAnimator == null) {
				Debug.LogError("GlobalMapEffectMesh has no EffectMeshAnimator Component");
				// Without an animator nothing here destroys the object, so OnFinish fires only
				// when something else destroys it.
				return;
			}

			_meshAnimator.OnDone += OnAnimDone;
			_meshAnimator.BeginAnimation();
		}

		void OnDestroy() {
			if (_meshAnimator != null) {
				_meshAnimator.OnDone -= OnAnimDone;
			}

			if (OnFinish != null) {
				OnFinish();
			}
			OnFinish = null;
		}

		protected void OnAnimDone() {
			Destroy(gameObject);
		}

	}
}
