using System;
using UnityEngine;

namespace Evtedor.Battle.Visualization
{
// Base of the unit and building animators: plays named animation types. On its own it has no
// animations: playing one is over at once.
public class AnimatorBase : MonoBehaviour
{
	public virtual GameObject RendererGameObject
	{
		get { return gameObject; }
	}

	public virtual bool IsPlaying
	{
		get { return false; }
	}

	/// <summary>
	/// Follows the camera's level of detail; true switches to the low detail look.
	/// </summary>
	public virtual void SwitchToLow(bool low)
	{
	}

	public virtual void SetPreviewMode()
	{
	}

	public virtual bool HasAnimation(AnimationType animationType)
	{
		return false;
	}

	public virtual void SetAnimationSpeed(float speed)
	{
	}

	/// <summary>
	/// Returns the name of the clip played, or null when the type has none; onPlayed is called
	/// when it has played (at once when there is nothing to play).
	/// </summary>
	public virtual string PlayAnimation(AnimationType animationType, Action<AnimationType> onPlayed = null, bool muteSound = false)
	{
		if (onPlayed != null)
		{
			onPlayed(animationType);
		}
		return null;
	}

	public virtual void StopAnimation()
	{
	}
}

}
