/*
 * Renders this camera into a render texture and publishes it, with a shadow color and a matrix, as
 * global shader values. Start sizes the texture by quality level: at level 1 it is 512 with no
 * depth, limited to the Active and Interactive layers, and at higher levels it is 1024 with a
 * 16-bit depth buffer. Level 0 deactivates the object. LateUpdate refreshes the matrix and size
 * every frame.
 */
using UnityEngine;

namespace Evtedor.Fx {
	public class CustomShadowProjector : MonoBehaviour {

		[SerializeField]
		private Color _ShadowColor = Color.black;

		private float _size;
		private Matrix4x4 _mtx;

		private RenderTexture _shadowTexture;

		public void Start() {
			int quality = QualitySettings.GetQualityLevel();
			if (quality > 0) {
				int size = quality == 1 ? 512 : 1024;
				if (quality == 1) {
					_shadowTexture = new RenderTexture(size, size, 0);
					camera.cullingMask = LayerMask.GetMask("Active", "Interactive");
				}
				else {
					_shadowTexture = new RenderTexture(size, size, 16);
				}
				_shadowTexture.Create();
				camera.targetTexture = _shadowTexture;
				SetShadowColors();
			}
			else {
				gameObject.SetActive(false);
			}
		}

		public void OnDestory() {
			// This releases the GPU texture and detaches it from the camera. The null check makes
			// a repeated call do nothing.
			if (_shadowTexture != null) {
				_shadowTexture.Release();
				Destroy(_shadowTexture);
				_shadowTexture = null;
				camera.targetTexture = null;
			}
		}

		private void OnDestroy() {
			OnDestory();
		}

		public void LateUpdate() {
			SetShadowVectors();
		}

		private void SetShadowColors() {
			Shader.SetGlobalTexture("_ProjectorShadow", _shadowTexture);
			Shader.SetGlobalColor("_ProjectorShadowColor", _ShadowColor);
		}

		private void SetShadowVectors() {
			_mtx = (camera.cameraToWorldMatrix * camera.projectionMatrix).inverse;
			_size = camera.orthographicSize;
			Shader.SetGlobalMatrix("_ProjectorMtx", _mtx);
			Shader.SetGlobalFloat("_ShadowProjSize", _size);
		}
	}
}
