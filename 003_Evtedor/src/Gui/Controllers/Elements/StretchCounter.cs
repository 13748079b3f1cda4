/*
 * A Counter that also widens its background to a width taken from _stretchValues by the number of
 * characters in the value.
 */
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
	public class StretchCounter : Counter
	{
		[SerializeField]
		protected RectTransform _counterBack;

		[SerializeField]
		protected int[] _stretchValues = new int[3]
		{
			38,
			46,
			54
		};

		public override void SetValue(int value)
		{
			base.SetValue(value);
			int length = value.ToString().Length;
			if (_stretchValues.Length != 0)
			{
				// Indexed by length minus one, and lengths past the table use its last entry. With
				// the defaults, 7 gives 38, "-5" (two characters) gives 46, and 1234 gives 54.
				int width = ((_stretchValues.Length < length) ? _stretchValues[_stretchValues.Length - 1] : _stretchValues[length - 1]);
				_counterBack.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
			}
		}
	}
}
