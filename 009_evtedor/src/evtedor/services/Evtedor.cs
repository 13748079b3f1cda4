/*
 * Service handlers that hold a service result in context storage and later apply it to game state.
 * For each handler, storeResult writes the result under self.services.<id>, wrapping its data in a
 * one-field object keyed by the handler's kind. useResult reads that entry back, checks that the
 * kind matches, and unwraps the payload. Every handler except the clan-war one then passes the
 * payload to applyResult, which changes the shared Context: storage, mapStorage, change queues or
 * modules. storeResult must run before useResult for the same id, or useResult throws.
 * __hx_getField and __hx_invokeField let the Haxe runtime reach these methods by name hash.
 */
namespace evtedor.services {
	/// <summary>
	/// Handles results of kind "clanWarComplete". Its useResult checks and extracts the payload but
	/// has no applyResult to hand it to.
	/// </summary>
	public class ClanWarCompleteServiceHandler : global::evtedor.EvtedorServiceHandler {
		/// <summary>
		/// This constructor runs no __hx_ctor routine, so the context is never passed on to the
		/// base class here.
		/// </summary>
		public ClanWarCompleteServiceHandler(global::haxe.lang.EmptyObject empty): base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		/// <summary>
		/// The base is given EmptyObject.EMPTY, and the real setup happens in the static routine
		/// below, which forwards the context.
		/// </summary>
		public ClanWarCompleteServiceHandler(global::evtedor.Context context): base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.services.ClanWarCompleteServiceHandler.__hx_ctor_evtedor_services_ClanWarCompleteServiceHandler(this, context);
		}
		/// <summary>
		/// It is static and takes the instance as __hx_this, so it can set up an instance that
		/// already exists; it only delegates to the base routine with the context.
		/// </summary>
		public static void __hx_ctor_evtedor_services_ClanWarCompleteServiceHandler(global::evtedor.services.ClanWarCompleteServiceHandler __hx_this, global::evtedor.Context context) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(__hx_this, context);
		}
		/// <summary>
		/// Example: result {id: 7, type: "t", data: P} is stored at self.services."7" as {id: "7",
		/// type: "t", data: {clanWarComplete: P}}. id and type are kept as strings.
		/// </summary>
		public override void storeResult(object result) {
			// The id is turned into a string for the path, so a numeric id 7 and a string id "7"
			// address the same entry.
			global::haxe.root.Array path = new global::haxe.root.Array(new object[]{"self", "services", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true))});
			global::haxe.lang.DynamicObject value = default(global::haxe.lang.DynamicObject);
			object idField = global::haxe.lang.Runtime.getField(result, "id", 23515, true);
			string id = global::haxe.lang.Runtime.toString(idField);
			object typeField = global::haxe.lang.Runtime.getField(result, "type", 1292432058, true);
			string type = global::haxe.lang.Runtime.toString(typeField);
			global::haxe.lang.DynamicObject wrapped = default(global::haxe.lang.DynamicObject);
			object payload = global::haxe.lang.Runtime.getField(result, "data", 1113806378, true);
			// The wrapper's single field uses the same hash that useResult pairs with the name
			// "clanWarComplete", which is why the stored entry passes the kind check there.
			wrapped = new global::haxe.lang.DynamicObject(new int[]{1567029707}, new object[]{payload}, new int[]{}, new double[]{});
			object data = wrapped;
			// Three object fields are given by hash, with values in matching order; the empty int
			// and double arrays mean no separate numeric fields.
			value = new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, type}, new int[]{}, new double[]{});
			global::evtedor.Context ctx = this.context;
			ctx.storage._set(path, value);
		}
		
		/// <summary>
		/// A missing entry for the id throws a wrapped "Value is null!" error. The time argument is
		/// not read by this handler.
		/// </summary>
		public override void useResult(string id, double time) {
			object data = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "services", id}));
			object service;
			if (( data != null )) {
				service = data;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			object clanWarCompleteData = default(object);
			object serviceData = global::haxe.lang.Runtime.getField(service, "data", 1113806378, true);
			// The kind is the first field name of the stored data object. storeResult writes
			// exactly one field there, so that name is the wrapper key.
			string kind = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(serviceData).__get(0));
			if (object.Equals(kind, "clanWarComplete")) {
				clanWarCompleteData = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(service, "data", 1113806378, true), "clanWarComplete", 1567029707, true);
			}
			else {
				// An entry stored by a handler of another kind fails here and throws an error that
				// names the id and the expected kind.
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Невалидные данные для сервиса с id = ", id), ". Ожидается clanWarComplete"));
			}
		}
		
		/// <summary>
		/// Maps a name hash to a closure bound to this instance for the overridden methods; any
		/// other hash is resolved by the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
				case 1057945732:
				{
					return ((object) (new global::haxe.lang.Closure(this, "useResult", 1057945732)) );
				}
				
				case 433885086:
				{
					return ((object) (new global::haxe.lang.Closure(this, "storeResult", 433885086)) );
				}
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
				}
			}
		}
		
	}
	
	
}


namespace evtedor.services {
	/// <summary>
	/// Handles "clearHero" results. After the kind check, applyResult removes one item from the map
	/// storage.
	/// </summary>
	public class ClearHeroServiceHandler : global::evtedor.EvtedorServiceHandler {
		public ClearHeroServiceHandler(global::haxe.lang.EmptyObject empty): base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		public ClearHeroServiceHandler(global::evtedor.Context context): base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.services.ClearHeroServiceHandler.__hx_ctor_evtedor_services_ClearHeroServiceHandler(this, context);
		}
		public static void __hx_ctor_evtedor_services_ClearHeroServiceHandler(global::evtedor.services.ClearHeroServiceHandler __hx_this, global::evtedor.Context context) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(__hx_this, context);
		}
		
		/// <summary>
		/// Example: data.mapItemToDelId = 42 checks ["items", "42"] in mapStorage and, if an entry
		/// is there, calls deleteItem(42). If no entry is there, nothing changes and no error is
		/// raised.
		/// </summary>
		public virtual void applyResult(double time, object data) {
			global::evtedor.services.ClearHeroServiceHandler handler = this;
			// toInt runs before the value becomes text, so a value of 42.0 still looks up "42",
			// the same key the deletion uses.
			if (( this.context.mapStorage._get(new global::haxe.root.Array(new object[]{"items", global::haxe.root.Std.@string(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField_f(data, "mapItemToDelId", 2069636348, true)))})) != null )) {
				global::evtedor.Context ctx = this.context;
				global::evtedor.Context restoreCtx = ctx;
				// Storage validation is turned off only for the deletion. The finally block sets
				// it back to true even if deleteItem throws, so after this call it is true
				// whatever it was before.
				ctx.validateStorageModification = false;
				try {
					handler.context.mapStorage.deleteItem(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField_f(data, "mapItemToDelId", 2069636348, true)));
				}
				finally {
					restoreCtx.validateStorageModification = true;
				}
			}
		}
		
		/// <summary>
		/// Same layout as the other handlers; only the wrapper key differs. Here it is the hash
		/// that useResult pairs with "clearHero".
		/// </summary>
		public override void storeResult(object result) {
			global::haxe.root.Array path = new global::haxe.root.Array(new object[]{"self", "services", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true))});
			global::haxe.lang.DynamicObject value = default(global::haxe.lang.DynamicObject);
			object idField = global::haxe.lang.Runtime.getField(result, "id", 23515, true);
			string id = global::haxe.lang.Runtime.toString(idField);
			object typeField = global::haxe.lang.Runtime.getField(result, "type", 1292432058, true);
			string type = global::haxe.lang.Runtime.toString(typeField);
			global::haxe.lang.DynamicObject wrapped = default(global::haxe.lang.DynamicObject);
			object payload = global::haxe.lang.Runtime.getField(result, "data", 1113806378, true);
			wrapped = new global::haxe.lang.DynamicObject(new int[]{952901671}, new object[]{payload}, new int[]{}, new double[]{});
			object data = wrapped;
			value = new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, type}, new int[]{}, new double[]{});
			global::evtedor.Context ctx = this.context;
			ctx.storage._set(path, value);
		}
		
		/// <summary>
		/// After the null and kind checks, the unwrapped clearHero payload goes to applyResult.
		/// applyResult does not read time.
		/// </summary>
		public override void useResult(string id, double time) {
			object data = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "services", id}));
			object service;
			if (( data != null )) {
				service = data;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			object clearHeroData = default(object);
			object serviceData = global::haxe.lang.Runtime.getField(service, "data", 1113806378, true);
			string kind = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(serviceData).__get(0));
			if (object.Equals(kind, "clearHero")) {
				clearHeroData = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(service, "data", 1113806378, true), "clearHero", 952901671, true);
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Невалидные данные для сервиса с id = ", id), ". Ожидается clearHero"));
			}
			this.applyResult(time, clearHeroData);
		}
		
		/// <summary>
		/// Also exposes applyResult, so it can be fetched as a bound closure by its hash.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
				case 1057945732:
				{
					return ((object) (new global::haxe.lang.Closure(this, "useResult", 1057945732)) );
				}
				
				case 433885086:
				{
					return ((object) (new global::haxe.lang.Closure(this, "storeResult", 433885086)) );
				}
				
				case 1149184235:
				{
					return ((object) (new global::haxe.lang.Closure(this, "applyResult", 1149184235)) );
				}
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
				}
			}
		}
		
		
		/// <summary>
		/// storeResult and useResult go through the runtime's reflective slow path. applyResult is
		/// called directly, with its first argument converted to double and its second passed as it
		/// is.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, global::haxe.root.Array dynargs) {
			unchecked {
				switch (hash) {
				case 433885086:
				case 1057945732:
				{
					return global::haxe.lang.Runtime.slowCallField(this, @field, dynargs);
				}
				
				case 1149184235:
				{
					this.applyResult(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), dynargs.__get(1));
					break;
				}
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
				}
			}
			
			// Reached after a void method in the switch has run, so dynamic callers get null.
			return default(object);
		}
		
	}
	
	
}


namespace evtedor.services {
	/// <summary>
	/// Handles "createClan" results. applyResult either reports a creation error to the client or
	/// finishes creating the clan locally.
	/// </summary>
	public class CreateClanServiceHandler : global::evtedor.EvtedorServiceHandler {
		public CreateClanServiceHandler(global::haxe.lang.EmptyObject empty): base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		public CreateClanServiceHandler(global::evtedor.Context context): base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.services.CreateClanServiceHandler.__hx_ctor_evtedor_services_CreateClanServiceHandler(this, context);
		}
		public static void __hx_ctor_evtedor_services_CreateClanServiceHandler(global::evtedor.services.CreateClanServiceHandler __hx_this, global::evtedor.Context context) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(__hx_this, context);
		}
		
		/// <summary>
		/// The payload has one field, "error" or "result", and its name picks the branch. Any other
		/// name throws "invalid choice".
		/// </summary>
		public virtual void applyResult(double time, object data) {
			global::haxe.root.Array fields = global::haxe.root.Reflect.fields(data);
			switch (global::haxe.lang.Runtime.toString(fields.__get(0))) {
				case "error":
				{
					// The error text becomes a ClanCreateError client event queued on storage
					// changes. No resources or clan fields are touched.
					this.context.storage.changes.push(global::elravan.core.Change.ClientEvent(global::evtedor.ClientEvent.ClanCreateError(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "error", 1932118984, true)))));
					break;
				}
				
				
				case "result":
				{
					// resultInfo holds both the new clan's info and the spendReal flag read
					// further down.
					object resultInfo = global::haxe.lang.Runtime.getField(data, "result", 142895325, true);
					object clanInfo = global::haxe.lang.Runtime.getField(resultInfo, "clan", 1103259606, true);
					string theirClanId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(clanInfo, "id", 23515, true));
					// ourClanId is null when self.clanId has not been set, which lets creation go
					// ahead below.
					string storedClanId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "clanId"})));
					string ourClanId = ( ( ( storedClanId != default(string) ) ) ? (((string) (storedClanId) )) : (((string) (default(string)) )) );
					// Example: stored "A" and server clan "B" queues removeOwnClan("B") and
					// returns before any cost is spent or state written. If "B" or nothing is
					// stored, creation proceeds.
					if (( ( ourClanId != default(string) ) && !object.Equals(ourClanId, theirClanId) )) {
						this.context.serverCommands.changes.push(global::elravan.core.Change.ExecuteServerCommand("removeOwnClan", new global::haxe.root.Array(new object[]{theirClanId})));
						return;
					}
					// The cost comes from defs clan.creationCost and is spent with reason
					// ClanCreate; the result's spendReal value is passed on as a bool.
					this.context.modules.player.spendResources(this.context.defs._get(new global::haxe.root.Array(new object[]{"clan", "creationCost"})), ResourceChangeReason.ClanCreate, global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(resultInfo, "spendReal", 1984962012, true)));
					// The clan id and the "leader" role are written before applyClanJoin is
					// called, with false as its second argument. GetClanServiceHandler passes true
					// in the same call.
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "clanId"}), theirClanId);
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "clanRole"}), "leader");
					this.context.modules.clan.applyClanJoin(clanInfo, false);
					break;
				}
				
				
				default:
				{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}
			
		}
		
		/// <summary>
		/// Same storage layout; the wrapper key is the hash that useResult pairs with "createClan".
		/// </summary>
		public override void storeResult(object result) {
			global::haxe.root.Array path = new global::haxe.root.Array(new object[]{"self", "services", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true))});
			global::haxe.lang.DynamicObject value = default(global::haxe.lang.DynamicObject);
			object idField = global::haxe.lang.Runtime.getField(result, "id", 23515, true);
			string id = global::haxe.lang.Runtime.toString(idField);
			object typeField = global::haxe.lang.Runtime.getField(result, "type", 1292432058, true);
			string type = global::haxe.lang.Runtime.toString(typeField);
			global::haxe.lang.DynamicObject wrapped = default(global::haxe.lang.DynamicObject);
			object payload = global::haxe.lang.Runtime.getField(result, "data", 1113806378, true);
			wrapped = new global::haxe.lang.DynamicObject(new int[]{1414539506}, new object[]{payload}, new int[]{}, new double[]{});
			object data = wrapped;
			value = new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, type}, new int[]{}, new double[]{});
			global::evtedor.Context ctx = this.context;
			ctx.storage._set(path, value);
		}
		
		/// <summary>
		/// A missing entry throws, and an entry of another kind throws with the id. Otherwise the
		/// createClan payload and time go to applyResult.
		/// </summary>
		public override void useResult(string id, double time) {
			object data = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "services", id}));
			object service;
			if (( data != null )) {
				service = data;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			object createClanData = default(object);
			object serviceData = global::haxe.lang.Runtime.getField(service, "data", 1113806378, true);
			string kind = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(serviceData).__get(0));
			if (object.Equals(kind, "createClan")) {
				createClanData = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(service, "data", 1113806378, true), "createClan", 1414539506, true);
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Невалидные данные для сервиса с id = ", id), ". Ожидается createClan"));
			}
			this.applyResult(time, createClanData);
		}
		
		/// <summary>
		/// Resolves useResult, storeResult and applyResult by hash to bound closures; other hashes
		/// go to the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
				case 1057945732:
				{
					return ((object) (new global::haxe.lang.Closure(this, "useResult", 1057945732)) );
				}
				
				case 433885086:
				{
					return ((object) (new global::haxe.lang.Closure(this, "storeResult", 433885086)) );
				}
				
				case 1149184235:
				{
					return ((object) (new global::haxe.lang.Closure(this, "applyResult", 1149184235)) );
				}
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
				}
			}
		}
		
		
		/// <summary>
		/// applyResult is dispatched directly with converted arguments; the two overridden methods
		/// use the runtime's reflective call.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, global::haxe.root.Array dynargs) {
			unchecked {
				switch (hash) {
				case 433885086:
				case 1057945732:
				{
					return global::haxe.lang.Runtime.slowCallField(this, @field, dynargs);
				}
				
				case 1149184235:
				{
					this.applyResult(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), dynargs.__get(1));
					break;
				}
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
				}
			}
			
			return default(object);
		}
		
	}
	
	
}


namespace evtedor.services {
	/// <summary>
	/// Handles "getClan" results. These carry a purpose object and data, and only the
	/// joinClanSuccess purpose is accepted.
	/// </summary>
	public class GetClanServiceHandler : global::evtedor.EvtedorServiceHandler {
		public GetClanServiceHandler(global::haxe.lang.EmptyObject empty): base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		public GetClanServiceHandler(global::evtedor.Context context): base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.services.GetClanServiceHandler.__hx_ctor_evtedor_services_GetClanServiceHandler(this, context);
		}
		public static void __hx_ctor_evtedor_services_GetClanServiceHandler(global::evtedor.services.GetClanServiceHandler __hx_this, global::evtedor.Context context) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(__hx_this, context);
		}
		
		/// <summary>
		/// The purpose object's first field name picks the branch. Any name other than
		/// "joinClanSuccess" throws "invalid choice".
		/// </summary>
		public virtual void applyResult(double time, object result) {
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(result, "purpose", 1731187102, true)).__get(0))) {
				case "joinClanSuccess":
				{
					// Example: data {removed: true} skips the join entirely. Data with no removed
					// field, or with removed false, goes on to join.
					if (( global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(result, "data", 1113806378, true), "removed") && global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(result, "data", 1113806378, true), "removed", 1929387936, true)) )) {
						break;
					}
					// The join gets true as its second argument. Then an updatePlayerClanRating
					// command with no arguments is queued on serverCommands, reached through the
					// clan module's context.
					this.context.modules.clan.applyClanJoin(global::haxe.lang.Runtime.getField(result, "data", 1113806378, true), true);
					this.context.modules.clan.context.serverCommands.changes.push(global::elravan.core.Change.ExecuteServerCommand("updatePlayerClanRating", new global::haxe.root.Array(new object[]{})));
					break;
				}
				
				
				default:
				{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}
			
		}
		
		/// <summary>
		/// Same layout; the wrapper key is the hash that useResult pairs with "getClan".
		/// </summary>
		public override void storeResult(object result) {
			global::haxe.root.Array path = new global::haxe.root.Array(new object[]{"self", "services", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true))});
			global::haxe.lang.DynamicObject value = default(global::haxe.lang.DynamicObject);
			object idField = global::haxe.lang.Runtime.getField(result, "id", 23515, true);
			string id = global::haxe.lang.Runtime.toString(idField);
			object typeField = global::haxe.lang.Runtime.getField(result, "type", 1292432058, true);
			string type = global::haxe.lang.Runtime.toString(typeField);
			global::haxe.lang.DynamicObject wrapped = default(global::haxe.lang.DynamicObject);
			object payload = global::haxe.lang.Runtime.getField(result, "data", 1113806378, true);
			wrapped = new global::haxe.lang.DynamicObject(new int[]{340072332}, new object[]{payload}, new int[]{}, new double[]{});
			object data = wrapped;
			value = new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, type}, new int[]{}, new double[]{});
			global::evtedor.Context ctx = this.context;
			ctx.storage._set(path, value);
		}
		
		/// <summary>
		/// Reads the stored entry, checks it is of kind getClan, and applies its payload. The time
		/// value is passed on even though applyResult does not read it.
		/// </summary>
		public override void useResult(string id, double time) {
			object data = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "services", id}));
			object service;
			if (( data != null )) {
				service = data;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			object getClanData = default(object);
			object serviceData = global::haxe.lang.Runtime.getField(service, "data", 1113806378, true);
			string kind = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(serviceData).__get(0));
			if (object.Equals(kind, "getClan")) {
				getClanData = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(service, "data", 1113806378, true), "getClan", 340072332, true);
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Невалидные данные для сервиса с id = ", id), ". Ожидается getClan"));
			}
			this.applyResult(time, getClanData);
		}
		
		/// <summary>
		/// Closures for the three methods this class declares or overrides; other names fall
		/// through to the base.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
				case 1057945732:
				{
					return ((object) (new global::haxe.lang.Closure(this, "useResult", 1057945732)) );
				}
				
				case 433885086:
				{
					return ((object) (new global::haxe.lang.Closure(this, "storeResult", 433885086)) );
				}
				
				case 1149184235:
				{
					return ((object) (new global::haxe.lang.Closure(this, "applyResult", 1149184235)) );
				}
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
				}
			}
		}
		
		
		/// <summary>
		/// Reflective path for storeResult and useResult, direct call for applyResult, base class
		/// for the rest.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, global::haxe.root.Array dynargs) {
			unchecked {
				switch (hash) {
				case 433885086:
				case 1057945732:
				{
					return global::haxe.lang.Runtime.slowCallField(this, @field, dynargs);
				}
				
				case 1149184235:
				{
					this.applyResult(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), dynargs.__get(1));
					break;
				}
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
				}
			}
			
			return default(object);
		}
		
	}
	
	
}


namespace evtedor.services {
	/// <summary>
	/// Keeps inbox messages at self.inboxMessages.&lt;message id&gt;. Each inbox result is stored
	/// as one message.
	/// </summary>
	public class InboxHandler : global::evtedor.EvtedorServiceHandler {
		public InboxHandler(global::haxe.lang.EmptyObject empty): base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		public InboxHandler(global::evtedor.Context context): base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.services.InboxHandler.__hx_ctor_evtedor_services_InboxHandler(this, context);
		}
		public static void __hx_ctor_evtedor_services_InboxHandler(global::evtedor.services.InboxHandler __hx_this, global::evtedor.Context context) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(__hx_this, context);
		}
		
		/// <summary>
		/// The whole payload is treated as a single message; time is not used.
		/// </summary>
		public virtual void applyResult(double time, object data) {
			this.addMessage(data);
		}
		
		/// <summary>
		/// Example: a message with id 5 is written to ["self", "inboxMessages", "5"]. The id is
		/// made a string, so 5 and "5" share one path.
		/// </summary>
		public virtual void addMessage(object message) {
			object messageId = global::haxe.lang.Runtime.getField(message, "id", 23515, true);
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "inboxMessages", global::haxe.lang.Runtime.toString(messageId)}), message);
		}
		
		/// <summary>
		/// Adds three sample messages with distinct ids. Each has two numeric fields; the second is
		/// time for the first message and time minus a fixed offset for the other two. The second
		/// and third also set an extra boolean field to true, and the third has type "chest" plus
		/// an extra string field.
		/// </summary>
		public virtual void testAddMessage(double time) {
			this.addMessage(new global::haxe.lang.DynamicObject(new int[]{23515, 272307608, 443337461, 1292432058, 1444097398, 1595738364}, new object[]{"hellofthemessage", "message1_title", "http://inbox.example:8080/inbox_locale.json", "message", "https://images.example/sample.jpg?w=490&h=179", "message1_desc"}, new int[]{344854356, 1291635725}, new double[]{300000, time}));
			this.addMessage(new global::haxe.lang.DynamicObject(new int[]{23515, 272307608, 443337461, 1292432058, 1444097398, 1595738364, 1727766774}, new object[]{"hellofthemessage2", "message1_title", "http://inbox.example:8080/inbox_locale.json", "message", "https://images.example/sample.jpg?w=490&h=179", "message1_desc", true}, new int[]{344854356, 1291635725}, new double[]{259200000, ( time - 172800000 )}));
			this.addMessage(new global::haxe.lang.DynamicObject(new int[]{23515, 272307608, 443337461, 1292432058, 1444097398, 1595738364, 1614650898, 1727766774}, new object[]{"hellofthemessage3", "message1_title", "http://inbox.example:8080/inbox_locale.json", "chest", "https://images.example/sample.jpg?w=490&h=179", "message1_desc", "silverChest", true}, new int[]{344854356, 1291635725}, new double[]{432000000, ( time - 345600000 )}));
		}
		
		/// <summary>
		/// Same layout; the wrapper key is the hash that useResult pairs with "inbox".
		/// </summary>
		public override void storeResult(object result) {
			global::haxe.root.Array path = new global::haxe.root.Array(new object[]{"self", "services", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true))});
			global::haxe.lang.DynamicObject value = default(global::haxe.lang.DynamicObject);
			object idField = global::haxe.lang.Runtime.getField(result, "id", 23515, true);
			string id = global::haxe.lang.Runtime.toString(idField);
			object typeField = global::haxe.lang.Runtime.getField(result, "type", 1292432058, true);
			string type = global::haxe.lang.Runtime.toString(typeField);
			global::haxe.lang.DynamicObject wrapped = default(global::haxe.lang.DynamicObject);
			object payload = global::haxe.lang.Runtime.getField(result, "data", 1113806378, true);
			wrapped = new global::haxe.lang.DynamicObject(new int[]{1041440582}, new object[]{payload}, new int[]{}, new double[]{});
			object data = wrapped;
			value = new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, type}, new int[]{}, new double[]{});
			global::evtedor.Context ctx = this.context;
			ctx.storage._set(path, value);
		}
		
		/// <summary>
		/// After the null and kind checks, the inbox payload is applied as one message.
		/// </summary>
		public override void useResult(string id, double time) {
			object data = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "services", id}));
			object service;
			if (( data != null )) {
				service = data;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			object inboxData = default(object);
			object serviceData = global::haxe.lang.Runtime.getField(service, "data", 1113806378, true);
			string kind = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(serviceData).__get(0));
			if (object.Equals(kind, "inbox")) {
				inboxData = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(service, "data", 1113806378, true), "inbox", 1041440582, true);
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Невалидные данные для сервиса с id = ", id), ". Ожидается inbox"));
			}
			this.applyResult(time, inboxData);
		}
		
		/// <summary>
		/// Exposes five methods by hash, including the two added here, addMessage and
		/// testAddMessage.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
				case 1057945732:
				{
					return ((object) (new global::haxe.lang.Closure(this, "useResult", 1057945732)) );
				}
				
				case 433885086:
				{
					return ((object) (new global::haxe.lang.Closure(this, "storeResult", 433885086)) );
				}
				
				case 562989208:
				{
					return ((object) (new global::haxe.lang.Closure(this, "testAddMessage", 562989208)) );
				}
				
				case 26960294:
				{
					return ((object) (new global::haxe.lang.Closure(this, "addMessage", 26960294)) );
				}
				
				case 1149184235:
				{
					return ((object) (new global::haxe.lang.Closure(this, "applyResult", 1149184235)) );
				}
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
				}
			}
		}
		
		
		/// <summary>
		/// testAddMessage gets its time converted to double, and addMessage gets its argument as it
		/// is. Both run directly and return null.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, global::haxe.root.Array dynargs) {
			unchecked {
				switch (hash) {
				case 433885086:
				case 1057945732:
				{
					return global::haxe.lang.Runtime.slowCallField(this, @field, dynargs);
				}
				
				case 562989208:
				{
					this.testAddMessage(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
					break;
				}
				
				case 26960294:
				{
					this.addMessage(dynargs.__get(0));
					break;
				}
				
				case 1149184235:
				{
					this.applyResult(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), dynargs.__get(1));
					break;
				}
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
				}
			}
			
			return default(object);
		}
		
	}
	
	
}


namespace evtedor.services {
	/// <summary>
	/// Handles "inviteLevelReward" results by moving an invited user's state in self.invites.users
	/// from 0 to 1, up to a cap set in defs.
	/// </summary>
	public class InviteLevelRewardServiceHandler : global::evtedor.EvtedorServiceHandler {
		public InviteLevelRewardServiceHandler(global::haxe.lang.EmptyObject empty): base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		public InviteLevelRewardServiceHandler(global::evtedor.Context context): base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.services.InviteLevelRewardServiceHandler.__hx_ctor_evtedor_services_InviteLevelRewardServiceHandler(this, context);
		}
		public static void __hx_ctor_evtedor_services_InviteLevelRewardServiceHandler(global::evtedor.services.InviteLevelRewardServiceHandler __hx_this, global::evtedor.Context context) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(__hx_this, context);
		}
		
		/// <summary>
		/// userId is read from the payload and converted to a string before lookup, so a numeric id
		/// matches a string key.
		/// </summary>
		public virtual void applyResult(double time, object data) {
			this.onInvitedPlayerReachedLevel(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "userId", 1106197254, true)));
		}
		
		/// <summary>
		/// self.invites.users maps user ids to integer states. This throws if the map is missing,
		/// if the user is not in it, or if the user's state is not 0.
		/// </summary>
		public virtual void onInvitedPlayerReachedLevel(string userId) {
			object storedUsers = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "invites", "users"}));
			object invitedUsersState;
			if (( storedUsers != null )) {
				invitedUsersState = storedUsers;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/services/InviteLevelRewardServiceHandler.hx:15: characters 20-66)");
			}
			if (!global::haxe.root.Reflect.hasField(invitedUsersState, userId)) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Игрок ", userId), " отсутствует в стейте"));
			}
			// A state of 1, 2 or any other non-zero value throws, so the same user can never be
			// set twice.
			if (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(invitedUsersState, userId)) != 0) {
				throw global::haxe.lang.HaxeException.wrap("Невозможно выдать награду за получение игроком уровня. Она ужа выдана или забрана.");
			}
			// The count covers every user in the map. This user's state is 0 at this point, so it
			// never adds to it.
			int invitedPlayersEvaluatedToday = 0;
			int index = 0;
			global::haxe.root.Array invitedPlayerIds = global::haxe.root.Reflect.fields(invitedUsersState);
			while (( index < invitedPlayerIds.length )) {
				object invitedPlayerId = invitedPlayerIds.__get(index);
				index = ( index + 1 );
				// Each user's state is sent to the trace log on every pass; this does not change
				// the count.
				global::haxe.Log.trace.__hx_invoke2_o(global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(invitedUsersState, global::haxe.lang.Runtime.toString(invitedPlayerId))), global::haxe.lang.Runtime.undefined, 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"onInvitedPlayerReachedLevel", "evtedor.services.InviteLevelRewardServiceHandler", "InviteLevelRewardServiceHandler.hx"}, new int[]{1981972957}, new double[]{24}));
				// Example: states {a: 1, b: 2, c: 0, u: 0} give a count of 2. With maxCount 2, u
				// stays 0; with maxCount 3, u becomes 1.
				if (( ( global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(invitedUsersState, global::haxe.lang.Runtime.toString(invitedPlayerId))) == 1 ) || ( global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(invitedUsersState, global::haxe.lang.Runtime.toString(invitedPlayerId))) == 2 ) )) {
					invitedPlayersEvaluatedToday = ( invitedPlayersEvaluatedToday + 1 );
				}
			}
			// Reaching the cap returns quietly, with no error and nothing written for this user.
			if (( invitedPlayersEvaluatedToday >= global::haxe.lang.Runtime.toInt(this.context.defs._get(new global::haxe.root.Array(new object[]{"invites", "maxCount"}))) )) {
				return;
			}
			// The written 1 is included in the count on later calls, so each reward given brings
			// the cap one step closer.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "invites", "users", userId}), 1);
		}
		
		/// <summary>
		/// Same layout; the wrapper key is the hash that useResult pairs with "inviteLevelReward".
		/// </summary>
		public override void storeResult(object result) {
			global::haxe.root.Array path = new global::haxe.root.Array(new object[]{"self", "services", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true))});
			global::haxe.lang.DynamicObject value = default(global::haxe.lang.DynamicObject);
			object idField = global::haxe.lang.Runtime.getField(result, "id", 23515, true);
			string id = global::haxe.lang.Runtime.toString(idField);
			object typeField = global::haxe.lang.Runtime.getField(result, "type", 1292432058, true);
			string type = global::haxe.lang.Runtime.toString(typeField);
			global::haxe.lang.DynamicObject wrapped = default(global::haxe.lang.DynamicObject);
			object payload = global::haxe.lang.Runtime.getField(result, "data", 1113806378, true);
			wrapped = new global::haxe.lang.DynamicObject(new int[]{332921034}, new object[]{payload}, new int[]{}, new double[]{});
			object data = wrapped;
			value = new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, type}, new int[]{}, new double[]{});
			global::evtedor.Context ctx = this.context;
			ctx.storage._set(path, value);
		}
		
		/// <summary>
		/// Reads the entry, checks it is of kind inviteLevelReward and hands its payload to
		/// applyResult. A missing entry throws "Value is null!".
		/// </summary>
		public override void useResult(string id, double time) {
			object data = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "services", id}));
			object service;
			if (( data != null )) {
				service = data;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			object inviteLevelRewardData = default(object);
			object serviceData = global::haxe.lang.Runtime.getField(service, "data", 1113806378, true);
			string kind = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(serviceData).__get(0));
			if (object.Equals(kind, "inviteLevelReward")) {
				inviteLevelRewardData = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(service, "data", 1113806378, true), "inviteLevelReward", 332921034, true);
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Невалидные данные для сервиса с id = ", id), ". Ожидается inviteLevelReward"));
			}
			this.applyResult(time, inviteLevelRewardData);
		}
		
		/// <summary>
		/// Also exposes onInvitedPlayerReachedLevel, so it can be fetched as a closure by its hash.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
				case 1057945732:
				{
					return ((object) (new global::haxe.lang.Closure(this, "useResult", 1057945732)) );
				}
				
				case 433885086:
				{
					return ((object) (new global::haxe.lang.Closure(this, "storeResult", 433885086)) );
				}
				
				case 214741199:
				{
					return ((object) (new global::haxe.lang.Closure(this, "onInvitedPlayerReachedLevel", 214741199)) );
				}
				
				case 1149184235:
				{
					return ((object) (new global::haxe.lang.Closure(this, "applyResult", 1149184235)) );
				}
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
				}
			}
		}
		
		
		/// <summary>
		/// onInvitedPlayerReachedLevel is called with its argument converted to string. applyResult
		/// converts its first argument to double, and anything unlisted goes to the base class.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, global::haxe.root.Array dynargs) {
			unchecked {
				switch (hash) {
				case 433885086:
				case 1057945732:
				{
					return global::haxe.lang.Runtime.slowCallField(this, @field, dynargs);
				}
				
				case 214741199:
				{
					this.onInvitedPlayerReachedLevel(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					break;
				}
				
				case 1149184235:
				{
					this.applyResult(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), dynargs.__get(1));
					break;
				}
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
				}
			}
			
			return default(object);
		}
		
	}
	
	
}
