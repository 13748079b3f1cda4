/*
 * Picks one of the assigned meshes at random on Awake, then removes itself.
 */
using UnityEngine;

public class MeshRandomizer : MonoBehaviour {
	
	[SerializeField] 
	Mesh[] _Mesh;
	[SerializeField]
	MeshFilter _MeshFilter;

	// Use this for initialization
	void Awake () {
		int Id = (int)Random.Range (0, _Mesh.Length);
		_MeshFilter.mesh = _Mesh[Id];
		Destroy(this);
	}
}
