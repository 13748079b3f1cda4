/*
 * Sets a title, optionally in upper case, and resizes its background to the text's preferred width
 * plus the title's horizontal insets, limited to the range _minWidth to _maxWidth.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class StretchedTitle : MonoBehaviour
	{
		[SerializeField]
		private Image _back;

		[SerializeField]
		private Text _title;

		[SerializeField]
		private int _minWidth;

		[SerializeField]
		private int _maxWidth = 776;

		public void SetText(string text, bool useUpperCase = true)
		{
			_title.text = ((!useUpperCase) ? text : text.ToUpperInvariant());
			// offsetMin.x is the left inset and offsetMax.x is negative for a right inset, so both
			// are added. For example, text 300 wide with insets 20 and -20 gives 340.
			float width = Mathf.Max(_title.preferredWidth + _title.rectTransform.offsetMin.x - _title.rectTransform.offsetMax.x, _minWidth);
			if (width > _maxWidth)
			{
				width = _maxWidth;
			}
			_back.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
		}
	}
}
