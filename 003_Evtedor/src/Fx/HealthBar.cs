/*
 * Drives a shader-based health bar. SetCurrentValue caps the value at 1 and writes it to the
 * material's _Health, and the color switches between three set colors by thirds. SetColor should
 * come before Init, because Init starts at full health with the first color.
 */
using UnityEngine;

namespace Evtedor.Fx
{
	public class HealthBar : MonoBehaviour
	{
		[SerializeField]
		private MeshRenderer _bar;

		private float _cur;

		private Color[] _colors = new Color[3];

		public void SetColor(Color color) {
			SetColor(color, color, color);
		}

		public void SetColor(Color color1, Color color2, Color color3) {
			_colors[0] = color1;
			_colors[1] = color2;
			_colors[2] = color3;
		}

		public void Init() {
			_cur = 1f;
			_bar.material.SetFloat ("_Health", 1f);
			_bar.material.SetColor ("_Color", _colors[0]);
		}
		
		public void SetCurrentValue(float value) {
			_cur = value;
			UpdateProgressBar();
		}
		
		private void UpdateProgressBar()
		{
			// Values above 1 are treated as full.
			if (_cur > 1f) {
				_cur = 1f;
			}
			if (_cur <= 0f) {
				_bar.material.SetFloat ("_Health", 0f); // hide bar
			}
			_bar.material.SetFloat ("_Health", _cur);
			// For example, 0.7 uses the first color, 0.5 the second, and 0.33 or less the third.
			if (_cur > 0.66f) {
				_bar.material.SetColor ("_Color", _colors[0]);
			}
			else if (_cur > 0.33f) {
				_bar.material.SetColor ("_Color", _colors[1]);
			}
			else {
				_bar.material.SetColor ("_Color", _colors[2]);
			}
		}
	}
}
