/*
 * Stretches the heal ray along x to the given length and scales the range by the inverse, e.g.
 * length 4 gives 0.25; a zero or negative length only logs a warning.
 */
using UnityEngine;

namespace Evtedor.Battle.Fx
{
	public class NurseHealEffect : MonoBehaviour 
	{
		[SerializeField] private Transform _healRay;
		[SerializeField] private Transform _healRange;

		public void SetLength(float length)
		{
			if (length > 0)
			{
				if (_healRay != null)
				{
					_healRay.localScale = new Vector3(length, 1, 1);
				}
				if (_healRange != null)
				{
					_healRange.localScale = Vector3.one / length;
				}
			}
			else
			{
				Debug.LogWarning("Отрицательная длина healRay, length = " + length);
			}
		}
	}
}
