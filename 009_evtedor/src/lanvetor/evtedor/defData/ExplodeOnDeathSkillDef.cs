/*
 * Holds the optional range of an explode-on-death skill. range is null when the source object has
 * no "range" field.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class ExplodeOnDeathSkillDef
	{
		public ExplodeOnDeathSkillDef(object value) {
			if (haxe.root.Reflect.hasField(value, "range")) {
				this._range = Runtime.toInt(Runtime.getField(value, "range", 1679795645, true));
			}
		}

		public int? range
		{
			get { return this._get_range(); }
		}

		protected int? _get_range() {
			return this._range;
		}

		protected int? _range;
	}
}
