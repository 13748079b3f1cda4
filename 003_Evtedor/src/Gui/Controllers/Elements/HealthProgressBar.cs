/*
 * Scales a bar image's width to show how far a model's damage state has progressed. Awake records
 * the image's full size. Init sets the starting width from the state's start percentage. While the
 * model's state info is ticking, Update grows the width linearly from that start toward the full
 * width recorded in Awake.
 */
using Elravan.Common;
using Evtedor.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class HealthProgressBar : MonoBehaviour
	{
		[SerializeField]
		private Image _image;
		private Rect _startRect;
		private float _damagePct;
		private IMapItemModel _model;

		private void Awake()
		{
			_startRect = _image.rectTransform.rect;
		}

		public void Init(IMapItemModel model)
		{
			_model = model;
			if (_model.DamageState != null)
			{
				// The start value is divided by 10000 to get a fraction, so 5000 becomes 0.5 and
				// the bar starts at half its full width.
				_damagePct = (float)_model.DamageState.startPercent / 10000f;
				_image.rectTransform.sizeDelta = new Vector2(_startRect.width * _damagePct, _startRect.height);
			}
		}

		private void Update()
		{
			if (_model.DamageState == null || _model.DamageStateInfo == null || !_model.DamageStateInfo.Ticking)
			{
				return;
			}

			var transitDuration = _model.DamageStateInfo.GetElapsedTime();
			var transitFullDuration = _model.DamageStateInfo.GetDuration();
			// Interpolates from the start fraction up to 1. With a start of 0.5 and 3 of 6
			// elapsed, pct = 0.5 + 0.5 * 0.5 = 0.75.
			var pct = _damagePct + (1f - _damagePct) * (transitDuration / transitFullDuration);
			_image.rectTransform.sizeDelta = new Vector2(_startRect.width * pct, _startRect.height);
		}

		private void OnDestroy()
		{
			_model = null;
		}
	}
}
