/*
 * Defines the client-side notifications as tagged values. Each case is a ParamEnum that carries an
 * integer index and an argument array, and is built only through the static members below. getTag
 * turns the index back into the case name through __hx_constructs.
 */
namespace evtedor
{
	public class ClientEvent : global::haxe.lang.ParamEnum
	{
		
		public ClientEvent(int index, object[] @params) : base(index, @params)
		{
		}
		
		
		/// <summary>
		/// A name's position in this array is its case index, because each factory passes the index
		/// of its own name. Reordering or inserting names without renumbering the factories makes
		/// getTag report the wrong case.
		/// </summary>
		public static readonly string[] __hx_constructs = new string[]{"OfferHeroAdded", "OfferConsumablesAdded", "ChestAdded", "OpponentChanged", "ClanCreated", "ClanRemoved", "ClanCreateError", "ClanRequestRejected", "ClanCarrierCreateError", "ClanCarrierBattleStarted", "ClanDonateLevelReached"};
		
		public static global::evtedor.ClientEvent OfferHeroAdded(string packId, object result)
		{
			return new global::evtedor.ClientEvent(0, new object[]{packId, result});
		}
		
		
		public static global::evtedor.ClientEvent OfferConsumablesAdded(string packId, global::haxe.root.Array added)
		{
			return new global::evtedor.ClientEvent(1, new object[]{packId, added});
		}
		
		
		public static global::evtedor.ClientEvent ChestAdded(string chestId, int count, global::evtedor.ChestAddReason reason)
		{
			return new global::evtedor.ClientEvent(2, new object[]{chestId, count, reason});
		}
		
		
		public static global::evtedor.ClientEvent OpponentChanged(string sectorId, int oldLevel, int newLevel, int attemptsCount)
		{
			return new global::evtedor.ClientEvent(3, new object[]{sectorId, oldLevel, newLevel, attemptsCount});
		}
		
		
		public static global::evtedor.ClientEvent ClanCreated(object clan, bool join)
		{
			return new global::evtedor.ClientEvent(4, new object[]{clan, join});
		}
		
		
		public static global::evtedor.ClientEvent ClanRemoved(bool kicked, global::haxe.root.Array removedHeroes)
		{
			return new global::evtedor.ClientEvent(5, new object[]{kicked, removedHeroes});
		}
		
		
		public static global::evtedor.ClientEvent ClanCreateError(string error)
		{
			return new global::evtedor.ClientEvent(6, new object[]{error});
		}
		
		
		/// <summary>
		/// The only case without arguments is created once and reused. It has null params rather
		/// than an empty array.
		/// </summary>
		public static readonly global::evtedor.ClientEvent ClanRequestRejected = new global::evtedor.ClientEvent(7, null);
		
		public static global::evtedor.ClientEvent ClanCarrierCreateError(string errorType)
		{
			return new global::evtedor.ClientEvent(8, new object[]{errorType});
		}
		
		
		public static global::evtedor.ClientEvent ClanCarrierBattleStarted(string clanId, global::evtedor.battle.Defs defs, global::evtedor.battle.InitState state)
		{
			return new global::evtedor.ClientEvent(9, new object[]{clanId, defs, state});
		}
		
		
		public static global::evtedor.ClientEvent ClanDonateLevelReached(int level)
		{
			return new global::evtedor.ClientEvent(10, new object[]{level});
		}
		
		
		/// <summary>
		/// Looks the tag up by index. For example, ChestAdded(id, 3, reason) is built with index 2,
		/// so it reports "ChestAdded". An index outside 0 to 10 would make the array access throw.
		/// </summary>
		public override string getTag()
		{
			return ((string) (global::evtedor.ClientEvent.__hx_constructs[this.index]) );
		}
		
	}
}
