using System;
using UnityEngine;

namespace Evtedor.Battle.Visualization
{
// Base of the effect animators: plays once from BeginAnimation and reports OnDone at its end.
public abstract class EffectMeshAnimator : MonoBehaviour
{
	public event Action OnDone;

	public abstract void BeginAnimation();

	public abstract void EndAnimation();

	protected void Done()
	{
		if (OnDone != null)
		{
			OnDone();
		}
	}
}

}
