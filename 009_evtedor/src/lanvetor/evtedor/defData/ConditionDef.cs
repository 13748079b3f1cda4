/*
 * Describes a condition as a set of optional criteria read from a dynamic object: flags, strings,
 * a string list and nested sub-conditions for capturing cells, collecting hero tombs and winning
 * battles. Each field is checked with Reflect.hasField before it is converted, so a criterion the
 * source omits stays null. Booleans are nullable so that an absent flag and a false flag stay
 * apart. The constructor requires no field and does not stop several from being set together, so
 * callers decide how to combine or test them.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class ConditionDef
	{
		/// <summary>
		/// Null means the field was absent; otherwise the value is the result of Runtime.toBool on
		/// the stored value.
		/// </summary>
		protected bool? _boostHero;
		protected string[] _buildMapItem;
		protected ConditionDef_captureCell _captureCell;
		protected string _captureResource;
		protected bool? _clearObstacle;
		protected ConditionDef_collectHeroTomb _collectHeroTomb;
		protected string _collectResource;
		protected bool? _completeResearch;
		protected string _controlCell;
		protected bool? _defendBase;
		protected bool? _gainRating;
		protected bool? _getUniqueHeroes;
		protected bool? _haveRating;
		protected bool? _openChest;
		protected string _upgradeMapItemTo;
		protected ConditionDef_winBattle _winBattle;

		public ConditionDef(object value)
		{
			if (Reflect.hasField(value, "boostHero")) {
				_boostHero = Runtime.toBool(Runtime.getField(value, "boostHero", 176314557, true));
			}
			if (Reflect.hasField(value, "buildMapItem")) {
				// When present, buildMapItem must be an Array, and its elements become strings in
				// source order. An empty list gives an empty array rather than null, so it stays
				// distinguishable from an absent field.
				Array itemValues = (Array)Runtime.getField(value, "buildMapItem", 1024698433, true);
				string[] buildMapItem = new string[itemValues.length];
				for (int index = buildMapItem.Length - 1; index >= 0; index--) {
					buildMapItem[index] = Runtime.toString(itemValues.__get(index));
				}
				_buildMapItem = buildMapItem;
			}
			if (Reflect.hasField(value, "captureCell")) {
				// Nested objects go to their own constructors, which apply the same
				// present-or-null rule. For example, a present but empty captureCell object yields
				// a ConditionDef_captureCell whose properties are all null.
				_captureCell = new ConditionDef_captureCell(Runtime.getField(value, "captureCell", 1354881352, true));
			}
			if (Reflect.hasField(value, "captureResource")) {
				// String criteria such as captureResource, collectResource, controlCell and
				// upgradeMapItemTo are stored after Runtime.toString, and their content is not
				// checked.
				_captureResource = Runtime.toString(Runtime.getField(value, "captureResource", 1548803956, true));
			}
			if (Reflect.hasField(value, "clearObstacle")) {
				_clearObstacle = Runtime.toBool(Runtime.getField(value, "clearObstacle", 1902308604, true));
			}
			if (Reflect.hasField(value, "collectHeroTomb")) {
				_collectHeroTomb = new ConditionDef_collectHeroTomb(Runtime.getField(value, "collectHeroTomb", 780754548, true));
			}
			if (Reflect.hasField(value, "collectResource")) {
				_collectResource = Runtime.toString(Runtime.getField(value, "collectResource", 1722775704, true));
			}
			if (Reflect.hasField(value, "completeResearch")) {
				_completeResearch = Runtime.toBool(Runtime.getField(value, "completeResearch", 357886260, true));
			}
			if (Reflect.hasField(value, "controlCell")) {
				_controlCell = Runtime.toString(Runtime.getField(value, "controlCell", 116206495, true));
			}
			if (Reflect.hasField(value, "defendBase")) {
				_defendBase = Runtime.toBool(Runtime.getField(value, "defendBase", 1134844519, true));
			}
			if (Reflect.hasField(value, "gainRating")) {
				_gainRating = Runtime.toBool(Runtime.getField(value, "gainRating", 259490300, true));
			}
			if (Reflect.hasField(value, "getUniqueHeroes")) {
				_getUniqueHeroes = Runtime.toBool(Runtime.getField(value, "getUniqueHeroes", 1391690383, true));
			}
			if (Reflect.hasField(value, "haveRating")) {
				_haveRating = Runtime.toBool(Runtime.getField(value, "haveRating", 1091606693, true));
			}
			if (Reflect.hasField(value, "openChest")) {
				_openChest = Runtime.toBool(Runtime.getField(value, "openChest", 953947799, true));
			}
			if (Reflect.hasField(value, "upgradeMapItemTo")) {
				_upgradeMapItemTo = Runtime.toString(Runtime.getField(value, "upgradeMapItemTo", 1175768302, true));
			}
			if (Reflect.hasField(value, "winBattle")) {
				// winBattle is read last, but the order of these reads does not matter because
				// each field is handled independently.
				_winBattle = new ConditionDef_winBattle(Runtime.getField(value, "winBattle", 1821564532, true));
			}
		}

		/// <summary>
		/// Properties return null for any criterion the source lacked, so callers must test for
		/// null or HasValue before use.
		/// </summary>
		public ConditionDef_winBattle winBattle
		{
			get { return _get_winBattle(); }
		}

		public string upgradeMapItemTo
		{
			get { return _get_upgradeMapItemTo(); }
		}

		public bool? openChest
		{
			get { return _get_openChest(); }
		}

		public bool? haveRating
		{
			get { return _get_haveRating(); }
		}

		public bool? getUniqueHeroes
		{
			get { return _get_getUniqueHeroes(); }
		}

		public bool? gainRating
		{
			get { return _get_gainRating(); }
		}

		public bool? defendBase
		{
			get { return _get_defendBase(); }
		}

		public string controlCell
		{
			get { return _get_controlCell(); }
		}

		public bool? completeResearch
		{
			get { return _get_completeResearch(); }
		}

		public string collectResource
		{
			get { return _get_collectResource(); }
		}

		public ConditionDef_collectHeroTomb collectHeroTomb
		{
			get { return _get_collectHeroTomb(); }
		}

		public bool? clearObstacle
		{
			get { return _get_clearObstacle(); }
		}

		public string captureResource
		{
			get { return _get_captureResource(); }
		}

		public ConditionDef_captureCell captureCell
		{
			get { return _get_captureCell(); }
		}

		public string[] buildMapItem
		{
			get { return _get_buildMapItem(); }
		}

		public bool? boostHero
		{
			get { return _get_boostHero(); }
		}

		protected bool? _get_boostHero()
		{
			return _boostHero;
		}

		protected string[] _get_buildMapItem()
		{
			return _buildMapItem;
		}

		protected ConditionDef_captureCell _get_captureCell()
		{
			return _captureCell;
		}

		protected string _get_captureResource()
		{
			return _captureResource;
		}

		protected bool? _get_clearObstacle()
		{
			return _clearObstacle;
		}

		protected ConditionDef_collectHeroTomb _get_collectHeroTomb()
		{
			return _collectHeroTomb;
		}

		protected string _get_collectResource()
		{
			return _collectResource;
		}

		protected bool? _get_completeResearch()
		{
			return _completeResearch;
		}

		protected string _get_controlCell()
		{
			return _controlCell;
		}

		protected bool? _get_defendBase()
		{
			return _defendBase;
		}

		protected bool? _get_gainRating()
		{
			return _gainRating;
		}

		protected bool? _get_getUniqueHeroes()
		{
			return _getUniqueHeroes;
		}

		protected bool? _get_haveRating()
		{
			return _haveRating;
		}

		protected bool? _get_openChest()
		{
			return _openChest;
		}

		protected string _get_upgradeMapItemTo()
		{
			return _upgradeMapItemTo;
		}

		protected ConditionDef_winBattle _get_winBattle()
		{
			return _winBattle;
		}
	}
}
