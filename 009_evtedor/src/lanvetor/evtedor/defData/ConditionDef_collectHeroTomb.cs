/*
 * Wraps one optional rarity string for a hero-tomb criterion; if the source has no rarity field,
 * the property stays null.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class ConditionDef_collectHeroTomb
	{
		protected string _rarity;

		public ConditionDef_collectHeroTomb(object value)
		{
			if (Reflect.hasField(value, "rarity")) {
				_rarity = Runtime.toString(Runtime.getField(value, "rarity", 976735275, true));
			}
		}

		public string rarity
		{
			get { return _get_rarity(); }
		}

		protected string _get_rarity()
		{
			return _rarity;
		}
	}
}
