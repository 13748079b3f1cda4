/*
 * Base class for tooltips. Show activates the tooltip and starts a fade-in, except at quality
 * level 0, where fading is skipped. Update closes the tooltip when the mouse button is released
 * outside its rect, either by fading it out or by hiding it at once, and changes the alpha by
 * _fadeSpeed per second.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public abstract class Tooltip : MonoBehaviour
	{
		[SerializeField]
		private CanvasGroup _canvasGroup;

		[SerializeField]
		private float _fadeSpeed = 10f;

		protected RectTransform _rectTransform;

		private bool _canDisable;

		protected AnimationState _fading;

		protected void Show()
		{
			_rectTransform = base.transform as RectTransform;
			// A tooltip shown from an inactive state ignores the first mouse release; the line
			// that sets _canDisable to true below arms the close for later releases.
			_canDisable = !base.gameObject.activeSelf;
			base.gameObject.SetActive(value: true);
			if (QualitySettings.GetQualityLevel() != 0)
			{
				_canvasGroup.alpha = 0f;
				_fading = AnimationState.FadeIn;
			}
			else
			{
				_fading = AnimationState.None;
			}
		}

		protected virtual void Update()
		{
			if (Input.GetMouseButtonUp(0))
			{
				// The bounds come from sizeDelta and pivot: a tooltip 200 wide with pivot 0.5
				// counts as clicked outside when offset.x is below -100 or above 100.
				Vector2 offset = Input.mousePosition - base.transform.localPosition;
				if (_canDisable && (offset.x < -_rectTransform.sizeDelta.x * _rectTransform.pivot.x || offset.y < -_rectTransform.sizeDelta.y * _rectTransform.pivot.y || offset.x > _rectTransform.sizeDelta.x * (1f - _rectTransform.pivot.x) || offset.y > _rectTransform.sizeDelta.y * (1f - _rectTransform.pivot.y)))
				{
					if (QualitySettings.GetQualityLevel() != 0)
					{
						_fading = AnimationState.FadeOut;
					}
					else
					{
						_fading = AnimationState.None;
						base.gameObject.SetActive(value: false);
					}
				}
				_canDisable = true;
			}
			if (_fading == AnimationState.FadeIn)
			{
				if (_canvasGroup != null && _canvasGroup.alpha < 1f)
				{
					_canvasGroup.alpha += _fadeSpeed * Time.deltaTime;
				}
			}
			else if (_fading == AnimationState.FadeOut)
			{
				// Fades out until the alpha reaches 0, then deactivates; with no CanvasGroup, it
				// deactivates at once.
				if (_canvasGroup != null && _canvasGroup.alpha > 0f)
				{
					_canvasGroup.alpha -= _fadeSpeed * Time.deltaTime;
				}
				else
				{
					base.gameObject.SetActive(value: false);
				}
			}
		}
	}
}
