/*
 * At Awake, replaces its Text component's content with the localized string for the serialized
 * key.
 */
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    [RequireComponent(typeof(Text))]
    public class LocalizeText : MonoBehaviour
    {
		[SerializeField]
		protected string _localeKey;

		private void Awake()
		{
			var text = GetComponent<Text>();

			text.text = Locale.TryGet(_localeKey);
		}
	}
}
