/*
 * Gives a cloud a random mesh from its list, then removes this component and leaves the chosen
 * mesh on the object.
 */
using UnityEngine;

namespace Evtedor.GlobalMap
{
	public class Cloud : MonoBehaviour {
		
		[SerializeField]
		private Mesh[] _Mesh;
		[SerializeField]
		private MeshFilter _MeshFilter;
		
		public void Randomize()
		{
			int meshIndex = Random.Range(0, _Mesh.Length);
			_MeshFilter.mesh = _Mesh[meshIndex];
			Destroy(this);
		}
	}
}
