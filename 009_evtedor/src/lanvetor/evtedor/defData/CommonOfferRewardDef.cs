/*
 * Reads three optional fields, descText, detailed and titleText, from a dynamic object. Each is
 * read only when Reflect.hasField reports it, so a missing field leaves its property null.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class CommonOfferRewardDef
	{
		protected string _descText;
		/// <summary>
		/// This is nullable so that an absent detailed field (null) stays distinct from an explicit
		/// false.
		/// </summary>
		protected bool? _detailed;
		protected string _titleText;

		public CommonOfferRewardDef(object value)
		{
			if (Reflect.hasField(value, "descText")) {
				_descText = Runtime.toString(Runtime.getField(value, "descText", 1932874654, true));
			}
			if (Reflect.hasField(value, "detailed")) {
				_detailed = Runtime.toBool(Runtime.getField(value, "detailed", 1084899632, true));
			}
			if (Reflect.hasField(value, "titleText")) {
				_titleText = Runtime.toString(Runtime.getField(value, "titleText", 1889843813, true));
			}
		}

		public string titleText
		{
			get { return _get_titleText(); }
		}

		public bool? detailed
		{
			get { return _get_detailed(); }
		}

		public string descText
		{
			get { return _get_descText(); }
		}

		protected string _get_descText()
		{
			return _descText;
		}

		protected bool? _get_detailed()
		{
			return _detailed;
		}

		protected string _get_titleText()
		{
			return _titleText;
		}
	}
}
