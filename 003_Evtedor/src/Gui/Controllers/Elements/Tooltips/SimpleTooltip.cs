/*
 * A tooltip with an optional title and divider and a text label, whose background height is set
 * every frame to the layout's preferred height plus _padding. The fade-in is held back until one
 * Update has run, so it starts only after the layout has settled.
 */
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public class SimpleTooltip : Tooltip
	{
		[SerializeField]
		private float _padding;

		[SerializeField]
		private GameObject _delimiter;

		[SerializeField]
		private Text _title;

		[SerializeField]
		private Text _label;

		[SerializeField]
		private RectTransform _back;

		[SerializeField]
		private VerticalLayoutGroup _layout;

		private bool _layoutInited;

		public virtual void Init(string title, string text)
		{
			_layoutInited = false;
			// Deactivating first makes Show see the object as inactive, so the mouse release that
			// opened the tooltip does not close it straight away.
			base.gameObject.SetActive(value: false);
			if (_title != null)
			{
				_title.gameObject.SetActive(!string.IsNullOrEmpty(title));
				_title.text = Locale.TryGet(title);
			}
			if (_delimiter != null)
			{
				_delimiter.SetActive(!string.IsNullOrEmpty(title));
			}
			_label.text = Locale.TryGet(text);
			Show();
			// Replaces the FadeIn set by Show; the alpha stays at the 0 that Show set until Update
			// starts the fade on a later frame.
			base._fading = AnimationState.None;
		}

		protected override void Update()
		{
			// The background is resized only when its height differs from the target, which avoids
			// setting the same size every frame.
			if (Mathf.Abs(_back.sizeDelta.y - _layout.preferredHeight - _padding) > float.Epsilon)
			{
				_back.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _layout.preferredHeight + _padding);
			}
			if (_layoutInited && base._fading == AnimationState.None)
			{
				if (QualitySettings.GetQualityLevel() != 0)
				{
					base._fading = AnimationState.FadeIn;
				}
				else
				{
					base._fading = AnimationState.None;
				}
			}
			base.Update();
			_layoutInited = true;
		}
	}
}
