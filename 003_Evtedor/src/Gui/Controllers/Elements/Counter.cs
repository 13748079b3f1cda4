using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	/// <summary>
	/// A badge with a number; it shows only for a value above zero, and never while
	/// HideAllCounters is set.
	/// </summary>
	public class Counter : MonoBehaviour
	{
		public static bool HideAllCounters;

		[SerializeField]
		protected Text _text;

		public virtual void SetValue(int value)
		{
			_text.text = value.ToString();
			gameObject.SetActive(value > 0 && !HideAllCounters);
		}
	}
}
