using System;
using UnityEngine;

namespace Evtedor.Battle.Visualization
{
// Base of the effect animators: plays once from BeginAnimation and reports OnDone at its end.
// On its own it has no frames, so each animation is over as soon as it begins.
public class EffectMeshAnimator : MonoBehaviour
{
	public event Action OnDone;

	public virtual void BeginAnimation()
	{
		Done();
	}

	public virtual void EndAnimation()
	{
		Done();
	}

	protected void Done()
	{
		if (OnDone != null)
		{
			OnDone();
		}
	}
}

}
