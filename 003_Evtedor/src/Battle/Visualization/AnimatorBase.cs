using System;
using UnityEngine;

namespace Evtedor.Battle.Visualization
{
// Base of the unit and building animators: plays named animation types.
public abstract class AnimatorBase : MonoBehaviour
{
	public abstract GameObject RendererGameObject { get; }

	public abstract bool IsPlaying { get; }

	/// <summary>
	/// Follows the camera's level of detail; true switches to the low detail look.
	/// </summary>
	public abstract void SwitchToLow(bool low);

	public abstract void SetPreviewMode();

	public abstract bool HasAnimation(AnimationType animationType);

	public abstract void SetAnimationSpeed(float speed);

	/// <summary>
	/// Returns the name of the clip played, or null when the type has none; onPlayed is called
	/// when it has played.
	/// </summary>
	public abstract string PlayAnimation(AnimationType animationType, Action<AnimationType> onPlayed = null, bool muteSound = false);

	public abstract void StopAnimation();
}

}
