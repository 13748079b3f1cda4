using System.Linq;
using Evtedor.Battle.Visualization;
using Evtedor.Common;
using UnityEngine;

namespace Evtedor.Views.Behaviours
{
	/// <summary>
	/// Each child transform is one slot; slots are filled in name order.
	/// </summary>
	public class UnitPlacementMap : MonoBehaviour
	{
		
		public void PlaceUnits(GameObject unitPrefab, int unitCount, GameCamera camera)
		{
			gameObject.SetActive(true);

			int n = 0;
			var l = transform.Cast<Transform>().OrderBy(t => t.name);
			foreach (Transform container in l) {
				// The first unitCount slots are kept filled, and any slot after them is emptied.
				if (n < unitCount)
				{
					n++;

					// An occupied slot keeps its unit, so only the new slots are filled.
					if (container.transform.childCount > 0)
					{
						continue;
					}

					var unit = (GameObject)Instantiate(unitPrefab);
					UnitPlacement.PrepareAndPlaceUnit(unit, camera, container);
				}
				else
				{
					foreach (Transform child in container)
					{
						// Its animators stop following the camera first. Detached before Destroy
						// because destruction is deferred to the end of the frame.
						StopFollowingCamera(child, camera);
						child.parent = null;
						Destroy(child.gameObject);
					}
				}
			}
		}
		
		public void ClearUnits(GameCamera camera)
		{
			foreach (Transform container in transform)
			{
				foreach (Transform child in container)
				{
					StopFollowingCamera(child, camera);
					child.parent = null;
					Destroy(child.gameObject);
				}
			}
			
			gameObject.SetActive(false);
		}

		/// <summary>
		/// Unsubscribes the unit's animators that PrepareAndPlaceUnit subscribed to the camera.
		/// </summary>
		private static void StopFollowingCamera(Transform unit, GameCamera camera)
		{
			foreach (AnimatorBase animatorBase in unit.GetComponents<AnimatorBase>())
			{
				camera.SwithToLow -= animatorBase.SwitchToLow;
			}
		}
	}
}
