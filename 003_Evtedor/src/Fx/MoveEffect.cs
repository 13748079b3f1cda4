/*
 * Draws a movement gizmo: four arrows around a square grid, a grid tinted green or red for a valid
 * or invalid position while moving, and a fade-in of the arrows. Start reads the animate flag
 * once, so ShowAnimated must be called before Start to matter. On quality level 0 the fade never
 * plays.
 */
using Evtedor.Views.Common;
using UnityEngine;
using System.Collections;

namespace Evtedor.Fx {

	public class MoveEffect : MonoBehaviour {
		private const int _zDepthAlwaysTopLOD = 100;
		private const int _zDepthNormalLOD = 200;

		[SerializeField]
		private Transform _leftArrow;
		[SerializeField]
		private Transform _rightArrow;
		[SerializeField]
		private Transform _forwardArrow;
		[SerializeField]
		private Transform _backArrow;
		[SerializeField]
		private Transform _grid;

		[SerializeField]
		private Shader _zTestShader;

		[SerializeField]
		private Renderer[] _arrowRenders;

		private bool _showAnimated = true;

		/// <summary>
		/// Each arrow sits half the size out from the center. A size of 4 puts the arrows 2 units
		/// away on each axis while the grid scales to 4.
		/// </summary>
		public void SetSize(float size) {
			_leftArrow.localPosition = Vector3.left * size / 2;
			_rightArrow.localPosition = Vector3.right * size / 2;
			_forwardArrow.localPosition = Vector3.forward * size / 2;
			_backArrow.localPosition = Vector3.back * size / 2;
			_grid.localScale = Vector3.one * size;
		}

		public void ShowAnimated(bool animate) {
			if (QualitySettings.GetQualityLevel() == 0) {
				_showAnimated = false;
			} else {
				_showAnimated = animate;
			}
		}

		public void SetLocationMode(LocationMode mode, bool isValidPos) {
			if (mode == LocationMode.Moving) {
				_grid.renderer.enabled = true;
				_grid.renderer.material.SetColor("_Color", isValidPos ? Color.green : Color.red);
				// The LOD limit is set on the shader itself, so it affects every material using
				// that shader, not just this effect.
				_zTestShader.maximumLOD = _zDepthAlwaysTopLOD;
			} else {
				_grid.renderer.enabled = false;
				_zTestShader.maximumLOD = _zDepthNormalLOD;
			}
		}

		private void Start() {
			if (_showAnimated == true) {
				StartCoroutine(AnimationEffect());
			}
		}

		private IEnumerator AnimationEffect() {
			var timePass = 0.0f;
			var progress = 0.0f;
			// The target color is read from the first renderer's shared material, while each
			// renderer's own material instance receives the blended color.
			var toColor = _arrowRenders[0].sharedMaterial.color;
			var fromColor = new Color(toColor.r, toColor.g, toColor.b, 0);
			while (progress <= 1.0f)
			{
				// Alpha rises over 0.25 seconds. The loop ends on the first frame where progress
				// is past 1, after that value has been applied.
				progress = timePass / 0.25f;
				for (int i = 0; i < _arrowRenders.Length; i++) {
					_arrowRenders[i].material.color = Color.Lerp(fromColor, toColor, progress);
				}
				yield return null;
				timePass += Time.deltaTime;
			}
		}


	}
}
