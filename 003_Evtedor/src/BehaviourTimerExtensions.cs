using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Timers run as coroutines on a behaviour: the callback fires after the duration in seconds, once
/// or every duration when repeating, until stopped or the behaviour stops its coroutines.
/// </summary>
public static class BehaviourTimerExtensions
{
	public static IEnumerator StartBehaviourTimer(this MonoBehaviour behaviour, float duration, Action callback)
	{
		return StartBehaviourTimer(behaviour, duration, false, false, callback);
	}

	public static IEnumerator StartBehaviourTimer(this MonoBehaviour behaviour, float duration, bool repeat, Action callback)
	{
		return StartBehaviourTimer(behaviour, duration, repeat, false, callback);
	}

	/// <summary>
	/// Starts the timer on the behaviour; realtime counts unscaled time, so it runs on while
	/// Time.timeScale is 0. Returns the routine to hand to StopBehaviourTimer.
	/// </summary>
	public static IEnumerator StartBehaviourTimer(this MonoBehaviour behaviour, float duration, bool repeat, bool realtime, Action callback)
	{
		IEnumerator timer = RunTimer(duration, repeat, realtime, callback);
		behaviour.StartCoroutine(timer);
		return timer;
	}

	/// <summary>
	/// Stops the timer and clears the caller's reference; a null reference is left as it is.
	/// </summary>
	public static void StopBehaviourTimer(this MonoBehaviour behaviour, ref IEnumerator timer)
	{
		if (timer != null)
		{
			behaviour.StopCoroutine(timer);
			timer = null;
		}
	}

	private static IEnumerator RunTimer(float duration, bool repeat, bool realtime, Action callback)
	{
		do
		{
			float fireTime = Now(realtime) + duration;
			while (Now(realtime) < fireTime)
			{
				yield return null;
			}
			callback();
		}
		while (repeat);
	}

	private static float Now(bool realtime)
	{
		return realtime ? Time.realtimeSinceStartup : Time.time;
	}
}
