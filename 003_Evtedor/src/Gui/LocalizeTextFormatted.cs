/*
 * Works like LocalizeText but inserts the localized string into a format string, so "{0}:" yields
 * the localized text followed by a colon.
 */
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
	[RequireComponent(typeof(Text))]
	public class LocalizeTextFormatted : LocalizeText
	{
		[SerializeField]
		protected string _format = "{0}";

		private void Awake()
		{
			var text = GetComponent<Text>();

			text.text = string.Format(_format, Locale.TryGet(_localeKey));
		}
	}
}
