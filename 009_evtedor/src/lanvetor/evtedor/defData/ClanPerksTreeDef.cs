/*
 * Builds a set of clan perk packs from a dynamic object. Every field of its packs object becomes a
 * ClanPerksPackDef keyed by that field's name, and rootPackIds and title are copied into typed
 * fields. The dictionary and the root id array are created once here, and the properties return
 * those same instances.
 */
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class ClanPerksTreeDef
	{
		protected Dictionary<string, ClanPerksPackDef> _packs;
		protected string[] _rootPackIds;
		protected string _title;

		public ClanPerksTreeDef(object value)
		{
			object packValues = Runtime.getField(value, "packs", 1028269946, true);
			Dictionary<string, ClanPerksPackDef> packs = new Dictionary<string, ClanPerksPackDef>();
			// Reflect.fields lists the names inside packs. Dictionary.Add throws on a repeated
			// key, so each name must be unique. An empty packs object yields an empty dictionary.
			Array packIds = Reflect.fields(packValues);
			for (int index = 0; index < packIds.length; index++) {
				string packId = Runtime.toString(packIds.__get(index));
				packs.Add(packId, new ClanPerksPackDef(Reflect.field(packValues, packId)));
			}
			_packs = packs;
			Array rootValues = (Array)Runtime.getField(value, "rootPackIds", 869143773, true);
			string[] rootPackIds = new string[rootValues.length];
			// Root ids keep source order and are not checked against the keys of packs.
			for (int index = rootPackIds.Length - 1; index >= 0; index--) {
				rootPackIds[index] = Runtime.toString(rootValues.__get(index));
			}
			_rootPackIds = rootPackIds;
			_title = Runtime.toString(Runtime.getField(value, "title", 272307608, true));
		}

		public string title
		{
			get { return _get_title(); }
		}

		public string[] rootPackIds
		{
			get { return _get_rootPackIds(); }
		}

		public Dictionary<string, ClanPerksPackDef> packs
		{
			get { return _get_packs(); }
		}

		protected Dictionary<string, ClanPerksPackDef> _get_packs()
		{
			return _packs;
		}

		protected string[] _get_rootPackIds()
		{
			return _rootPackIds;
		}

		protected string _get_title()
		{
			return _title;
		}
	}
}
