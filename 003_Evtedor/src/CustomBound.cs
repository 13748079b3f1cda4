/*
 * Overrides the mesh's bounds with the inspector value once at start, then removes itself.
 */
using UnityEngine;

public class CustomBound : MonoBehaviour {
	
	public Bounds m_bounds;

	// Use this for initialization
	void Start () {
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		mesh.bounds = new Bounds(m_bounds.center, m_bounds.size);
		m_bounds = mesh.bounds;
			
		renderer.material = renderer.material;
		Destroy(this);
	}
}
