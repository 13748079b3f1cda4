/*
 * Base for effects that last a set time. Init reads the action's delay and duration in
 * milliseconds and turns them into seconds. StartEffect shows the object, runs OnEffectStarted
 * after the delay, and runs StopEffect after the delay plus the duration. Subclasses name their
 * action through DefId and hook into OnEffectStarted and OnEffectStopped.
 */
using UnityEngine;
using System;
using System.Collections;
using Evtedor.Battle.View;

using CameraManager = Evtedor.Common.CameraManager;

namespace Evtedor.Battle.Fx
{
	public abstract class BattleTimeEffect : BattleEffect 
	{
		protected float _timeToDie;

		protected abstract string DefId
		{
			get;
		}

		private float _startDelay;
		private float _startTime;
		private float _duration;
		
		public override void Init(evtedor.battle.State state, haxe.root.Array args)
		{
			base.Init(state, args);
			var defs = state.defs.actions.get(DefId) as evtedor.battle.ActionDef;
			var mods = state.actions.get(DefId) as evtedor.battle.AbilStats;
			
			// With no stats for this action the duration is 0, so the removal timer fires after
			// the delay alone.
			_duration = mods == null ? 0 : mods.duration;
			_duration /= 1000;
			_startTime = Time.time;
			
			// Нам нужна задержка, иначе по пятам идет сотрясение и фоновый звук пропускается
			_startDelay = (float)defs.delay / 1000;
			_timeToDie = _duration + _startDelay;
		}
		
		
		public override void StartEffect()
		{
			// Camera shake is turned off during the base start and then restored, so
			// OnEffectStarted does the shaking after the delay instead.
			bool lastState = _cameraShake;
			
			_cameraShake = false;
			base.StartEffect();
			
			_cameraShake = lastState;
			
			gameObject.SetActive(true);
			
			if(_startDelay > 0)
			{
				StartCoroutine(WaitAndStart(_startDelay));
			}
			else
			{
				OnEffectStarted();
			}
			
			if(_timeToDie > 0)
			{
				StartCoroutine(WaitAndRemove(_timeToDie));
			}
		}
		
		public override void StopEffect()
		{
			base.StopEffect();
			
			OnEffectStopped();
			
			// The timers end here; the deriving effect hides the object when its end animation is done.
			StopAllCoroutines();
		}

		public override bool IsComplete 
		{
			get {return !gameObject.activeSelf;}
		}
		
		private IEnumerator WaitAndStart(float delay)
		{
			yield return new WaitForSeconds(delay);
			
			OnEffectStarted();
		}
		
		private IEnumerator WaitAndRemove(float delay)
		{
			yield return new WaitForSeconds(delay);
			
			StopEffect();
		}
		
		protected virtual void OnEffectStarted()
		{
			if(_cameraShake)
			{
				CameraManager.Instance.ActiveCamera.GetComponent<Evtedor.Fx.CameraShake>().BeginShake();
			}

			PlaySound(SoundType.StartAfferDelay);
		}
		
		protected virtual void OnEffectStopped()
		{
		}
			
		protected float Progress
		{
			// Measured from Init plus the delay, in units of the duration: with a delay of 0.5 s,
			// a duration of 4 s and Init at 10 s, time 12.5 gives 0.5, and before the delay ends
			// it is negative.
			get { return (Time.time - (_startDelay + _startTime))/_duration; }
		}
	}
}
