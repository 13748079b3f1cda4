/*
 * Animates a barrier that opens and then closes again after a delay, or closes at once on request.
 */
using System.Collections;
using UnityEngine;
using Evtedor.Battle.Visualization;


namespace Evtedor.Views.Common
{
	public class Barrier : MonoBehaviour
	{
		[SerializeField]
		private SkinMeshAnimator _animator;

		public void Close()
		{
			// Cancels any pending delayed close, so an earlier Open cannot replay the close
			// animation later.
			StopAllCoroutines();
			_animator.PlayAnimation(AnimationType.Close, null, false);
		}

		public void Open(float closeDelay)
		{
			_animator.PlayAnimation(AnimationType.Open, null, false);
			// Each Open schedules its own close; calling it again without Close can leave several
			// pending.
			StartCoroutine(OnDelayOver(closeDelay));
		}

		private IEnumerator OnDelayOver(float delay)
		{
			yield return new WaitForSeconds(delay);

			_animator.PlayAnimation(AnimationType.Close, null, false);
		}
	}
}
