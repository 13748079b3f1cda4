/*
 * Fills a resource tooltip with the resource name, the total rate with an optional base/other
 * breakdown, the capacity and the protected amount. A value of -1 hides a row: rateBase -1 hides
 * the rate row and saved -1 hides the protected row. The breakdown appears only when rateOther is
 * positive. In a right-to-left locale, Awake swaps the order and alignment of each label and its
 * value.
 */
using System;
using Elravan.Locale;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public class ResourceTooltip : Tooltip
	{
		[SerializeField]
		private Text _title;

		[SerializeField]
		private Text _rateLabel;

		[SerializeField]
		private Text _rateField;

		[SerializeField]
		private Text _rateBaseSublabel;

		[SerializeField]
		private Text _rateBaseSubfield;

		[SerializeField]
		private Text _rateOtherSublabel;

		[SerializeField]
		private Text _rateOtherSubfield;

		[SerializeField]
		private Text _capacityLabel;

		[SerializeField]
		private Text _capacityField;

		[SerializeField]
		private Text _safeLabel;

		[SerializeField]
		private Text _safeField;

		[SerializeField]
		private GameObject _subrateObject;

		public void Init(string resource, int rateBase, int rateOther, int current, int capacity, int saved)
		{
			_title.text = Locale.TryGet(resource);
			bool showRate = rateBase != -1;
			// A row is hidden by deactivating the parent that holds both its label and its value.
			_rateLabel.transform.parent.gameObject.SetActive(showRate);
			if (showRate)
			{
				_rateLabel.text = Locale.TryGet("resource_tooltip_rate");
				// The total rate shown is base plus other; for example, 120 and 30 give 150.
				_rateField.text = Formatter.ClipThousands(rateBase + rateOther, " ");
			}
			bool showSubrate = rateOther > 0;
			_subrateObject.SetActive(showSubrate);
			if (showSubrate)
			{
				_rateBaseSublabel.text = Locale.TryGet("resource_tooltip_rate_base");
				_rateBaseSubfield.text = Formatter.ClipThousands(rateBase, " ");
				// Gold uses the villages wording for the "other" part of its rate; every other
				// resource uses the generic wording.
				_rateOtherSublabel.text = ((!(resource == "gold")) ? Locale.TryGet("resource_tooltip_rate_other") : Locale.TryGet("resource_tooltip_rate_villages"));
				_rateOtherSubfield.text = Formatter.ClipThousands(rateOther, " ");
			}
			_capacityLabel.text = Locale.TryGet("resource_tooltip_capacity");
			_capacityField.text = Formatter.ClipThousands(capacity, " ");
			bool showSafe = saved != -1;
			_safeLabel.transform.parent.gameObject.SetActive(showSafe);
			if (showSafe)
			{
				_safeLabel.text = Locale.TryGet("resource_tooltip_safe");
				// The protected amount cannot exceed what is held: 500 held with 800 protected
				// shows 500.
				_safeField.text = Formatter.ClipThousands(Math.Min(current, saved), " ");
			}
			Show();
		}

		private void Awake()
		{
			if (Locale.Current.RTL)
			{
				RtlRevert(_rateLabel, _rateField);
				RtlRevert(_capacityLabel, _capacityField);
				RtlRevert(_rateBaseSublabel, _rateBaseSubfield);
				RtlRevert(_rateOtherSublabel, _rateOtherSubfield);
				RtlRevert(_safeLabel, _safeField);
			}
		}

		private void RtlRevert(Text label, Text value)
		{
			// Moving the value to the front and swapping the alignments makes each row read right
			// to left.
			value.transform.SetAsFirstSibling();
			value.alignment = TextAnchor.MiddleLeft;
			label.alignment = TextAnchor.MiddleRight;
		}
	}
}
