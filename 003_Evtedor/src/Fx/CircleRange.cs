/*
 * Shows minimum and maximum range as two scaled circles and removes itself with a closing
 * animation. SetRange divides both ranges by 100 to get scales. On quality level 0 the animator is
 * turned off and the object is destroyed at once.
 */
using System.Collections;
using UnityEngine;

namespace Evtedor.Fx {
	
	public class CircleRange : MonoBehaviour {
		
		[SerializeField]
		private GameObject internalCircle;
		[SerializeField]
		private GameObject externalCircle;
		[SerializeField]
		private GameObject rangeMesh;

		[SerializeField]
		private Animator _animator;

		/// <summary>
		/// This is the smallest inner scale; a minimum range of 0 becomes 0.001.
		/// </summary>
		private const float zero = 0.001f;

		void Awake() {
			if (QualitySettings.GetQualityLevel() == 0) {
				GetComponent<Animator>().enabled = false;
			}
		}

		
		public void SetRange(int minRange, int maxRange) {
			float minRangeInMeters = minRange / 100f;
			float maxRangeInMeters = maxRange / 100f;

			// For example, minRange 50 gives scale 0.5 and transparency factor 0, while minRange 0
			// is clamped to 0.001 and sets the factor to 1.
			if (minRangeInMeters <= zero) {
				minRangeInMeters = zero;
				SetTransparent(1f);
			} else {
				SetTransparent(0f);
			}
			
			if (internalCircle != null)
				internalCircle.transform.localScale = Vector3.one * minRangeInMeters;

			if (externalCircle != null)
				externalCircle.transform.localScale = Vector3.one * maxRangeInMeters;
		}

		private void SetTransparent(float transparency) {
			if (rangeMesh != null) {
				SkinnedMeshRenderer skinnedMeshRenderer = rangeMesh.renderer as SkinnedMeshRenderer;
				if (skinnedMeshRenderer != null) {
					skinnedMeshRenderer.material.SetFloat("_TransparentFactor", transparency);
				}
			}
		}

		public void PlayHideAnimationAndDestroy() {
			if (QualitySettings.GetQualityLevel() == 0) {
				Destroy(gameObject);
			} else {
				_animator.Play("End");
				StartCoroutine(DestroyAfterPlay());
			}
		}

		private IEnumerator DestroyAfterPlay() {
			// The loop waits at least one frame so the End state has begun. It then polls each
			// frame until layer 0 has played past one full cycle and is not in a transition.
			do {
				yield return null;
				var curState = _animator.GetCurrentAnimatorStateInfo(0);
				if (curState.normalizedTime > 1 && !_animator.IsInTransition(0)) {
					break;
				}
			}
			while (true);
			Destroy(gameObject);
		}
		
	}
}
