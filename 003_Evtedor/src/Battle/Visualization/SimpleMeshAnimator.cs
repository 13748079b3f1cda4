/*
 * Plays a list of meshes on a MeshFilter as a flipbook, choosing the frame from the time since
 * BeginAnimation multiplied by the frame rate. With looping the index wraps around; without it,
 * the last mesh is held and Done is called on each frame past the end.
 */
using UnityEngine;
using System.Collections.Generic;
using Elravan.Audio;
using Elravan.Utils;

namespace Evtedor.Battle.Visualization
{
// Mesh animator that plays a sequence of meshes at a fixed frame rate.
public class SimpleMeshAnimator : EffectMeshAnimator
{
	[SerializeField] private float _frameRate;
	[SerializeField] private List<Mesh> _meshes;
	[SerializeField] private MeshFilter _renderer;
	[SerializeField] private bool _loop;
	private int _curMesh;
	private float _startAnimation;

	public override void BeginAnimation()
	{
		_curMesh = 0;
		_startAnimation = Time.time;
		_renderer.mesh = _meshes[_curMesh];
	}

	public override void EndAnimation()
	{
		
	}

	void Update()
	{
		// Frame index from elapsed time: at 12 fps, 0.5 s after start gives 6, so looping over 4
		// meshes shows mesh 6 % 4 = 2.
		int mesh = (int)((Time.time - _startAnimation) * _frameRate);
		if (mesh >= _meshes.Count && !_loop)
		{
			CurMesh = _meshes.Count - 1;
			Done();
		}
		else
		{
			CurMesh = (mesh) % _meshes.Count;
		}

	}

	int CurMesh
	{
		set
		{
			// The mesh is reassigned only when the index changes, so the filter is not written on
			// every frame.
			if (_curMesh != value)
			{
				_curMesh = value;
				_renderer.mesh = _meshes[value];
			}
		}
	}
}

}
