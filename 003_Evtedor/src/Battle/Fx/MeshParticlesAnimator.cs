using System.Collections;
using Evtedor.Battle.Visualization;
using UnityEngine;

namespace Evtedor.Battle.Fx
{
	/// <summary>
	/// Animates a cloud of mesh particles (its children): they grow to full size when the
	/// animation begins and shrink away when it ends, which reports done.
	/// </summary>
	public class MeshParticlesAnimator : EffectMeshAnimator
	{
		[SerializeField] private float _growTime = 0.5f;
		[SerializeField] private float _shrinkTime = 1f;

		private IEnumerator _animation;

		public override void BeginAnimation()
		{
			Play(0f, 1f, _growTime, false);
		}

		public override void EndAnimation()
		{
			Play(1f, 0f, _shrinkTime, true);
		}

		private void Play(float from, float to, float duration, bool done)
		{
			if (_animation != null)
			{
				StopCoroutine(_animation);
				_animation = null;
			}
			if (gameObject.activeInHierarchy)
			{
				_animation = Scale(from, to, duration, done);
				StartCoroutine(_animation);
				return;
			}
			// Nothing to see on a hidden object: it jumps to its end.
			SetScale(to);
			if (done)
			{
				Done();
			}
		}

		private IEnumerator Scale(float from, float to, float duration, bool done)
		{
			float start = Time.time;
			while (Time.time < start + duration)
			{
				SetScale(Mathf.Lerp(from, to, (Time.time - start) / duration));
				yield return null;
			}
			SetScale(to);
			_animation = null;
			if (done)
			{
				Done();
			}
		}

		private void SetScale(float scale)
		{
			foreach (Transform particle in transform)
			{
				particle.localScale = Vector3.one * scale;
			}
		}
	}
}
