/*
 * Shows a reward icon with a number formatted by Formatter.SplitNumber. The three-argument Init
 * also sets the icon to its native size and applies the given scale, while the two-argument Init
 * leaves size and scale as they are.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class RewardElement : MonoBehaviour
	{
		[SerializeField]
		Image _icon;
		[SerializeField]
		Text _value;

		public void Init(Sprite sprite, int value, float scale)
		{
			_icon.sprite = sprite;
			_icon.SetNativeSize();
			_icon.transform.localScale = Vector3.one * scale;
			_value.text = Formatter.SplitNumber((long)value);
		}

		public void SetColor(Color color)
		{
			_value.color = color;
		}

		public void Init(Sprite sprite, int value)
		{
			_icon.sprite = sprite;
			_value.text = Formatter.SplitNumber((long)value);
		}
	}
}
