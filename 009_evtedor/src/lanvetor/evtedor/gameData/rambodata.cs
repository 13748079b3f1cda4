/*
 * Keeps client-side copies of game result and battle records that are built from loosely typed
 * objects and then updated field by field through change paths. Each constructor reads the
 * record's fields from a dynamic object through the Haxe runtime: fields checked with hasField may
 * be missing and then stay null, while the rest are read unconditionally. Dispatch pops one path
 * segment from a shared stack, then either stores the new value and raises that field's event, or
 * hands the rest of the path to a nested record. A name it does not know is pushed back and
 * reported with false, so the caller gets the stack back unchanged.
 */
namespace lanvetor.evtedor.gameData{
	/// <summary>
	/// Top-level result record with two optional flags, an optional integer and two optional nested
	/// records, consumable and fusedAndConsumable, which receive deeper change paths.
	/// </summary>
	public class AddHeroPartsClientResult_result : elravan.clientapi.IDispatcher{
		public event System.Action<System.Nullable<int>> fusedHeroChanged;
		public event System.Action<AddHeroPartsClientResult_result_fusedAndConsumable> fusedAndConsumableChanged;
		public event System.Action<AddHeroPartsClientResult_result_consumable> consumableChanged;
		public event System.Action<System.Nullable<bool>> addedPartsChanged;
		public event System.Action<System.Nullable<bool>> addedHeroChanged;
		/// <summary>
		/// Every field here is checked with hasField first, so a source object that lacks a key
		/// leaves that property null instead of failing. Nested objects are wrapped in their own
		/// record types, which read their own fields.
		/// </summary>
		public AddHeroPartsClientResult_result(object value){
			if(haxe.root.Reflect.hasField(value, "addedHero")) {
				_addedHero = (bool) haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "addedHero", 697407706, true));
			}
			if(haxe.root.Reflect.hasField(value, "addedParts")) {
				_addedParts = (bool) haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "addedParts", 1315173440, true));
			}
			if(haxe.root.Reflect.hasField(value, "consumable")) {
				this._consumable = new lanvetor.evtedor.gameData.AddHeroPartsClientResult_result_consumable(haxe.lang.Runtime.getField(value, "consumable", 1612784803, true));
			}
			if(haxe.root.Reflect.hasField(value, "fusedAndConsumable")) {
				this._fusedAndConsumable = new lanvetor.evtedor.gameData.AddHeroPartsClientResult_result_fusedAndConsumable(haxe.lang.Runtime.getField(value, "fusedAndConsumable", 514997943, true));
			}
			if(haxe.root.Reflect.hasField(value, "fusedHero")) {
				_fusedHero = (int) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "fusedHero", 73674557, true));
			}
		}
		protected System.Nullable<bool> _addedHero;
		public System.Nullable<bool> addedHero {
			get {
				return this._get_addedHero();
			}
		}
		protected System.Nullable<bool> _get_addedHero() {
			return this._addedHero;
		}
		protected System.Nullable<bool> _addedParts;
		public System.Nullable<bool> addedParts {
			get {
				return this._get_addedParts();
			}
		}
		protected System.Nullable<bool> _get_addedParts() {
			return this._addedParts;
		}
		protected lanvetor.evtedor.gameData.AddHeroPartsClientResult_result_consumable _consumable;
		public lanvetor.evtedor.gameData.AddHeroPartsClientResult_result_consumable consumable {
			get {
				return this._get_consumable();
			}
		}
		protected lanvetor.evtedor.gameData.AddHeroPartsClientResult_result_consumable _get_consumable() {
			return this._consumable;
		}
		protected lanvetor.evtedor.gameData.AddHeroPartsClientResult_result_fusedAndConsumable _fusedAndConsumable;
		public lanvetor.evtedor.gameData.AddHeroPartsClientResult_result_fusedAndConsumable fusedAndConsumable {
			get {
				return this._get_fusedAndConsumable();
			}
		}
		protected lanvetor.evtedor.gameData.AddHeroPartsClientResult_result_fusedAndConsumable _get_fusedAndConsumable() {
			return this._fusedAndConsumable;
		}
		protected System.Nullable<int> _fusedHero;
		public System.Nullable<int> fusedHero {
			get {
				return this._get_fusedHero();
			}
		}
		protected System.Nullable<int> _get_fusedHero() {
			return this._fusedHero;
		}
		private static System.Collections.Generic.Dictionary<string, int> fieldIds;
		/// <summary>
		/// Example: to change consumable.count, the stack holds "consumable" on top and "count"
		/// below it. This call pops "consumable", sees one segment left and forwards, and the
		/// nested Dispatch pops "count", sees none left, stores the value and raises countChanged.
		/// </summary>
		public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
			string field = path.Pop();
			// Despite its name, isLast is true when more segments remain below the popped one, so
			// the !isLast branches handle a path that ends at this field.
			bool isLast = path.Count > 0;
			switch(field) {
			case "addedHero":
				{
					if(!isLast) {
						// A null value clears the flag to null rather than converting it. The
						// field is assigned before the event is raised, so a handler that reads
						// addedHero sees the new value.
						this._addedHero = value == null ? default(System.Nullable<bool>) : (bool) haxe.lang.Runtime.toBool(value);
						if(this.addedHeroChanged != null) {
							this.addedHeroChanged(this._addedHero);
						}
					} else {
						// A plain flag has no children, so a path that goes deeper than it is
						// rejected with an exception.
						throw new System.Exception("Invalid change dispatch: addedHero");
					}
				}
				break;
			case "addedParts":
				{
					if(!isLast) {
						this._addedParts = value == null ? default(System.Nullable<bool>) : (bool) haxe.lang.Runtime.toBool(value);
						if(this.addedPartsChanged != null) {
							this.addedPartsChanged(this._addedParts);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: addedParts");
					}
				}
				break;
			case "consumable":
				{
					if(!isLast) {
						// Replacing the whole nested record builds a fresh instance from the
						// value, and its constructor reads count and id. A handler that was
						// attached to the old instance's events does not get events from the new
						// one.
						this._consumable = value == null ? default(lanvetor.evtedor.gameData.AddHeroPartsClientResult_result_consumable) : new lanvetor.evtedor.gameData.AddHeroPartsClientResult_result_consumable(value);
						if(this.consumableChanged != null) {
							this.consumableChanged(this._consumable);
						}
					} else {
						// Forwarding goes through the consumable property, so the nested record
						// must already be set. The nested call's boolean is not passed up: once
						// the name has matched, this method returns true.
						this.consumable.Dispatch(path, value);
					}
				}
				break;
			case "fusedAndConsumable":
				{
					if(!isLast) {
						this._fusedAndConsumable = value == null ? default(lanvetor.evtedor.gameData.AddHeroPartsClientResult_result_fusedAndConsumable) : new lanvetor.evtedor.gameData.AddHeroPartsClientResult_result_fusedAndConsumable(value);
						if(this.fusedAndConsumableChanged != null) {
							this.fusedAndConsumableChanged(this._fusedAndConsumable);
						}
					} else {
						// Same forwarding as for consumable, with the rest of the stack going to
						// the fusedAndConsumable record.
						this.fusedAndConsumable.Dispatch(path, value);
					}
				}
				break;
			case "fusedHero":
				{
					if(!isLast) {
						this._fusedHero = value == null ? default(System.Nullable<int>) : (int) haxe.lang.Runtime.toInt(value);
						if(this.fusedHeroChanged != null) {
							this.fusedHeroChanged(this._fusedHero);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: fusedHero");
					}
				}
				break;
			default:
				{
					// Putting the popped name back restores the stack to the state it arrived in,
					// so the caller can try the same path on another dispatcher.
					path.Push(field);
					return false;
				}
			}
			// Reached only after a known field name has been handled, whether it was stored here
			// or forwarded.
			return true;
		}
	}
	/// <summary>
	/// Nested record with an id and a count, both required. It is reached through the consumable
	/// field of the result above.
	/// </summary>
	public class AddHeroPartsClientResult_result_consumable : elravan.clientapi.IDispatcher{
		public event System.Action<string> idChanged;
		public event System.Action<int> countChanged;
		public AddHeroPartsClientResult_result_consumable(object value){
			// getField_f returns a floating-point number and the cast to int truncates it, so 3.0
			// becomes 3 and 2.7 would become 2. Neither key is checked with hasField, so both are
			// read unconditionally.
			_count = (int)haxe.lang.Runtime.getField_f(value, "count", 1248019663, true);
			_id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
		}
		protected string _id;
		public string id {
			get {
				return this._get_id();
			}
		}
		protected string _get_id() {
			return this._id;
		}
		protected int _count;
		public int count {
			get {
				return this._get_count();
			}
		}
		protected int _get_count() {
			return this._count;
		}
		private static System.Collections.Generic.Dictionary<string, int> fieldIds;
		/// <summary>
		/// Both fields are scalars, so this record never forwards. It handles paths that end at
		/// count or id, and it throws for any deeper path under either name.
		/// </summary>
		public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
			string field = path.Pop();
			bool isLast = path.Count > 0;
			switch(field) {
			case "count":
				{
					if(!isLast) {
						// Unlike the nullable fields of the parent record, count has no null
						// branch: the value goes straight into toInt and is stored as a plain int.
						this._count = (int) haxe.lang.Runtime.toInt(value);
						if(this.countChanged != null) {
							this.countChanged(this._count);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: count");
					}
				}
				break;
			case "id":
				{
					if(!isLast) {
						// id is converted with toString without a null check, unlike the string
						// fields of AdviceData and BattleData, which store null directly.
						this._id = haxe.lang.Runtime.toString(value);
						if(this.idChanged != null) {
							this.idChanged(this._id);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: id");
					}
				}
				break;
			default:
				{
					path.Push(field);
					return false;
				}
			}
			return true;
		}
	}
	/// <summary>
	/// Nested record with three required fields, a consumable id, a consumable count and a fusion
	/// count. It is reached through the fusedAndConsumable field of the result record.
	/// </summary>
	public class AddHeroPartsClientResult_result_fusedAndConsumable : elravan.clientapi.IDispatcher{
		public event System.Action<int> fusionCountChanged;
		public event System.Action<string> consumableIdChanged;
		public event System.Action<int> consumableCountChanged;
		public AddHeroPartsClientResult_result_fusedAndConsumable(object value){
			// As in the consumable record, the two counts are read as floating-point numbers and
			// truncated by the cast to int. None of the three keys is checked with hasField.
			_consumableCount = (int)haxe.lang.Runtime.getField_f(value, "consumableCount", 1794695468, true);
			_consumableId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "consumableId", 103682910, true));
			_fusionCount = (int)haxe.lang.Runtime.getField_f(value, "fusionCount", 1399546411, true);
		}
		protected int _consumableCount;
		public int consumableCount {
			get {
				return this._get_consumableCount();
			}
		}
		protected int _get_consumableCount() {
			return this._consumableCount;
		}
		protected string _consumableId;
		public string consumableId {
			get {
				return this._get_consumableId();
			}
		}
		protected string _get_consumableId() {
			return this._consumableId;
		}
		protected int _fusionCount;
		public int fusionCount {
			get {
				return this._get_fusionCount();
			}
		}
		protected int _get_fusionCount() {
			return this._fusionCount;
		}
		private static System.Collections.Generic.Dictionary<string, int> fieldIds;
		/// <summary>
		/// Every field is a scalar, so a path that continues past any of the three names throws,
		/// and unknown names are returned to the caller with false.
		/// </summary>
		public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
			string field = path.Pop();
			bool isLast = path.Count > 0;
			switch(field) {
			case "consumableCount":
				{
					if(!isLast) {
						this._consumableCount = (int) haxe.lang.Runtime.toInt(value);
						if(this.consumableCountChanged != null) {
							this.consumableCountChanged(this._consumableCount);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: consumableCount");
					}
				}
				break;
			case "consumableId":
				{
					if(!isLast) {
						this._consumableId = haxe.lang.Runtime.toString(value);
						if(this.consumableIdChanged != null) {
							this.consumableIdChanged(this._consumableId);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: consumableId");
					}
				}
				break;
			case "fusionCount":
				{
					if(!isLast) {
						this._fusionCount = (int) haxe.lang.Runtime.toInt(value);
						if(this.fusionCountChanged != null) {
							this.fusionCountChanged(this._fusionCount);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: fusionCount");
					}
				}
				break;
			default:
				{
					path.Push(field);
					return false;
				}
			}
			return true;
		}
	}
	/// <summary>
	/// Record with a required integer id and an optional string payload.
	/// </summary>
	public class AdviceData : elravan.clientapi.IDispatcher{
		public event System.Action<int> idChanged;
		public event System.Action<string> dataChanged;
		/// <summary>
		/// data is read only when the key exists and otherwise stays null, while id is read
		/// unconditionally and truncated to int.
		/// </summary>
		public AdviceData(object value){
			if(haxe.root.Reflect.hasField(value, "data")) {
				_data = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "data", 1113806378, true));
			}
			_id = (int)haxe.lang.Runtime.getField_f(value, "id", 23515, true);
		}
		protected int _id;
		public int id {
			get {
				return this._get_id();
			}
		}
		protected int _get_id() {
			return this._id;
		}
		protected string _data;
		public string data {
			get {
				return this._get_data();
			}
		}
		protected string _get_data() {
			return this._data;
		}
		private static System.Collections.Generic.Dictionary<string, int> fieldIds;
		public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
			string field = path.Pop();
			bool isLast = path.Count > 0;
			switch(field) {
			case "data":
				{
					if(!isLast) {
						// A null value is stored as null directly instead of being converted with
						// toString.
						this._data = value == null ? null : haxe.lang.Runtime.toString(value);
						if(this.dataChanged != null) {
							this.dataChanged(this._data);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: data");
					}
				}
				break;
			case "id":
				{
					if(!isLast) {
						// id is a plain int, so the incoming value is converted with toInt and
						// there is no null branch.
						this._id = (int) haxe.lang.Runtime.toInt(value);
						if(this.idChanged != null) {
							this.idChanged(this._id);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: id");
					}
				}
				break;
			default:
				{
					path.Push(field);
					return false;
				}
			}
			return true;
		}
	}
	/// <summary>
	/// Battle record whose four fields are all optional. Two of them, carrier and clanMember, are
	/// nested dispatchers that can receive deeper change paths.
	/// </summary>
	public class BattleData : elravan.clientapi.IDispatcher{
		public event System.Action<lanvetor.evtedor.gameData.ClanMemberBattleData> clanMemberChanged;
		public event System.Action<string> cellIdChanged;
		public event System.Action<lanvetor.evtedor.gameData.ClanCarrierBattleData> carrierChanged;
		public event System.Action<System.Nullable<int>> battleReportIdChanged;
		/// <summary>
		/// Each field is read only when its key exists. A record built from an empty object
		/// therefore has all four properties null.
		/// </summary>
		public BattleData(object value){
			if(haxe.root.Reflect.hasField(value, "battleReportId")) {
				this._battleReportId = (int) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "battleReportId", 868125447, true));
			}
			if(haxe.root.Reflect.hasField(value, "carrier")) {
				this._carrier = new lanvetor.evtedor.gameData.ClanCarrierBattleData(haxe.lang.Runtime.getField(value, "carrier", 1287874040, true));
			}
			if(haxe.root.Reflect.hasField(value, "cellId")) {
				_cellId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "cellId", 75664925, true));
			}
			if(haxe.root.Reflect.hasField(value, "clanMember")) {
				this._clanMember = new lanvetor.evtedor.gameData.ClanMemberBattleData(haxe.lang.Runtime.getField(value, "clanMember", 507855568, true));
			}
		}
		protected lanvetor.evtedor.gameData.ClanMemberBattleData _clanMember;
		public lanvetor.evtedor.gameData.ClanMemberBattleData clanMember {
			get {
				return this._get_clanMember();
			}
		}
		protected lanvetor.evtedor.gameData.ClanMemberBattleData _get_clanMember() {
			return this._clanMember;
		}
		protected string _cellId;
		public string cellId {
			get {
				return this._get_cellId();
			}
		}
		protected string _get_cellId() {
			return this._cellId;
		}
		protected lanvetor.evtedor.gameData.ClanCarrierBattleData _carrier;
		public lanvetor.evtedor.gameData.ClanCarrierBattleData carrier {
			get {
				return this._get_carrier();
			}
		}
		protected lanvetor.evtedor.gameData.ClanCarrierBattleData _get_carrier() {
			return this._carrier;
		}
		protected System.Nullable<int> _battleReportId;
		public System.Nullable<int> battleReportId {
			get {
				return this._get_battleReportId();
			}
		}
		protected System.Nullable<int> _get_battleReportId() {
			return this._battleReportId;
		}
		private static System.Collections.Generic.Dictionary<string, int> fieldIds;
		public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
			string field = path.Pop();
			bool isLast = path.Count > 0;
			switch(field) {
			case "battleReportId":
				{
					if(!isLast) {
						// A null value resets the report id to an empty Nullable, and any other
						// value is converted with toInt before the event is raised.
						this._battleReportId = value == null ? default(System.Nullable<int>) : (int) haxe.lang.Runtime.toInt(value);
						if(this.battleReportIdChanged != null) {
							this.battleReportIdChanged(this._battleReportId);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: battleReportId");
					}
				}
				break;
			case "carrier":
				{
					if(!isLast) {
						// A null value removes the carrier, and any other value replaces it with a
						// freshly built ClanCarrierBattleData.
						this._carrier = value == null ? default(lanvetor.evtedor.gameData.ClanCarrierBattleData) : new lanvetor.evtedor.gameData.ClanCarrierBattleData(value);
						if(this.carrierChanged != null) {
							this.carrierChanged(this._carrier);
						}
					} else {
						// Deeper paths under carrier go to the current carrier instance, which
						// needs to be present for the call to reach it.
						this.carrier.Dispatch(path, value);
					}
				}
				break;
			case "cellId":
				{
					if(!isLast) {
						// A null value is kept as null. Any other value goes through toString, so
						// non-string values are stored as their string form.
						this._cellId = value == null ? null : haxe.lang.Runtime.toString(value);
						if(this.cellIdChanged != null) {
							this.cellIdChanged(this._cellId);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: cellId");
					}
				}
				break;
			case "clanMember":
				{
					if(!isLast) {
						// Works like carrier: a null value clears the member record and any other
						// value builds a new ClanMemberBattleData, after which clanMemberChanged
						// is raised.
						this._clanMember = value == null ? default(lanvetor.evtedor.gameData.ClanMemberBattleData) : new lanvetor.evtedor.gameData.ClanMemberBattleData(value);
						if(this.clanMemberChanged != null) {
							this.clanMemberChanged(this._clanMember);
						}
					} else {
						// Deeper paths under clanMember are forwarded to the existing member
						// record with the remaining stack.
						this.clanMember.Dispatch(path, value);
					}
				}
				break;
			default:
				{
					// An unmatched name is restored to the top of the stack before returning
					// false, as in the other records.
					path.Push(field);
					return false;
				}
			}
			return true;
		}
	}
}
