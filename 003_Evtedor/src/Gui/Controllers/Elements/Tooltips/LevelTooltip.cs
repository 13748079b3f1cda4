/*
 * Fills a level tooltip with the localised title, label and description, and with experience shown
 * as current and "/ next" using split digits, then shows it through Tooltip.Show.
 */
using Elravan.Locale;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public class LevelTooltip : Tooltip
	{
		[SerializeField]
		private Text _title;

		[SerializeField]
		private Text _label;

		[SerializeField]
		private Text _currentExp;

		[SerializeField]
		private Text _nextLevelExp;

		[SerializeField]
		private Text _description;

		public void Init(int level, int exp, int nextLevelExp)
		{
			// The localised "formated_level" pattern gets the level as {0}.
			_title.text = string.Format(Locale.TryGet("formated_level"), level);
			_label.text = Locale.TryGet("level_tooltip_label");
			_currentExp.text = Formatter.SplitNumber(exp);
			_nextLevelExp.text = "/ " + Formatter.SplitNumber(nextLevelExp);
			_description.text = Locale.TryGet("level_tooltip_desc");
			Show();
		}
	}
}
