/*
 * Sets the ray's z scale to the given length and keeps x and y; a zero or negative length only
 * logs a warning.
 */
using UnityEngine;

namespace Evtedor.Battle.Fx
{
	public class RayEffect : MonoBehaviour 
	{
		[SerializeField] private Transform _ray;

		public void SetLength(float length)
		{
			if (length > 0)
			{
				if (_ray != null)
				{
					_ray.localScale = new Vector3(_ray.localScale.x, _ray.localScale.y, length);
				}
			}
			else
			{
				Debug.LogWarning("Отрицательная длина ray, length = " + length);
			}
		}
	}
}
