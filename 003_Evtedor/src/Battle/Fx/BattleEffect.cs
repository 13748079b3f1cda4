using System.Collections.Generic;
using Elravan.Audio;
using Evtedor.Battle.View;
using UnityEngine;

namespace Evtedor.Battle.Fx
{
	/// <summary>
	/// A battle effect made by the effect manager: Init gives it the battle and the event's
	/// arguments, StartEffect shows it, StopEffect ends it. Id is the one StopFX names.
	/// </summary>
	public class BattleEffect : MonoBehaviour
	{
		[SerializeField] protected bool _cameraShake;
		[SerializeField] private string _startSound;
		[SerializeField] private string _startAfterDelaySound;

		private bool _stopped;

		public int Id { get; set; }

		/// <summary>
		/// Complete once stopped.
		/// </summary>
		public virtual bool IsComplete
		{
			get { return _stopped; }
		}

		public virtual void SetMapItems(Dictionary<int, MapItem> mapItems)
		{
		}

		public virtual void SetUnits(Dictionary<int, UnitView> units)
		{
		}

		public virtual void Init(evtedor.battle.State state, haxe.root.Array args)
		{
		}

		public virtual void StartEffect()
		{
			_stopped = false;
			if (_cameraShake)
			{
				var shake = FindObjectOfType<Evtedor.Fx.CameraShake>();
				if (shake != null)
				{
					shake.BeginShake();
				}
			}
			PlaySound(SoundType.Start);
		}

		public virtual void StopEffect()
		{
			_stopped = true;
		}

		protected void PlaySound(SoundType type)
		{
			string sound = type == SoundType.Start ? _startSound : _startAfterDelaySound;
			if (!string.IsNullOrEmpty(sound) && AudioSystem.Instance != null)
			{
				AudioSystem.Instance.PlaySound(sound);
			}
		}
	}
}
