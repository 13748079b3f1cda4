using UnityEngine;

namespace Evtedor.Battle.Fx
{
	/// <summary>
	/// A ring that shows how much of an effect's time is left: its bar is scaled along x from 0
	/// (none) to 1 (all).
	/// </summary>
	public class BattleProgressEffect : MonoBehaviour
	{
		[SerializeField] private Transform _bar;

		public float Value { get; private set; }

		public void SetProgress(float progress)
		{
			Value = Mathf.Clamp01(progress);
			if (_bar != null)
			{
				_bar.localScale = new Vector3(Value, _bar.localScale.y, _bar.localScale.z);
			}
		}
	}
}
