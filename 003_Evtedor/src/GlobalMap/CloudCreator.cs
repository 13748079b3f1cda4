/*
 * Creates cloud objects from a prefab that Init must set first. Each copy is activated, given a
 * random mesh through its Cloud component if one is found, and renamed.
 */
using UnityEngine;

namespace Evtedor.GlobalMap
{
	public static class CloudCreator {
		
		private static GameObject _prefab;
		
		public static void Init(GameObject prefab)
		{
			_prefab = prefab;
		}
		
		public static GameObject Create(Transform parent)
		{
			var go = _prefab.InstantiateInParent(parent);
			go.SetActive(true);
			var rnd = go.GetComponentInChildren<Cloud>(true);
			if (rnd != null)
				rnd.Randomize();
			go.name = "CloudInstance";
			return go;
		}
	}
}
