/*
 * Game events stored as a Haxe-style enum. Each static factory builds an Event with a fixed
 * constructor index and packs its arguments, in parameter order, into the params array. The two
 * cases without arguments are shared static instances. getTag turns the index back into a name
 * through __hx_constructs, so each factory's index must equal its name's position in that array.
 */
using System;
using haxe.root;

namespace evtedor {
	public class Event : global::haxe.lang.ParamEnum {
		/// <summary>
		/// index selects the case and params holds its arguments by position; the shared instances
		/// pass null params because they carry no arguments.
		/// </summary>
		public Event(int index, object[] @params) : base(index, @params) {
		}

		/// <summary>
		/// Names must stay in constructor-index order, because getTag indexes this array with the
		/// event's index.
		/// </summary>
		public static readonly string[] __hx_constructs = new string[]{"ChangeRating", "BoostHero", "GainResource", "OpenChest", "CaptureCell", "LoseCell", "UpgradeMapItem", "BuildMapItem", "ClearObstacle", "BattleEnd", "ResearchComplete", "DefendBase", "AddHero", "CollectHeroTomb"};
		/// <summary>
		/// ResearchComplete and DefendBase take no parameters, so they are single shared instances
		/// rather than factory methods.
		/// </summary>
		public static readonly global::evtedor.Event ResearchComplete = new global::evtedor.Event(10, null);

		public static readonly global::evtedor.Event DefendBase = new global::evtedor.Event(11, null);

		public static global::evtedor.Event ChangeRating(int delta, int newValue) {
			// Arguments are kept by position, so a reader takes delta from slot 0 and newValue
			// from slot 1; every other factory keeps its parameter order the same way.
			return new global::evtedor.Event(0, new object[]{delta, newValue});
		}

		public static global::evtedor.Event BoostHero(string heroId, int numLevels) {
			return new global::evtedor.Event(1, new object[]{heroId, numLevels});
		}

		public static global::evtedor.Event GainResource(string name, int amount, global::evtedor.ResourceChangeReason source) {
			return new global::evtedor.Event(2, new object[]{name, amount, source});
		}

		public static global::evtedor.Event OpenChest(string defId) {
			return new global::evtedor.Event(3, new object[]{defId});
		}

		public static global::evtedor.Event CaptureCell(global::evtedor.battle.ProcessResult result, string cellId, bool player) {
			return new global::evtedor.Event(4, new object[]{result, cellId, player});
		}

		public static global::evtedor.Event LoseCell(string cellId) {
			return new global::evtedor.Event(5, new object[]{cellId});
		}

		public static global::evtedor.Event UpgradeMapItem(string defId, int level) {
			return new global::evtedor.Event(6, new object[]{defId, level});
		}

		public static global::evtedor.Event BuildMapItem(string defId) {
			return new global::evtedor.Event(7, new object[]{defId});
		}

		public static global::evtedor.Event ClearObstacle(string defId) {
			return new global::evtedor.Event(8, new object[]{defId});
		}

		public static global::evtedor.Event BattleEnd(global::evtedor.battle.ProcessResult result, bool player, int level) {
			return new global::evtedor.Event(9, new object[]{result, player, level});
		}

		public static global::evtedor.Event AddHero(string defId) {
			// Index 12 comes after the shared instances at 10 and 11, which keeps this index equal
			// to AddHero's position in __hx_constructs.
			return new global::evtedor.Event(12, new object[]{defId});
		}

		public static global::evtedor.Event CollectHeroTomb(string rarity) {
			return new global::evtedor.Event(13, new object[]{rarity});
		}

		public override string getTag() {
			// For example, an event built by CaptureCell has index 4 and gets "CaptureCell"; an
			// index outside 0 to 13 makes the array lookup throw.
			return global::evtedor.Event.__hx_constructs[this.index];
		}
	}


}
