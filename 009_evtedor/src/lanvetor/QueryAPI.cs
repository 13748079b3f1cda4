/*
 * Exposes read queries from a global::evtedor.Queries instance to C# callers and converts values
 * between the Haxe runtime and .NET types on the way in and out. Each public method sets
 * queries.context.storage.writeLock to true, calls the matching lower-camel-case method on
 * queries, and sets the flag back to false as soon as that call returns. It then converts the raw
 * result: Haxe anonymous objects become Dictionary<string,int> or wrapper classes, a Haxe Array
 * becomes a C# array, and primitives and strings pass through. If the call or the conversion
 * throws, the catch block records the exception in haxe.lang.Exceptions.exception, clears
 * writeLock and rethrows with the original stack.
 */
using System;
using System.Collections.Generic;

namespace lanvetor
{
	/// <summary>
	/// Holds no state of its own beyond the wrapped Queries object, and its methods are virtual, so
	/// a subclass can override a single query while keeping the rest. Each method lowers writeLock
	/// before it converts the result, so wrapper constructors and dictionary copies run with the
	/// flag already false.
	/// </summary>
	public class QueryAPI
	{
		/// <summary>
		/// Shared by every method: each one toggles queries.context.storage.writeLock and calls one
		/// method on this object. It is protected, so subclasses reach the same instance and the
		/// same flag.
		/// </summary>
		protected global::evtedor.Queries queries;
		
		/// <summary>
		/// Stores the given Queries object without checking it. If it is null, every later method
		/// throws NullReferenceException on its first line, where it reads queries.context to raise
		/// writeLock.
		/// </summary>
		public QueryAPI(global::evtedor.Queries queries)
		{
			this.queries = queries;
		}
		
		/// <summary>
		/// Passes the five arguments unchanged to queries.createFakeMapItemObject. A non-null raw
		/// result becomes a MapItem through ChildClassFactory, which is given the full type name as
		/// a string, and a null raw result gives null. That string is not tied to the MapItem type
		/// when the project builds, so renaming or moving the class leaves a stale name here.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.MapItem CreateFakeMapItemObject(int itemId,  string defId,  int x,  int y,  string slotId)
		{
			// Raised before the arguments are copied and before the call, so the whole query runs
			// with the storage flag set. The two resets are after the call and in the catch block.
			queries.context.storage.writeLock = true;
			int __itemId_220 = itemId;
			string __defId_221 = defId;
			int __x_222 = x;
			int __y_223 = y;
			string __slotId_224 = slotId;
			try {
				object __temp_stmt480 = null;
				object __temp_callResult481 = queries.createFakeMapItemObject(__itemId_220, __defId_221, __x_222, __y_223, __slotId_224);
				// Cleared straight after the call returns and before the wrapper is built, so the
				// factory call below runs with the flag already down.
				queries.context.storage.writeLock = false;
				if (__temp_callResult481 != null)
				{
					// The cast throws InvalidCastException if the factory returns an object that
					// is not a MapItem. That exception goes to the catch block below, which clears
					// the flag again and rethrows.
					__temp_stmt480 = ((lanvetor.evtedor.gameData.MapItem) (ChildClassFactory.create<object>("lanvetor.evtedor.gameData.MapItem", __temp_callResult481)) );
				}
				else
				{
					__temp_stmt480 = null;
				}
				
				return ((lanvetor.evtedor.gameData.MapItem) (__temp_stmt480) );
			}
			catch (global::System.Exception __temp_catchallException488) {
				// The exception is stored in the shared haxe.lang.Exceptions.exception slot before
				// the flag is reset, so the slot holds this failure once the rethrow reaches the
				// caller.
				haxe.lang.Exceptions.exception = __temp_catchallException488;
				object __temp_e489 = __temp_catchallException488;
				if (__temp_e489 is haxe.lang.HaxeException) {
					__temp_e489 = ((haxe.lang.HaxeException) (__temp_catchallException488) ).obj;
				}
				object e = ((object) (__temp_e489) );
				// Resets the flag on the failure path. Without this line, a query that throws
				// would leave writeLock true for every later call through the same storage.
				queries.context.storage.writeLock = false;
				// A bare throw rethrows the same exception object with its stack trace, so the
				// caller sees the HaxeException or .NET exception raised inside the query and not
				// a new one.
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Forwards exp to queries.getLevel and returns the int unchanged. No range check is made
		/// here, so zero or negative exp reaches the query as given.
		/// </summary>
		public virtual int GetLevel(int exp)
		{
			queries.context.storage.writeLock = true;
			int __exp_94 = exp;
			try {
				int __temp_callResult484 = queries.getLevel(__exp_94);
				queries.context.storage.writeLock = false;
				return __temp_callResult484;
			}
			catch (global::System.Exception __temp_catchallException491) {
				haxe.lang.Exceptions.exception = __temp_catchallException491;
				object __temp_e492 = __temp_catchallException491;
				if (__temp_e492 is haxe.lang.HaxeException) {
					__temp_e492 = ((haxe.lang.HaxeException) (__temp_catchallException491) ).obj;
				}
				object e = ((object) (__temp_e492) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Takes no arguments and returns the string from queries.getTimeZone after lowering
		/// writeLock.
		/// </summary>
		public virtual string GetTimeZone()
		{
			queries.context.storage.writeLock = true;
			try {
				string __temp_callResult487 = queries.getTimeZone();
				queries.context.storage.writeLock = false;
				// Both branches return the same value: a non-null string passes through, and a
				// null result comes back as null. Callers therefore have to handle null
				// themselves.
				if (! string.Equals(( (string) (__temp_callResult487) ), ((string) (null) )))
				{
					return __temp_callResult487;
				}
				
				return ((string) (null) );
			}
			catch (global::System.Exception __temp_catchallException494) {
				haxe.lang.Exceptions.exception = __temp_catchallException494;
				object __temp_e495 = __temp_catchallException494;
				if (__temp_e495 is haxe.lang.HaxeException) {
					__temp_e495 = ((haxe.lang.HaxeException) (__temp_catchallException494) ).obj;
				}
				object e = ((object) (__temp_e495) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Passes resourceType to queries.getResourceLimit and returns the int as is. A null or
		/// unknown type string is forwarded without any check in this method, so how that case is
		/// handled depends on the query.
		/// </summary>
		public virtual int GetResourceLimit(string resourceType)
		{
			queries.context.storage.writeLock = true;
			string __resourceType_71 = resourceType;
			try {
				int __temp_callResult490 = queries.getResourceLimit(__resourceType_71);
				queries.context.storage.writeLock = false;
				return __temp_callResult490;
			}
			catch (global::System.Exception __temp_catchallException497) {
				haxe.lang.Exceptions.exception = __temp_catchallException497;
				object __temp_e498 = __temp_catchallException497;
				if (__temp_e498 is haxe.lang.HaxeException) {
					__temp_e498 = ((haxe.lang.HaxeException) (__temp_catchallException497) ).obj;
				}
				object e = ((object) (__temp_e498) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Calls queries.getSpeedUpCost with remainTime and duration and copies the returned Haxe
		/// object into a Dictionary&lt;string,int&gt; with one entry per field. For example, a raw
		/// object with fields a = 3 and b = 7 becomes {"a": 3, "b": 7}. A null raw result gives
		/// null, not an empty dictionary.
		/// </summary>
		public virtual System.Collections.Generic.Dictionary<string, int> GetSpeedUpCost(int remainTime,  int duration)
		{
			queries.context.storage.writeLock = true;
			int __remainTime_1777 = remainTime;
			int __duration_1778 = duration;
			try {
				object __temp_stmt500 = null;
				object __temp_callResult501 = queries.getSpeedUpCost(__remainTime_1777, __duration_1778);
				queries.context.storage.writeLock = false;
				if (__temp_callResult501 != null)
				{
					object __temp_odecl502 = __temp_callResult501;
					// A new dictionary is built on every call and holds plain int copies, so the
					// caller can change it without touching the query's object.
					System.Collections.Generic.Dictionary<string, int> tmp = new System.Collections.Generic.Dictionary<string, int>();
					{
						int _g1 = 0;
						// Reflect.fields returns the raw object's field names as a Haxe Array. The
						// loop walks it by index, so _g1 runs from 0 to length - 1 and an object
						// with no fields leaves the dictionary empty.
						haxe.root.Array _g = haxe.root.Reflect.fields(__temp_odecl502);
						while (_g1 < _g.length)
						{
							string key = haxe.lang.Runtime.toString(_g.__get(_g1));
							_g1++;
							// Each value goes through haxe.lang.Runtime.toInt before it is stored.
							// Dictionary.Add throws ArgumentException if a key is already present,
							// and the catch block then clears the flag and rethrows.
							tmp.Add(global::System.Convert.ToString(key), haxe.lang.Runtime.toInt(haxe.root.Reflect.field(__temp_odecl502, key)));
						}
						
					}
					
					__temp_stmt500 = tmp;
				}
				else
				{
					__temp_stmt500 = null;
				}
				
				return ((System.Collections.Generic.Dictionary<string, int>) (__temp_stmt500) );
			}
			catch (global::System.Exception __temp_catchallException503) {
				haxe.lang.Exceptions.exception = __temp_catchallException503;
				object __temp_e504 = __temp_catchallException503;
				if (__temp_e504 is haxe.lang.HaxeException) {
					__temp_e504 = ((haxe.lang.HaxeException) (__temp_catchallException503) ).obj;
				}
				object e = ((object) (__temp_e504) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Converts a resource map in both directions. The input dictionary is copied into a Haxe
		/// DynamicObject and passed to queries.getResourcesCost, and the object that comes back is
		/// copied into a new Dictionary&lt;string,int&gt;. An empty input becomes an object with no
		/// fields, and a null result yields null.
		/// </summary>
		public virtual System.Collections.Generic.Dictionary<string, int> GetResourcesCost(System.Collections.Generic.Dictionary<string, int> cost)
		{
			queries.context.storage.writeLock = true;
			// The DynamicObject starts from four empty arrays, so it has no fields until the loop
			// below adds one per dictionary entry.
			object __temp_odecl505 = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			{
				// This copy runs after writeLock is raised but before the try block is entered. A
				// null cost throws NullReferenceException at GetEnumerator.
				System.Collections.Generic.Dictionary<string, int>.Enumerator _tmp_g_it3 = cost.GetEnumerator();
				while (_tmp_g_it3.MoveNext())
				{
					System.Collections.Generic.KeyValuePair<string, int> key = _tmp_g_it3.Current;
					// Each int value is boxed to object and set as a field named by its key, so
					// {"a": 2} becomes an object whose field a holds 2.
					haxe.root.Reflect.setField(__temp_odecl505, key.Key, ((object) (key.Value) ));
				}
				
			}
			
			try {
				object __temp_stmt507 = null;
				// The query receives the converted object, not the caller's dictionary, so nothing
				// the query does to its argument shows up in cost.
				object __temp_callResult508 = queries.getResourcesCost(__temp_odecl505);
				queries.context.storage.writeLock = false;
				if (__temp_callResult508 != null)
				{
					object __temp_odecl509 = __temp_callResult508;
					System.Collections.Generic.Dictionary<string, int> tmp = new System.Collections.Generic.Dictionary<string, int>();
					{
						int _g1 = 0;
						haxe.root.Array _g = haxe.root.Reflect.fields(__temp_odecl509);
						while (_g1 < _g.length)
						{
							string key = haxe.lang.Runtime.toString(_g.__get(_g1));
							_g1++;
							// The same field-to-entry copy as in GetSpeedUpCost: every field name
							// becomes a key, and every value is converted with Runtime.toInt.
							tmp.Add(global::System.Convert.ToString(key), haxe.lang.Runtime.toInt(haxe.root.Reflect.field(__temp_odecl509, key)));
						}
						
					}
					
					__temp_stmt507 = tmp;
				}
				else
				{
					__temp_stmt507 = null;
				}
				
				return ((System.Collections.Generic.Dictionary<string, int>) (__temp_stmt507) );
			}
			catch (global::System.Exception __temp_catchallException510) {
				haxe.lang.Exceptions.exception = __temp_catchallException510;
				object __temp_e511 = __temp_catchallException510;
				if (__temp_e511 is haxe.lang.HaxeException) {
					__temp_e511 = ((haxe.lang.HaxeException) (__temp_catchallException510) ).obj;
				}
				object e = ((object) (__temp_e511) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Forwards the attack id, squad id and unit id to queries.calculateClanWarUnitRecruit. A
		/// non-null raw result is wrapped by constructing ReturnType_calculateClanWarUnitRecruit
		/// directly, with no lookup of the type by name, and null stays null.
		/// </summary>
		public virtual lanvetor.evtedor.queries.ReturnType_calculateClanWarUnitRecruit CalculateClanWarUnitRecruit(int attackId,  int squadId,  string unitId)
		{
			queries.context.storage.writeLock = true;
			int __attackId_0 = attackId;
			int __squadId_1 = squadId;
			string __unitId_2 = unitId;
			try {
				object __temp_stmt512 = null;
				object __temp_callResult513 = queries.calculateClanWarUnitRecruit(__attackId_0, __squadId_1, __unitId_2);
				queries.context.storage.writeLock = false;
				if (__temp_callResult513 != null)
				{
					// The wrapper is constructed after writeLock is cleared, so any work in its
					// constructor happens outside the span the flag covers. If the constructor
					// throws, the catch block below still runs.
					__temp_stmt512 = new lanvetor.evtedor.queries.ReturnType_calculateClanWarUnitRecruit(__temp_callResult513);
				}
				else
				{
					__temp_stmt512 = null;
				}
				
				return ((lanvetor.evtedor.queries.ReturnType_calculateClanWarUnitRecruit) (__temp_stmt512) );
			}
			catch (global::System.Exception __temp_catchallException514) {
				haxe.lang.Exceptions.exception = __temp_catchallException514;
				object __temp_e515 = __temp_catchallException514;
				if (__temp_e515 is haxe.lang.HaxeException) {
					__temp_e515 = ((haxe.lang.HaxeException) (__temp_catchallException514) ).obj;
				}
				object e = ((object) (__temp_e515) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Calls queries.calculateUnitRecruitCost with groundId, unitDefId and the instant flag,
		/// then converts the result to a Dictionary&lt;string,int&gt; in the same way as
		/// GetSpeedUpCost. The bool is forwarded and not inspected here.
		/// </summary>
		public virtual System.Collections.Generic.Dictionary<string, int> CalculateUnitRecruitCost(int groundId,  string unitDefId,  bool instant)
		{
			queries.context.storage.writeLock = true;
			int __groundId_1230 = groundId;
			string __unitDefId_1231 = unitDefId;
			bool __instant_1232 = instant;
			try {
				object __temp_stmt516 = null;
				object __temp_callResult517 = queries.calculateUnitRecruitCost(__groundId_1230, __unitDefId_1231, __instant_1232);
				queries.context.storage.writeLock = false;
				if (__temp_callResult517 != null)
				{
					object __temp_odecl518 = __temp_callResult517;
					System.Collections.Generic.Dictionary<string, int> tmp = new System.Collections.Generic.Dictionary<string, int>();
					{
						int _g1 = 0;
						// A raw result with no fields gives an empty dictionary, not null. Only a
						// null raw result returns null.
						haxe.root.Array _g = haxe.root.Reflect.fields(__temp_odecl518);
						while (_g1 < _g.length)
						{
							string key = haxe.lang.Runtime.toString(_g.__get(_g1));
							_g1++;
							tmp.Add(global::System.Convert.ToString(key), haxe.lang.Runtime.toInt(haxe.root.Reflect.field(__temp_odecl518, key)));
						}
						
					}
					
					__temp_stmt516 = tmp;
				}
				else
				{
					__temp_stmt516 = null;
				}
				
				return ((System.Collections.Generic.Dictionary<string, int>) (__temp_stmt516) );
			}
			catch (global::System.Exception __temp_catchallException519) {
				haxe.lang.Exceptions.exception = __temp_catchallException519;
				object __temp_e520 = __temp_catchallException519;
				if (__temp_e520 is haxe.lang.HaxeException) {
					__temp_e520 = ((haxe.lang.HaxeException) (__temp_catchallException519) ).obj;
				}
				object e = ((object) (__temp_e520) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the bool from queries.isStorageFilledFor for resType and value. Because bool is
		/// a value type, there is no null result to map, and a throwing query is the only other
		/// outcome.
		/// </summary>
		public virtual bool IsStorageFilledFor(string resType,  int value)
		{
			queries.context.storage.writeLock = true;
			string __resType_52 = resType;
			int __value_53 = value;
			try {
				bool __temp_callResult522 = queries.isStorageFilledFor(__resType_52, __value_53);
				queries.context.storage.writeLock = false;
				return __temp_callResult522;
			}
			catch (global::System.Exception __temp_catchallException524) {
				haxe.lang.Exceptions.exception = __temp_catchallException524;
				object __temp_e525 = __temp_catchallException524;
				if (__temp_e525 is haxe.lang.HaxeException) {
					__temp_e525 = ((haxe.lang.HaxeException) (__temp_catchallException524) ).obj;
				}
				object e = ((object) (__temp_e525) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Takes no arguments, so the answer from queries.isPrimaryOwnedMap comes entirely from
		/// state reachable through queries.
		/// </summary>
		public virtual bool IsPrimaryOwnedMap()
		{
			queries.context.storage.writeLock = true;
			try {
				bool __temp_callResult527 = queries.isPrimaryOwnedMap();
				queries.context.storage.writeLock = false;
				return __temp_callResult527;
			}
			catch (global::System.Exception __temp_catchallException529) {
				haxe.lang.Exceptions.exception = __temp_catchallException529;
				object __temp_e530 = __temp_catchallException529;
				if (__temp_e530 is haxe.lang.HaxeException) {
					__temp_e530 = ((haxe.lang.HaxeException) (__temp_catchallException529) ).obj;
				}
				object e = ((object) (__temp_e530) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Forwards cellId to queries.isCellLocked and returns its bool. A null id is passed on as
		/// null.
		/// </summary>
		public virtual bool IsCellLocked(string cellId)
		{
			queries.context.storage.writeLock = true;
			string __cellId_84 = cellId;
			try {
				bool __temp_callResult532 = queries.isCellLocked(__cellId_84);
				queries.context.storage.writeLock = false;
				return __temp_callResult532;
			}
			catch (global::System.Exception __temp_catchallException534) {
				haxe.lang.Exceptions.exception = __temp_catchallException534;
				object __temp_e535 = __temp_catchallException534;
				if (__temp_e535 is haxe.lang.HaxeException) {
					__temp_e535 = ((haxe.lang.HaxeException) (__temp_catchallException534) ).obj;
				}
				object e = ((object) (__temp_e535) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Same shape as IsCellLocked, but it calls queries.isCellBuyable. The two flags come from
		/// separate queries, so this class does not tie one to the other.
		/// </summary>
		public virtual bool IsCellBuyable(string cellId)
		{
			queries.context.storage.writeLock = true;
			string __cellId_1238 = cellId;
			try {
				bool __temp_callResult537 = queries.isCellBuyable(__cellId_1238);
				queries.context.storage.writeLock = false;
				return __temp_callResult537;
			}
			catch (global::System.Exception __temp_catchallException539) {
				haxe.lang.Exceptions.exception = __temp_catchallException539;
				object __temp_e540 = __temp_catchallException539;
				if (__temp_e540 is haxe.lang.HaxeException) {
					__temp_e540 = ((haxe.lang.HaxeException) (__temp_catchallException539) ).obj;
				}
				object e = ((object) (__temp_e540) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Parameterless int query: it raises the flag, reads queries.getMineLevel, lowers the flag
		/// and returns the value unchanged.
		/// </summary>
		public virtual int GetMineLevel()
		{
			queries.context.storage.writeLock = true;
			try {
				int __temp_callResult542 = queries.getMineLevel();
				queries.context.storage.writeLock = false;
				return __temp_callResult542;
			}
			catch (global::System.Exception __temp_catchallException544) {
				haxe.lang.Exceptions.exception = __temp_catchallException544;
				object __temp_e545 = __temp_catchallException544;
				if (__temp_e545 is haxe.lang.HaxeException) {
					__temp_e545 = ((haxe.lang.HaxeException) (__temp_catchallException544) ).obj;
				}
				object e = ((object) (__temp_e545) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the double from queries.calculateSkillPower. CalculateSkillPowerForView takes
		/// the same two arguments but calls a different query that returns int, so the two results
		/// can differ and neither is derived from the other here.
		/// </summary>
		public virtual double CalculateSkillPower(string skillId,  int fusionCounter)
		{
			queries.context.storage.writeLock = true;
			string __skillId_46 = skillId;
			int __fusionCounter_47 = fusionCounter;
			try {
				double __temp_callResult547 = queries.calculateSkillPower(__skillId_46, __fusionCounter_47);
				queries.context.storage.writeLock = false;
				return __temp_callResult547;
			}
			catch (global::System.Exception __temp_catchallException549) {
				haxe.lang.Exceptions.exception = __temp_catchallException549;
				object __temp_e550 = __temp_catchallException549;
				if (__temp_e550 is haxe.lang.HaxeException) {
					__temp_e550 = ((haxe.lang.HaxeException) (__temp_catchallException549) ).obj;
				}
				object e = ((object) (__temp_e550) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Forwards skillId and fusionCounter to queries.calculateSkillPowerForView and returns its
		/// int. No rounding of the double variant happens in this class.
		/// </summary>
		public virtual int CalculateSkillPowerForView(string skillId,  int fusionCounter)
		{
			queries.context.storage.writeLock = true;
			string __skillId_911 = skillId;
			int __fusionCounter_912 = fusionCounter;
			try {
				int __temp_callResult552 = queries.calculateSkillPowerForView(__skillId_911, __fusionCounter_912);
				queries.context.storage.writeLock = false;
				return __temp_callResult552;
			}
			catch (global::System.Exception __temp_catchallException554) {
				haxe.lang.Exceptions.exception = __temp_catchallException554;
				object __temp_e555 = __temp_catchallException554;
				if (__temp_e555 is haxe.lang.HaxeException) {
					__temp_e555 = ((haxe.lang.HaxeException) (__temp_catchallException554) ).obj;
				}
				object e = ((object) (__temp_e555) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Passes defId, level and fusionCounter to queries.calculateHeroStats and wraps a non-null
		/// result in a new ReturnType_calculateHeroStats. A null result gives null, so callers must
		/// check before reading stats.
		/// </summary>
		public virtual lanvetor.evtedor.queries.ReturnType_calculateHeroStats CalculateHeroStats(string defId,  int level,  int fusionCounter)
		{
			queries.context.storage.writeLock = true;
			string __defId_934 = defId;
			int __level_935 = level;
			int __fusionCounter_936 = fusionCounter;
			try {
				object __temp_stmt556 = null;
				object __temp_callResult557 = queries.calculateHeroStats(__defId_934, __level_935, __fusionCounter_936);
				queries.context.storage.writeLock = false;
				if (__temp_callResult557 != null)
				{
					__temp_stmt556 = new lanvetor.evtedor.queries.ReturnType_calculateHeroStats(__temp_callResult557);
				}
				else
				{
					__temp_stmt556 = null;
				}
				
				return ((lanvetor.evtedor.queries.ReturnType_calculateHeroStats) (__temp_stmt556) );
			}
			catch (global::System.Exception __temp_catchallException558) {
				haxe.lang.Exceptions.exception = __temp_catchallException558;
				object __temp_e559 = __temp_catchallException558;
				if (__temp_e559 is haxe.lang.HaxeException) {
					__temp_e559 = ((haxe.lang.HaxeException) (__temp_catchallException558) ).obj;
				}
				object e = ((object) (__temp_e559) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Converts the object returned by queries.calculateCellRewardResourceWithBonus for cellId
		/// into a Dictionary&lt;string,int&gt;, one entry per field. A null result gives null, and
		/// an object with no fields gives an empty dictionary.
		/// </summary>
		public virtual System.Collections.Generic.Dictionary<string, int> CalculateCellRewardResourceWithBonus(string cellId)
		{
			queries.context.storage.writeLock = true;
			string __cellId_20 = cellId;
			try {
				object __temp_stmt560 = null;
				object __temp_callResult561 = queries.calculateCellRewardResourceWithBonus(__cellId_20);
				queries.context.storage.writeLock = false;
				if (__temp_callResult561 != null)
				{
					object __temp_odecl562 = __temp_callResult561;
					System.Collections.Generic.Dictionary<string, int> tmp = new System.Collections.Generic.Dictionary<string, int>();
					{
						int _g1 = 0;
						haxe.root.Array _g = haxe.root.Reflect.fields(__temp_odecl562);
						while (_g1 < _g.length)
						{
							string key = haxe.lang.Runtime.toString(_g.__get(_g1));
							_g1++;
							// Keys go through Runtime.toString and then Convert.ToString before
							// they are stored, and values go through Runtime.toInt.
							tmp.Add(global::System.Convert.ToString(key), haxe.lang.Runtime.toInt(haxe.root.Reflect.field(__temp_odecl562, key)));
						}
						
					}
					
					__temp_stmt560 = tmp;
				}
				else
				{
					__temp_stmt560 = null;
				}
				
				return ((System.Collections.Generic.Dictionary<string, int>) (__temp_stmt560) );
			}
			catch (global::System.Exception __temp_catchallException563) {
				haxe.lang.Exceptions.exception = __temp_catchallException563;
				object __temp_e564 = __temp_catchallException563;
				if (__temp_e564 is haxe.lang.HaxeException) {
					__temp_e564 = ((haxe.lang.HaxeException) (__temp_catchallException563) ).obj;
				}
				object e = ((object) (__temp_e564) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Same conversion as CalculateCellRewardResourceWithBonus, but keyed by an int
		/// battleReportId and backed by queries.calculateBattleReportRewardResourceWithBonus.
		/// </summary>
		public virtual System.Collections.Generic.Dictionary<string, int> CalculateBattleReportRewardResourceWithBonus(int battleReportId)
		{
			queries.context.storage.writeLock = true;
			int __battleReportId_85 = battleReportId;
			try {
				object __temp_stmt565 = null;
				object __temp_callResult566 = queries.calculateBattleReportRewardResourceWithBonus(__battleReportId_85);
				queries.context.storage.writeLock = false;
				if (__temp_callResult566 != null)
				{
					object __temp_odecl567 = __temp_callResult566;
					System.Collections.Generic.Dictionary<string, int> tmp = new System.Collections.Generic.Dictionary<string, int>();
					{
						int _g1 = 0;
						haxe.root.Array _g = haxe.root.Reflect.fields(__temp_odecl567);
						while (_g1 < _g.length)
						{
							string key = haxe.lang.Runtime.toString(_g.__get(_g1));
							_g1++;
							// Each field of the raw reward object becomes one entry. For fields x
							// = 10 and y = 0, the result is {"x": 10, "y": 0}, and a zero value is
							// kept, not dropped.
							tmp.Add(global::System.Convert.ToString(key), haxe.lang.Runtime.toInt(haxe.root.Reflect.field(__temp_odecl567, key)));
						}
						
					}
					
					__temp_stmt565 = tmp;
				}
				else
				{
					__temp_stmt565 = null;
				}
				
				return ((System.Collections.Generic.Dictionary<string, int>) (__temp_stmt565) );
			}
			catch (global::System.Exception __temp_catchallException568) {
				haxe.lang.Exceptions.exception = __temp_catchallException568;
				object __temp_e569 = __temp_catchallException568;
				if (__temp_e569 is haxe.lang.HaxeException) {
					__temp_e569 = ((haxe.lang.HaxeException) (__temp_catchallException568) ).obj;
				}
				object e = ((object) (__temp_e569) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the int from queries.getOwnedZonesCount with nothing passed in.
		/// </summary>
		public virtual int GetOwnedZonesCount()
		{
			queries.context.storage.writeLock = true;
			try {
				int __temp_callResult571 = queries.getOwnedZonesCount();
				queries.context.storage.writeLock = false;
				return __temp_callResult571;
			}
			catch (global::System.Exception __temp_catchallException573) {
				haxe.lang.Exceptions.exception = __temp_catchallException573;
				object __temp_e574 = __temp_catchallException573;
				if (__temp_e574 is haxe.lang.HaxeException) {
					__temp_e574 = ((haxe.lang.HaxeException) (__temp_catchallException573) ).obj;
				}
				object e = ((object) (__temp_e574) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Forwards zonesCount to queries.getGoldTributeRate. The count is not validated here, so
		/// zero or negative values reach the query.
		/// </summary>
		public virtual int GetGoldTributeRate(int zonesCount)
		{
			queries.context.storage.writeLock = true;
			int __zonesCount_123 = zonesCount;
			try {
				int __temp_callResult576 = queries.getGoldTributeRate(__zonesCount_123);
				queries.context.storage.writeLock = false;
				return __temp_callResult576;
			}
			catch (global::System.Exception __temp_catchallException578) {
				haxe.lang.Exceptions.exception = __temp_catchallException578;
				object __temp_e579 = __temp_catchallException578;
				if (__temp_e579 is haxe.lang.HaxeException) {
					__temp_e579 = ((haxe.lang.HaxeException) (__temp_catchallException578) ).obj;
				}
				object e = ((object) (__temp_e579) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Forwards the type string to queries.getResTributeRate and returns its int unchanged.
		/// </summary>
		public virtual int GetResTributeRate(string type)
		{
			queries.context.storage.writeLock = true;
			string __type_124 = type;
			try {
				int __temp_callResult581 = queries.getResTributeRate(__type_124);
				queries.context.storage.writeLock = false;
				return __temp_callResult581;
			}
			catch (global::System.Exception __temp_catchallException583) {
				haxe.lang.Exceptions.exception = __temp_catchallException583;
				object __temp_e584 = __temp_catchallException583;
				if (__temp_e584 is haxe.lang.HaxeException) {
					__temp_e584 = ((haxe.lang.HaxeException) (__temp_catchallException583) ).obj;
				}
				object e = ((object) (__temp_e584) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Converts two inputs before calling queries.calculateHeroBoost: the consumables
		/// dictionary becomes a Haxe DynamicObject and the heroes string array becomes a Haxe
		/// Array. A non-null raw result is wrapped in ReturnType_calculateHeroBoost, and a null
		/// result gives null.
		/// </summary>
		public virtual lanvetor.evtedor.queries.ReturnType_calculateHeroBoost CalculateHeroBoost(string heroId,  System.Collections.Generic.Dictionary<string, int> consumables,  string[] heroes)
		{
			queries.context.storage.writeLock = true;
			string __heroId_30 = heroId;
			object __temp_odecl585 = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			{
				System.Collections.Generic.Dictionary<string, int>.Enumerator _tmp_g_it3 = consumables.GetEnumerator();
				while (_tmp_g_it3.MoveNext())
				{
					System.Collections.Generic.KeyValuePair<string, int> key = _tmp_g_it3.Current;
					// One field per consumable, holding the boxed int count, so {"c": 4} becomes
					// an object with field c = 4. A null consumables dictionary throws
					// NullReferenceException at GetEnumerator.
					haxe.root.Reflect.setField(__temp_odecl585, key.Key, ((object) (key.Value) ));
				}
				
			}
			
			object __consumables_31 = __temp_odecl585;
			// The Haxe Array is created with heroes.Length slots, and each element is set at the
			// same index. For {"h1", "h2"}, the array gets length 2 with h1 at 0 and h2 at 1. A
			// null heroes array throws NullReferenceException at heroes.Length.
			haxe.root.Array __temp_arrayCoerce586 = new global::haxe.root.Array(new object[heroes.Length]);
			{
				int _g = 0;
				while (_g < heroes.Length)
				{
					int i = _g++;
					__temp_arrayCoerce586.__set(i, heroes[i]);
				}
				
			}
			
			haxe.root.Array __heroes_32 = __temp_arrayCoerce586;
			try {
				object __temp_stmt587 = null;
				// Both conversions are complete and the lock is already raised when this call
				// runs, and the query sees only the converted copies.
				object __temp_callResult588 = queries.calculateHeroBoost(__heroId_30, __consumables_31, __heroes_32);
				queries.context.storage.writeLock = false;
				if (__temp_callResult588 != null)
				{
					__temp_stmt587 = new lanvetor.evtedor.queries.ReturnType_calculateHeroBoost(__temp_callResult588);
				}
				else
				{
					__temp_stmt587 = null;
				}
				
				return ((lanvetor.evtedor.queries.ReturnType_calculateHeroBoost) (__temp_stmt587) );
			}
			catch (global::System.Exception __temp_catchallException589) {
				haxe.lang.Exceptions.exception = __temp_catchallException589;
				object __temp_e590 = __temp_catchallException589;
				if (__temp_e590 is haxe.lang.HaxeException) {
					__temp_e590 = ((haxe.lang.HaxeException) (__temp_catchallException589) ).obj;
				}
				object e = ((object) (__temp_e590) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Forwards heroId to queries.calculateHeroSacrificeExp and returns its int as is.
		/// </summary>
		public virtual int CalculateHeroSacrificeExp(string heroId)
		{
			queries.context.storage.writeLock = true;
			string __heroId_481 = heroId;
			try {
				int __temp_callResult592 = queries.calculateHeroSacrificeExp(__heroId_481);
				queries.context.storage.writeLock = false;
				return __temp_callResult592;
			}
			catch (global::System.Exception __temp_catchallException594) {
				haxe.lang.Exceptions.exception = __temp_catchallException594;
				object __temp_e595 = __temp_catchallException594;
				if (__temp_e595 is haxe.lang.HaxeException) {
					__temp_e595 = ((haxe.lang.HaxeException) (__temp_catchallException594) ).obj;
				}
				object e = ((object) (__temp_e595) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// The time value is a double passed through unchanged. This class never reads a clock, so
		/// the caller chooses the moment at which the remaining time of the buff is evaluated.
		/// </summary>
		public virtual double GetFirstActiveBuffOfTypeTimeLeft(string buffType,  double time)
		{
			queries.context.storage.writeLock = true;
			string __buffType_1481 = buffType;
			double __time_1482 = time;
			try {
				double __temp_callResult597 = queries.getFirstActiveBuffOfTypeTimeLeft(__buffType_1481, __time_1482);
				queries.context.storage.writeLock = false;
				return __temp_callResult597;
			}
			catch (global::System.Exception __temp_catchallException599) {
				haxe.lang.Exceptions.exception = __temp_catchallException599;
				object __temp_e600 = __temp_catchallException599;
				if (__temp_e600 is haxe.lang.HaxeException) {
					__temp_e600 = ((haxe.lang.HaxeException) (__temp_catchallException599) ).obj;
				}
				object e = ((object) (__temp_e600) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the bool from queries.isBuffOfTypeActive for buffType at the caller-supplied
		/// time. GetFirstActiveBuffOfTypeTimeLeft takes the same two arguments but calls a separate
		/// query, so this class does not derive one answer from the other.
		/// </summary>
		public virtual bool IsBuffOfTypeActive(string buffType,  double time)
		{
			queries.context.storage.writeLock = true;
			string __buffType_1535 = buffType;
			double __time_1536 = time;
			try {
				bool __temp_callResult602 = queries.isBuffOfTypeActive(__buffType_1535, __time_1536);
				queries.context.storage.writeLock = false;
				return __temp_callResult602;
			}
			catch (global::System.Exception __temp_catchallException604) {
				haxe.lang.Exceptions.exception = __temp_catchallException604;
				object __temp_e605 = __temp_catchallException604;
				if (__temp_e605 is haxe.lang.HaxeException) {
					__temp_e605 = ((haxe.lang.HaxeException) (__temp_catchallException604) ).obj;
				}
				object e = ((object) (__temp_e605) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Evaluates queries.getCurrentSale at the given time and wraps a non-null result in a new
		/// SaleDef. A null result gives null.
		/// </summary>
		public virtual lanvetor.evtedor.defData.SaleDef GetCurrentSale(double time)
		{
			queries.context.storage.writeLock = true;
			double __time_144 = time;
			try {
				object __temp_stmt606 = null;
				object __temp_callResult607 = queries.getCurrentSale(__time_144);
				queries.context.storage.writeLock = false;
				if (__temp_callResult607 != null)
				{
					__temp_stmt606 = new lanvetor.evtedor.defData.SaleDef(__temp_callResult607);
				}
				else
				{
					__temp_stmt606 = null;
				}
				
				return ((lanvetor.evtedor.defData.SaleDef) (__temp_stmt606) );
			}
			catch (global::System.Exception __temp_catchallException608) {
				haxe.lang.Exceptions.exception = __temp_catchallException608;
				object __temp_e609 = __temp_catchallException608;
				if (__temp_e609 is haxe.lang.HaxeException) {
					__temp_e609 = ((haxe.lang.HaxeException) (__temp_catchallException608) ).obj;
				}
				object e = ((object) (__temp_e609) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the offer from queries.getActiveGlobalOffer at the given time. Like MapItem, the
		/// wrapper is obtained from ChildClassFactory by the type name string, and the cast throws
		/// InvalidCastException if the factory returns another type.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.OfferData GetActiveGlobalOffer(double time)
		{
			queries.context.storage.writeLock = true;
			double __time_157 = time;
			try {
				object __temp_stmt610 = null;
				object __temp_callResult611 = queries.getActiveGlobalOffer(__time_157);
				queries.context.storage.writeLock = false;
				if (__temp_callResult611 != null)
				{
					__temp_stmt610 = ((lanvetor.evtedor.gameData.OfferData) (ChildClassFactory.create<object>("lanvetor.evtedor.gameData.OfferData", __temp_callResult611)) );
				}
				else
				{
					__temp_stmt610 = null;
				}
				
				return ((lanvetor.evtedor.gameData.OfferData) (__temp_stmt610) );
			}
			catch (global::System.Exception __temp_catchallException612) {
				haxe.lang.Exceptions.exception = __temp_catchallException612;
				object __temp_e613 = __temp_catchallException612;
				if (__temp_e613 is haxe.lang.HaxeException) {
					__temp_e613 = ((haxe.lang.HaxeException) (__temp_catchallException612) ).obj;
				}
				object e = ((object) (__temp_e613) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Differs from GetActiveGlobalOffer in how the result is wrapped: a non-null result from
		/// queries.getActiveLocalOffer is passed directly to the LocalOfferData constructor instead
		/// of going through ChildClassFactory.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.LocalOfferData GetActiveLocalOffer(double time)
		{
			queries.context.storage.writeLock = true;
			double __time_356 = time;
			try {
				object __temp_stmt614 = null;
				object __temp_callResult615 = queries.getActiveLocalOffer(__time_356);
				queries.context.storage.writeLock = false;
				if (__temp_callResult615 != null)
				{
					__temp_stmt614 = new lanvetor.evtedor.gameData.LocalOfferData(__temp_callResult615);
				}
				else
				{
					__temp_stmt614 = null;
				}
				
				return ((lanvetor.evtedor.gameData.LocalOfferData) (__temp_stmt614) );
			}
			catch (global::System.Exception __temp_catchallException616) {
				haxe.lang.Exceptions.exception = __temp_catchallException616;
				object __temp_e617 = __temp_catchallException616;
				if (__temp_e617 is haxe.lang.HaxeException) {
					__temp_e617 = ((haxe.lang.HaxeException) (__temp_catchallException616) ).obj;
				}
				object e = ((object) (__temp_e617) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the bool from queries.isFreeChestAvailable at the caller-supplied time.
		/// </summary>
		public virtual bool IsFreeChestAvailable(double time)
		{
			queries.context.storage.writeLock = true;
			double __time_355 = time;
			try {
				bool __temp_callResult619 = queries.isFreeChestAvailable(__time_355);
				queries.context.storage.writeLock = false;
				return __temp_callResult619;
			}
			catch (global::System.Exception __temp_catchallException621) {
				haxe.lang.Exceptions.exception = __temp_catchallException621;
				object __temp_e622 = __temp_catchallException621;
				if (__temp_e622 is haxe.lang.HaxeException) {
					__temp_e622 = ((haxe.lang.HaxeException) (__temp_catchallException621) ).obj;
				}
				object e = ((object) (__temp_e622) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Unlike IsFreeChestAvailable, this takes no time argument and returns the double from
		/// queries.getFreeChestTime unchanged.
		/// </summary>
		public virtual double GetFreeChestTime()
		{
			queries.context.storage.writeLock = true;
			try {
				double __temp_callResult624 = queries.getFreeChestTime();
				queries.context.storage.writeLock = false;
				return __temp_callResult624;
			}
			catch (global::System.Exception __temp_catchallException626) {
				haxe.lang.Exceptions.exception = __temp_catchallException626;
				object __temp_e627 = __temp_catchallException626;
				if (__temp_e627 is haxe.lang.HaxeException) {
					__temp_e627 = ((haxe.lang.HaxeException) (__temp_catchallException626) ).obj;
				}
				object e = ((object) (__temp_e627) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the string from queries.getFreeChestId. Null is possible and is returned as
		/// null.
		/// </summary>
		public virtual string GetFreeChestId()
		{
			queries.context.storage.writeLock = true;
			try {
				string __temp_callResult629 = queries.getFreeChestId();
				queries.context.storage.writeLock = false;
				if (! string.Equals(( (string) (__temp_callResult629) ), ((string) (null) )))
				{
					return __temp_callResult629;
				}
				
				return ((string) (null) );
			}
			catch (global::System.Exception __temp_catchallException631) {
				haxe.lang.Exceptions.exception = __temp_catchallException631;
				object __temp_e632 = __temp_catchallException631;
				if (__temp_e632 is haxe.lang.HaxeException) {
					__temp_e632 = ((haxe.lang.HaxeException) (__temp_catchallException631) ).obj;
				}
				object e = ((object) (__temp_e632) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Passes the int id to queries.getRegularChestReward and wraps a non-null result in a new
		/// FreeChestsDef. A null result gives null.
		/// </summary>
		public virtual lanvetor.evtedor.defData.FreeChestsDef GetRegularChestReward(int id)
		{
			queries.context.storage.writeLock = true;
			int __id_183 = id;
			try {
				object __temp_stmt633 = null;
				object __temp_callResult634 = queries.getRegularChestReward(__id_183);
				queries.context.storage.writeLock = false;
				if (__temp_callResult634 != null)
				{
					__temp_stmt633 = new lanvetor.evtedor.defData.FreeChestsDef(__temp_callResult634);
				}
				else
				{
					__temp_stmt633 = null;
				}
				
				return ((lanvetor.evtedor.defData.FreeChestsDef) (__temp_stmt633) );
			}
			catch (global::System.Exception __temp_catchallException635) {
				haxe.lang.Exceptions.exception = __temp_catchallException635;
				object __temp_e636 = __temp_catchallException635;
				if (__temp_e636 is haxe.lang.HaxeException) {
					__temp_e636 = ((haxe.lang.HaxeException) (__temp_catchallException635) ).obj;
				}
				object e = ((object) (__temp_e636) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the double from queries.getNextGlobalUpdateTime evaluated at the given time. The
		/// input and output are both plain doubles, and no unit conversion happens here.
		/// </summary>
		public virtual double GetNextGlobalUpdateTime(double time)
		{
			queries.context.storage.writeLock = true;
			double __time_249 = time;
			try {
				double __temp_callResult638 = queries.getNextGlobalUpdateTime(__time_249);
				queries.context.storage.writeLock = false;
				return __temp_callResult638;
			}
			catch (global::System.Exception __temp_catchallException640) {
				haxe.lang.Exceptions.exception = __temp_catchallException640;
				object __temp_e641 = __temp_catchallException640;
				if (__temp_e641 is haxe.lang.HaxeException) {
					__temp_e641 = ((haxe.lang.HaxeException) (__temp_catchallException640) ).obj;
				}
				object e = ((object) (__temp_e641) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Looks up a cell id for mapId through queries.getCellIdByMapId. A null result is returned
		/// as null.
		/// </summary>
		public virtual string GetCellIdByMapId(string mapId)
		{
			queries.context.storage.writeLock = true;
			string __mapId_1320 = mapId;
			try {
				string __temp_callResult643 = queries.getCellIdByMapId(__mapId_1320);
				queries.context.storage.writeLock = false;
				if (! string.Equals(( (string) (__temp_callResult643) ), ((string) (null) )))
				{
					return __temp_callResult643;
				}
				
				return ((string) (null) );
			}
			catch (global::System.Exception __temp_catchallException645) {
				haxe.lang.Exceptions.exception = __temp_catchallException645;
				object __temp_e646 = __temp_catchallException645;
				if (__temp_e646 is haxe.lang.HaxeException) {
					__temp_e646 = ((haxe.lang.HaxeException) (__temp_catchallException645) ).obj;
				}
				object e = ((object) (__temp_e646) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Parameterless int query forwarded to queries.getRegisterRewardCount.
		/// </summary>
		public virtual int GetRegisterRewardCount()
		{
			queries.context.storage.writeLock = true;
			try {
				int __temp_callResult648 = queries.getRegisterRewardCount();
				queries.context.storage.writeLock = false;
				return __temp_callResult648;
			}
			catch (global::System.Exception __temp_catchallException650) {
				haxe.lang.Exceptions.exception = __temp_catchallException650;
				object __temp_e651 = __temp_catchallException650;
				if (__temp_e651 is haxe.lang.HaxeException) {
					__temp_e651 = ((haxe.lang.HaxeException) (__temp_catchallException650) ).obj;
				}
				object e = ((object) (__temp_e651) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Parameterless int query forwarded to queries.getLevelRewardCount. It has the same shape
		/// as GetRegisterRewardCount but uses a separate underlying call.
		/// </summary>
		public virtual int GetLevelRewardCount()
		{
			queries.context.storage.writeLock = true;
			try {
				int __temp_callResult653 = queries.getLevelRewardCount();
				queries.context.storage.writeLock = false;
				return __temp_callResult653;
			}
			catch (global::System.Exception __temp_catchallException655) {
				haxe.lang.Exceptions.exception = __temp_catchallException655;
				object __temp_e656 = __temp_catchallException655;
				if (__temp_e656 is haxe.lang.HaxeException) {
					__temp_e656 = ((haxe.lang.HaxeException) (__temp_catchallException655) ).obj;
				}
				object e = ((object) (__temp_e656) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Takes no arguments and wraps the result of queries.chooseAdvice in a new AdviceData.
		/// When the query returns null, this returns null and no wrapper is created.
		/// </summary>
		public virtual lanvetor.evtedor.gameData.AdviceData ChooseAdvice()
		{
			queries.context.storage.writeLock = true;
			try {
				object __temp_stmt657 = null;
				object __temp_callResult658 = queries.chooseAdvice();
				queries.context.storage.writeLock = false;
				if (__temp_callResult658 != null)
				{
					__temp_stmt657 = new lanvetor.evtedor.gameData.AdviceData(__temp_callResult658);
				}
				else
				{
					__temp_stmt657 = null;
				}
				
				return ((lanvetor.evtedor.gameData.AdviceData) (__temp_stmt657) );
			}
			catch (global::System.Exception __temp_catchallException659) {
				haxe.lang.Exceptions.exception = __temp_catchallException659;
				object __temp_e660 = __temp_catchallException659;
				if (__temp_e660 is haxe.lang.HaxeException) {
					__temp_e660 = ((haxe.lang.HaxeException) (__temp_catchallException659) ).obj;
				}
				object e = ((object) (__temp_e660) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Passes adviceId and the data string to queries.checkAdviceCondition and returns its
		/// bool. The string is forwarded as is, including null.
		/// </summary>
		public virtual bool CheckAdviceCondition(int adviceId,  string data)
		{
			queries.context.storage.writeLock = true;
			int __adviceId_235 = adviceId;
			string __data_236 = data;
			try {
				bool __temp_callResult662 = queries.checkAdviceCondition(__adviceId_235, __data_236);
				queries.context.storage.writeLock = false;
				return __temp_callResult662;
			}
			catch (global::System.Exception __temp_catchallException664) {
				haxe.lang.Exceptions.exception = __temp_catchallException664;
				object __temp_e665 = __temp_catchallException664;
				if (__temp_e665 is haxe.lang.HaxeException) {
					__temp_e665 = ((haxe.lang.HaxeException) (__temp_catchallException664) ).obj;
				}
				object e = ((object) (__temp_e665) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the bool from queries.adviceConditionRequiresPrimaryMap for adviceId. It is a
		/// separate query from CheckAdviceCondition and does not call it.
		/// </summary>
		public virtual bool AdviceConditionRequiresPrimaryMap(int adviceId)
		{
			queries.context.storage.writeLock = true;
			int __adviceId_237 = adviceId;
			try {
				bool __temp_callResult667 = queries.adviceConditionRequiresPrimaryMap(__adviceId_237);
				queries.context.storage.writeLock = false;
				return __temp_callResult667;
			}
			catch (global::System.Exception __temp_catchallException669) {
				haxe.lang.Exceptions.exception = __temp_catchallException669;
				object __temp_e670 = __temp_catchallException669;
				if (__temp_e670 is haxe.lang.HaxeException) {
					__temp_e670 = ((haxe.lang.HaxeException) (__temp_catchallException669) ).obj;
				}
				object e = ((object) (__temp_e670) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Forwards heroId to queries.getMaxHeroLevel and wraps a non-null raw result in
		/// ReturnType_getMaxHeroLevel, not a plain int. A null result gives null.
		/// </summary>
		public virtual lanvetor.evtedor.queries.ReturnType_getMaxHeroLevel GetMaxHeroLevel(string heroId)
		{
			queries.context.storage.writeLock = true;
			string __heroId_42 = heroId;
			try {
				object __temp_stmt671 = null;
				object __temp_callResult672 = queries.getMaxHeroLevel(__heroId_42);
				queries.context.storage.writeLock = false;
				if (__temp_callResult672 != null)
				{
					__temp_stmt671 = new lanvetor.evtedor.queries.ReturnType_getMaxHeroLevel(__temp_callResult672);
				}
				else
				{
					__temp_stmt671 = null;
				}
				
				return ((lanvetor.evtedor.queries.ReturnType_getMaxHeroLevel) (__temp_stmt671) );
			}
			catch (global::System.Exception __temp_catchallException673) {
				haxe.lang.Exceptions.exception = __temp_catchallException673;
				object __temp_e674 = __temp_catchallException673;
				if (__temp_e674 is haxe.lang.HaxeException) {
					__temp_e674 = ((haxe.lang.HaxeException) (__temp_catchallException673) ).obj;
				}
				object e = ((object) (__temp_e674) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Forwards cellId to queries.getWinRating and returns its int unchanged.
		/// </summary>
		public virtual int GetWinRating(string cellId)
		{
			queries.context.storage.writeLock = true;
			string __cellId_1028 = cellId;
			try {
				int __temp_callResult676 = queries.getWinRating(__cellId_1028);
				queries.context.storage.writeLock = false;
				return __temp_callResult676;
			}
			catch (global::System.Exception __temp_catchallException678) {
				haxe.lang.Exceptions.exception = __temp_catchallException678;
				object __temp_e679 = __temp_catchallException678;
				if (__temp_e679 is haxe.lang.HaxeException) {
					__temp_e679 = ((haxe.lang.HaxeException) (__temp_catchallException678) ).obj;
				}
				object e = ((object) (__temp_e679) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// The adConentId parameter is forwarded under that name to queries.isVideoOfferAvailable
		/// together with the caller's time. The bool result is returned unchanged.
		/// </summary>
		public virtual bool IsVideoOfferAvailable(string adConentId,  double time)
		{
			queries.context.storage.writeLock = true;
			string __adConentId_792 = adConentId;
			double __time_793 = time;
			try {
				bool __temp_callResult681 = queries.isVideoOfferAvailable(__adConentId_792, __time_793);
				queries.context.storage.writeLock = false;
				return __temp_callResult681;
			}
			catch (global::System.Exception __temp_catchallException683) {
				haxe.lang.Exceptions.exception = __temp_catchallException683;
				object __temp_e684 = __temp_catchallException683;
				if (__temp_e684 is haxe.lang.HaxeException) {
					__temp_e684 = ((haxe.lang.HaxeException) (__temp_catchallException683) ).obj;
				}
				object e = ((object) (__temp_e684) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the double from queries.videoAdWaitTimeLeft for adContentId at the given time.
		/// No clamping is applied here, so any value the query returns reaches the caller.
		/// </summary>
		public virtual double VideoAdWaitTimeLeft(string adContentId,  double time)
		{
			queries.context.storage.writeLock = true;
			string __adContentId_773 = adContentId;
			double __time_774 = time;
			try {
				double __temp_callResult686 = queries.videoAdWaitTimeLeft(__adContentId_773, __time_774);
				queries.context.storage.writeLock = false;
				return __temp_callResult686;
			}
			catch (global::System.Exception __temp_catchallException688) {
				haxe.lang.Exceptions.exception = __temp_catchallException688;
				object __temp_e689 = __temp_catchallException688;
				if (__temp_e689 is haxe.lang.HaxeException) {
					__temp_e689 = ((haxe.lang.HaxeException) (__temp_catchallException688) ).obj;
				}
				object e = ((object) (__temp_e689) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the cell id string from queries.getLastCapturedCell for cellType. A null result
		/// passes through as null.
		/// </summary>
		public virtual string GetLastCapturedCell(string cellType)
		{
			queries.context.storage.writeLock = true;
			string __cellType_158 = cellType;
			try {
				string __temp_callResult691 = queries.getLastCapturedCell(__cellType_158);
				queries.context.storage.writeLock = false;
				if (! string.Equals(( (string) (__temp_callResult691) ), ((string) (null) )))
				{
					return __temp_callResult691;
				}
				
				return ((string) (null) );
			}
			catch (global::System.Exception __temp_catchallException693) {
				haxe.lang.Exceptions.exception = __temp_catchallException693;
				object __temp_e694 = __temp_catchallException693;
				if (__temp_e694 is haxe.lang.HaxeException) {
					__temp_e694 = ((haxe.lang.HaxeException) (__temp_catchallException693) ).obj;
				}
				object e = ((object) (__temp_e694) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Parameterless string query forwarded to queries.getFirstPlayerEnemyBaseCellId. A null
		/// result is returned as null.
		/// </summary>
		public virtual string GetFirstPlayerEnemyBaseCellId()
		{
			queries.context.storage.writeLock = true;
			try {
				string __temp_callResult696 = queries.getFirstPlayerEnemyBaseCellId();
				queries.context.storage.writeLock = false;
				if (! string.Equals(( (string) (__temp_callResult696) ), ((string) (null) )))
				{
					return __temp_callResult696;
				}
				
				return ((string) (null) );
			}
			catch (global::System.Exception __temp_catchallException698) {
				haxe.lang.Exceptions.exception = __temp_catchallException698;
				object __temp_e699 = __temp_catchallException698;
				if (__temp_e699 is haxe.lang.HaxeException) {
					__temp_e699 = ((haxe.lang.HaxeException) (__temp_catchallException698) ).obj;
				}
				object e = ((object) (__temp_e699) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Looks up a prize pack by name through queries.getPrizePack and wraps a non-null result
		/// in a new PrizePackDef.
		/// </summary>
		public virtual lanvetor.evtedor.defData.PrizePackDef GetPrizePack(string name)
		{
			queries.context.storage.writeLock = true;
			string __name_1946 = name;
			try {
				object __temp_stmt700 = null;
				object __temp_callResult701 = queries.getPrizePack(__name_1946);
				queries.context.storage.writeLock = false;
				if (__temp_callResult701 != null)
				{
					__temp_stmt700 = new lanvetor.evtedor.defData.PrizePackDef(__temp_callResult701);
				}
				else
				{
					__temp_stmt700 = null;
				}
				
				return ((lanvetor.evtedor.defData.PrizePackDef) (__temp_stmt700) );
			}
			catch (global::System.Exception __temp_catchallException702) {
				haxe.lang.Exceptions.exception = __temp_catchallException702;
				object __temp_e703 = __temp_catchallException702;
				if (__temp_e703 is haxe.lang.HaxeException) {
					__temp_e703 = ((haxe.lang.HaxeException) (__temp_catchallException702) ).obj;
				}
				object e = ((object) (__temp_e703) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Converts the Haxe Array from queries.getAllChestRewards into a ChestReward[] of the same
		/// length, wrapping each element. A null array gives null, while an empty array gives a
		/// zero-length C# array.
		/// </summary>
		public virtual lanvetor.evtedor.defData.ChestReward[] GetAllChestRewards(string chestId)
		{
			queries.context.storage.writeLock = true;
			string __chestId_1261 = chestId;
			try {
				haxe.root.Array __temp_callResult705 = queries.getAllChestRewards(__chestId_1261);
				queries.context.storage.writeLock = false;
				if (__temp_callResult705 != null)
				{
					// The array is sized from the Haxe length before filling, so each slot from 0
					// to count - 1 gets exactly one wrapper.
					int count = __temp_callResult705.length;
					lanvetor.evtedor.defData.ChestReward[] rewards = new lanvetor.evtedor.defData.ChestReward[count];
					// Post-decrement fills from the end: for length 3, the body runs with count at
					// 2, 1 and 0, and the loop stops when count reaches -1. The order of elements
					// is kept.
					while (count-- > 0)
					{
						rewards[count] = new lanvetor.evtedor.defData.ChestReward(__temp_callResult705.__get(count));
					}
					
					return rewards;
				}
				
				// Reached only when the query returned null, so callers can tell "no array" (null)
				// from "no rewards" (an empty array).
				return null;
			}
			catch (global::System.Exception __temp_catchallException708) {
				haxe.lang.Exceptions.exception = __temp_catchallException708;
				object __temp_e709 = __temp_catchallException708;
				if (__temp_e709 is haxe.lang.HaxeException) {
					__temp_e709 = ((haxe.lang.HaxeException) (__temp_catchallException708) ).obj;
				}
				object e = ((object) (__temp_e709) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the double from queries.getPerksValue for the given type and target strings.
		/// </summary>
		public virtual double GetPerksValue(string type,  string target)
		{
			queries.context.storage.writeLock = true;
			string __type_28 = type;
			string __target_29 = target;
			try {
				double __temp_callResult711 = queries.getPerksValue(__type_28, __target_29);
				queries.context.storage.writeLock = false;
				return __temp_callResult711;
			}
			catch (global::System.Exception __temp_catchallException713) {
				haxe.lang.Exceptions.exception = __temp_catchallException713;
				object __temp_e714 = __temp_catchallException713;
				if (__temp_e714 is haxe.lang.HaxeException) {
					__temp_e714 = ((haxe.lang.HaxeException) (__temp_catchallException713) ).obj;
				}
				object e = ((object) (__temp_e714) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Same arguments and return type as GetPerksValue but calls queries.getPerksValueFromSelf,
		/// so the two results come from separate queries.
		/// </summary>
		public virtual double GetPerksValueFromSelf(string type,  string target)
		{
			queries.context.storage.writeLock = true;
			string __type_33 = type;
			string __target_34 = target;
			try {
				double __temp_callResult716 = queries.getPerksValueFromSelf(__type_33, __target_34);
				queries.context.storage.writeLock = false;
				return __temp_callResult716;
			}
			catch (global::System.Exception __temp_catchallException718) {
				haxe.lang.Exceptions.exception = __temp_catchallException718;
				object __temp_e719 = __temp_catchallException718;
				if (__temp_e719 is haxe.lang.HaxeException) {
					__temp_e719 = ((haxe.lang.HaxeException) (__temp_catchallException718) ).obj;
				}
				object e = ((object) (__temp_e719) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Parameterless int query forwarded to queries.getClanDonateLevel.
		/// </summary>
		public virtual int GetClanDonateLevel()
		{
			queries.context.storage.writeLock = true;
			try {
				int __temp_callResult721 = queries.getClanDonateLevel();
				queries.context.storage.writeLock = false;
				return __temp_callResult721;
			}
			catch (global::System.Exception __temp_catchallException723) {
				haxe.lang.Exceptions.exception = __temp_catchallException723;
				object __temp_e724 = __temp_catchallException723;
				if (__temp_e724 is haxe.lang.HaxeException) {
					__temp_e724 = ((haxe.lang.HaxeException) (__temp_catchallException723) ).obj;
				}
				object e = ((object) (__temp_e724) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Forwards exp to queries.clanDonateExpToLevel. GetLevel and GetClanLevel also take an int
		/// exp but call other queries, so the three are not interchangeable.
		/// </summary>
		public virtual int ClanDonateExpToLevel(int exp)
		{
			queries.context.storage.writeLock = true;
			int __exp_48 = exp;
			try {
				int __temp_callResult726 = queries.clanDonateExpToLevel(__exp_48);
				queries.context.storage.writeLock = false;
				return __temp_callResult726;
			}
			catch (global::System.Exception __temp_catchallException728) {
				haxe.lang.Exceptions.exception = __temp_catchallException728;
				object __temp_e729 = __temp_catchallException728;
				if (__temp_e729 is haxe.lang.HaxeException) {
					__temp_e729 = ((haxe.lang.HaxeException) (__temp_catchallException728) ).obj;
				}
				object e = ((object) (__temp_e729) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Wraps the result of queries.getClanDonateLevelDef in a new ClanDonateLevelDef, or
		/// returns null when the query returns null.
		/// </summary>
		public virtual lanvetor.evtedor.defData.ClanDonateLevelDef GetClanDonateLevelDef()
		{
			queries.context.storage.writeLock = true;
			try {
				object __temp_stmt730 = null;
				object __temp_callResult731 = queries.getClanDonateLevelDef();
				queries.context.storage.writeLock = false;
				if (__temp_callResult731 != null)
				{
					__temp_stmt730 = new lanvetor.evtedor.defData.ClanDonateLevelDef(__temp_callResult731);
				}
				else
				{
					__temp_stmt730 = null;
				}
				
				return ((lanvetor.evtedor.defData.ClanDonateLevelDef) (__temp_stmt730) );
			}
			catch (global::System.Exception __temp_catchallException732) {
				haxe.lang.Exceptions.exception = __temp_catchallException732;
				object __temp_e733 = __temp_catchallException732;
				if (__temp_e733 is haxe.lang.HaxeException) {
					__temp_e733 = ((haxe.lang.HaxeException) (__temp_catchallException732) ).obj;
				}
				object e = ((object) (__temp_e733) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Same wrapping as GetClanDonateLevelDef but calls queries.getClanDonateNextLevelDef. A
		/// null result is returned as null and no wrapper is created.
		/// </summary>
		public virtual lanvetor.evtedor.defData.ClanDonateLevelDef GetClanDonateNextLevelDef()
		{
			queries.context.storage.writeLock = true;
			try {
				object __temp_stmt734 = null;
				object __temp_callResult735 = queries.getClanDonateNextLevelDef();
				queries.context.storage.writeLock = false;
				if (__temp_callResult735 != null)
				{
					__temp_stmt734 = new lanvetor.evtedor.defData.ClanDonateLevelDef(__temp_callResult735);
				}
				else
				{
					__temp_stmt734 = null;
				}
				
				return ((lanvetor.evtedor.defData.ClanDonateLevelDef) (__temp_stmt734) );
			}
			catch (global::System.Exception __temp_catchallException736) {
				haxe.lang.Exceptions.exception = __temp_catchallException736;
				object __temp_e737 = __temp_catchallException736;
				if (__temp_e737 is haxe.lang.HaxeException) {
					__temp_e737 = ((haxe.lang.HaxeException) (__temp_catchallException736) ).obj;
				}
				object e = ((object) (__temp_e737) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Copies the resources dictionary into a Haxe DynamicObject, one field per entry, and
		/// returns the int that queries.clanDonateResourcesToExp computes from it. An empty
		/// dictionary produces an object with no fields, and a null dictionary throws
		/// NullReferenceException at GetEnumerator.
		/// </summary>
		public virtual int ClanDonateResourcesToExp(System.Collections.Generic.Dictionary<string, int> resources)
		{
			queries.context.storage.writeLock = true;
			object __temp_odecl738 = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			{
				System.Collections.Generic.Dictionary<string, int>.Enumerator _tmp_g_it3 = resources.GetEnumerator();
				while (_tmp_g_it3.MoveNext())
				{
					System.Collections.Generic.KeyValuePair<string, int> key = _tmp_g_it3.Current;
					// For {"r": 5}, the object passed to the query gets field r holding a boxed 5.
					haxe.root.Reflect.setField(__temp_odecl738, key.Key, ((object) (key.Value) ));
				}
				
			}
			
			try {
				int __temp_callResult741 = queries.clanDonateResourcesToExp(__temp_odecl738);
				queries.context.storage.writeLock = false;
				return __temp_callResult741;
			}
			catch (global::System.Exception __temp_catchallException742) {
				haxe.lang.Exceptions.exception = __temp_catchallException742;
				object __temp_e743 = __temp_catchallException742;
				if (__temp_e743 is haxe.lang.HaxeException) {
					__temp_e743 = ((haxe.lang.HaxeException) (__temp_catchallException742) ).obj;
				}
				object e = ((object) (__temp_e743) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Returns the bool from queries.isClanPerkPackAvailable for the tree and pack ids. Both
		/// strings are forwarded without checks.
		/// </summary>
		public virtual bool IsClanPerkPackAvailable(string treeId,  string packId)
		{
			queries.context.storage.writeLock = true;
			string __treeId_56 = treeId;
			string __packId_57 = packId;
			try {
				bool __temp_callResult745 = queries.isClanPerkPackAvailable(__treeId_56, __packId_57);
				queries.context.storage.writeLock = false;
				return __temp_callResult745;
			}
			catch (global::System.Exception __temp_catchallException747) {
				haxe.lang.Exceptions.exception = __temp_catchallException747;
				object __temp_e748 = __temp_catchallException747;
				if (__temp_e748 is haxe.lang.HaxeException) {
					__temp_e748 = ((haxe.lang.HaxeException) (__temp_catchallException747) ).obj;
				}
				object e = ((object) (__temp_e748) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Forwards treeId, packId and gradeIndex to queries.getClanPerkGrade and wraps a non-null
		/// result in a new ClanPerkGradeDef. The index is not bounds-checked here, and a null
		/// result gives null.
		/// </summary>
		public virtual lanvetor.evtedor.defData.ClanPerkGradeDef GetClanPerkGrade(string treeId,  string packId,  int gradeIndex)
		{
			queries.context.storage.writeLock = true;
			string __treeId_60 = treeId;
			string __packId_61 = packId;
			int __gradeIndex_62 = gradeIndex;
			try {
				object __temp_stmt749 = null;
				object __temp_callResult750 = queries.getClanPerkGrade(__treeId_60, __packId_61, __gradeIndex_62);
				queries.context.storage.writeLock = false;
				if (__temp_callResult750 != null)
				{
					__temp_stmt749 = new lanvetor.evtedor.defData.ClanPerkGradeDef(__temp_callResult750);
				}
				else
				{
					__temp_stmt749 = null;
				}
				
				return ((lanvetor.evtedor.defData.ClanPerkGradeDef) (__temp_stmt749) );
			}
			catch (global::System.Exception __temp_catchallException751) {
				haxe.lang.Exceptions.exception = __temp_catchallException751;
				object __temp_e752 = __temp_catchallException751;
				if (__temp_e752 is haxe.lang.HaxeException) {
					__temp_e752 = ((haxe.lang.HaxeException) (__temp_catchallException751) ).obj;
				}
				object e = ((object) (__temp_e752) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Forwards exp to queries.getClanLevel and returns its int unchanged.
		/// </summary>
		public virtual int GetClanLevel(int exp)
		{
			queries.context.storage.writeLock = true;
			int __exp_1930 = exp;
			try {
				int __temp_callResult755 = queries.getClanLevel(__exp_1930);
				queries.context.storage.writeLock = false;
				return __temp_callResult755;
			}
			catch (global::System.Exception __temp_catchallException757) {
				haxe.lang.Exceptions.exception = __temp_catchallException757;
				object __temp_e758 = __temp_catchallException757;
				if (__temp_e758 is haxe.lang.HaxeException) {
					__temp_e758 = ((haxe.lang.HaxeException) (__temp_catchallException757) ).obj;
				}
				object e = ((object) (__temp_e758) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Parameterless int query forwarded to queries.getAttacksCountPerWar.
		/// </summary>
		public virtual int GetAttacksCountPerWar()
		{
			queries.context.storage.writeLock = true;
			try {
				int __temp_callResult760 = queries.getAttacksCountPerWar();
				queries.context.storage.writeLock = false;
				return __temp_callResult760;
			}
			catch (global::System.Exception __temp_catchallException762) {
				haxe.lang.Exceptions.exception = __temp_catchallException762;
				object __temp_e763 = __temp_catchallException762;
				if (__temp_e763 is haxe.lang.HaxeException) {
					__temp_e763 = ((haxe.lang.HaxeException) (__temp_catchallException762) ).obj;
				}
				object e = ((object) (__temp_e763) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
		
		/// <summary>
		/// Passes the two percentage ints to queries.calcPointsForCarrierDamage in the order
		/// initial, then resulting. This class does not check that they lie between 0 and 100 or
		/// that the second is not above the first.
		/// </summary>
		public virtual int CalcPointsForCarrierDamage(int initialHqHpPercent,  int resultingHqHpPercent)
		{
			queries.context.storage.writeLock = true;
			int __initialHqHpPercent_63 = initialHqHpPercent;
			int __resultingHqHpPercent_64 = resultingHqHpPercent;
			try {
				int __temp_callResult765 = queries.calcPointsForCarrierDamage(__initialHqHpPercent_63, __resultingHqHpPercent_64);
				queries.context.storage.writeLock = false;
				return __temp_callResult765;
			}
			catch (global::System.Exception __temp_catchallException767) {
				haxe.lang.Exceptions.exception = __temp_catchallException767;
				object __temp_e768 = __temp_catchallException767;
				if (__temp_e768 is haxe.lang.HaxeException) {
					__temp_e768 = ((haxe.lang.HaxeException) (__temp_catchallException767) ).obj;
				}
				object e = ((object) (__temp_e768) );
				queries.context.storage.writeLock = false;
				throw ;
			}
			
		}
		
	}
}
