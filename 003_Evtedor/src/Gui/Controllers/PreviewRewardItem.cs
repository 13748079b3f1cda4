/*
 * Shows one reward line: the resource icon, the amount formatted by Formatter.SplitNumber, and a
 * bonus label that is shown only for a positive bonus, e.g. 50 shows "+50".
 */
namespace Evtedor.Gui.Controllers
{
	using Evtedor.Utils;
	using UnityEngine;
	using UnityEngine.UI;

	public class PreviewRewardItem : MonoBehaviour
	{
		[SerializeField]
		private Image _resourceImage;
		[SerializeField]
		private Text _value;
		[SerializeField]
		private Text _bonus;

		public void Init(Sprite sprite, int value, int bonus)
		{
			this._resourceImage.sprite = sprite;
			this._value.text = Formatter.SplitNumber((long)value);
			if (bonus > 0)
			{
				this._bonus.gameObject.SetActive(true);
				this._bonus.text = "+" + bonus;
			}
		}
	}
}
