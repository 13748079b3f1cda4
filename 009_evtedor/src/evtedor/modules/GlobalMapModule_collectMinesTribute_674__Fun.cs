/*
 * Collects one mine cell's tribute of one resource type each time it is invoked with a cell key, a
 * definition value and a start time. The captured fields are shared across calls: totalTribute is
 * a one-element array, so every call adds to the same running total. For a mine whose rate covers
 * resType, the code derives the amount mined since the start time from the hourly rate and caps it
 * at the mine's capacity. It then adds resGenIncrease skill bonuses from heroes placed on the
 * cell's player map and clips the result against remainCapacity. Finally it clears the cell's
 * accumulated bonus and writes a new lastTributeTime.
 */
using elravan.clientapi;

namespace evtedor.modules {
	
	public class GlobalMapModule_collectMinesTribute_674__Fun : global::haxe.lang.Function
	{
		
		/// <summary>
		/// Arity is 3. Because the total lives in a shared array, additions made here are seen by
		/// every holder of that array.
		/// </summary>
		public GlobalMapModule_collectMinesTribute_674__Fun(int[] totalTribute, string resType, int remainCapacity, double commandTime, global::evtedor.modules.GlobalMapModule _g) : base(3, 0) {
			this.totalTribute = totalTribute;
			this.resType = resType;
			this.remainCapacity = remainCapacity;
			this.commandTime = commandTime;
			this._g = _g;
		}
		
		
		/// <summary>
		/// Each argument arrives as a number and an object slot, and the number is used when the
		/// object slot is undefined. The first argument is the cell key, the second the definition
		/// and the third the start time in milliseconds.
		/// </summary>
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			double key = ( (__fn_dyn3 == global::haxe.lang.Runtime.undefined) ? (__fn_float3) : (((double) (global::haxe.lang.Runtime.toDouble(__fn_dyn3)) )) );
			object value = ( (__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? (((object) (__fn_float2) )) : (__fn_dyn2) );
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			// Values that are not mine definitions are ignored, and the call returns null without
			// touching storage.
			object mineDef = global::evtedor.CastTools.as_GlobalMapCellMineDef(value);
			if (( mineDef != null )) {
				// A mine without a rate for resType is skipped entirely, and its lastTributeTime
				// stays as it was.
				if (( global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(mineDef, "rate", 1269060320, true), this.resType) )) {
					object @object = default(object);
					object storedCell = this._g.context.storage._get(global::haxe.root.Array<object>.__hx_cast<object>(new global::haxe.root.Array<object>(new object[]{"self", "globalMap", "openCells", k})));
					if (( storedCell != default(object) )) {
						@object = storedCell;
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:678: characters 31-89)");
					}
					object mineMapCell = global::evtedor.CastTools.as_MineMapCell(@object);
					int rate = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mineDef, "rate", 1269060320, true), this.resType));
					int capacity = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mineDef, "capacity", 1136329018, true), this.resType));
					// A missing accumulatedBonus is treated as an empty object, so
					// accumulatedInZone becomes 0.
					object accumulatedBonus = ( global::haxe.root.Reflect.hasField(mineMapCell, "accumulatedBonus") ? (global::haxe.lang.Runtime.getField(mineMapCell, "accumulatedBonus", 1245937341, true)) : (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) );
					int accumulatedInZone = ( global::haxe.root.Reflect.hasField(accumulatedBonus, this.resType) ? (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(accumulatedBonus, this.resType))) : (0) );
					// Elapsed milliseconds become hours at the hourly rate, truncated, plus the
					// stored bonus. For example, 7,200,000 ms at rate 30 plus 5 gives 65, and a
					// capacity of 50 caps it to 50.
					int amountMine = ( (int) (( (this.commandTime - key) * ((double) (rate) ) / 3600000.0 )) ) + accumulatedInZone;
					if (( amountMine > capacity )) {
						amountMine = capacity;
					}
					
					int amountBuild = 0;
					object heroes = default(object);
					object storedHeroes = this._g.context.storage._get(global::haxe.root.Array<object>.__hx_cast<object>(new global::haxe.root.Array<object>(new object[]{"self", "heroes"})));
					if (( storedHeroes != default(object) )) {
						heroes = storedHeroes;
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:688: characters 29-68)");
					}
					
					object heroesData = heroes;
					int heroIndex = 0;
					// Heroes are visited in orderedKeys order, and each one is checked on its own.
					global::haxe.root.Array<object> heroIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroesData);
					while (( heroIndex < heroIds.length )) {
						string heroId = global::haxe.lang.Runtime.toString(heroIds.__get(heroIndex));
						heroIndex = ( heroIndex + 1 );
						object data = global::haxe.root.Reflect.field(heroesData, heroId);
						if (( global::haxe.root.Reflect.hasField(data, "mapId") )) {
							// A cell with no playerMapId gives null here, so no hero matches and
							// no bonus is added.
							string mapId = global::haxe.lang.Runtime.toString(this._g.context.storage._get(global::haxe.root.Array<object>.__hx_cast<object>(new global::haxe.root.Array<object>(new object[]{"self", "globalMap", "openCells", k, "playerMapId"}))));
							if (( (( !(string.Equals(mapId, default(string)))) && ( string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "mapId", 52439447, true)), mapId) )) )) {
								string heroSkillDefId = default(string);
								string storedSkillId = global::haxe.lang.Runtime.toString(this._g.context.defs._get(global::haxe.root.Array<object>.__hx_cast<object>(new global::haxe.root.Array<object>(new object[]{"heroes", heroId, "skillId"}))));
								if (( storedSkillId != default(string) )) {
									heroSkillDefId = storedSkillId;
								}
								else {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:694: characters 46-93)");
								}
								
								object heroSkillDef = default(object);
								object storedEffect = this._g.context.defs._get(global::haxe.root.Array<object>.__hx_cast<object>(new global::haxe.root.Array<object>(new object[]{"heroSkills", heroSkillDefId, "effect"})));
								if (( storedEffect != default(object) )) {
									heroSkillDef = storedEffect;
								}
								else {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:695: characters 32-83)");
								}
								
								// Only the first field name of the effect object is taken as the
								// effect type, and any type other than resGenIncrease adds
								// nothing.
								string effectId = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(heroSkillDef).__get(0));
								switch (effectId){
									case "resGenIncrease":
									{
										object resGenIncrease = global::haxe.root.Reflect.field(heroSkillDef, effectId);
										double power = this._g.context.modules.heroes.calculateHeroSkillPower(data);
										bool isMyHero = false;
										bool isRightResource = false;
										// A skill without resourceId boosts every resource. A
										// skill with one counts only when it equals resType.
										if (( global::haxe.root.Reflect.hasField(resGenIncrease, "resourceId") )) {
											string resourceId = default(string);
											if (( global::haxe.root.Reflect.hasField(resGenIncrease, "resourceId") )) {
												resourceId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resGenIncrease, "resourceId", 1091300425, true));
											}
											else {
												throw global::haxe.lang.HaxeException.wrap("Field \"resourceId\" is missing");
											}
											
											isRightResource = string.Equals(resourceId, this.resType);
										}
										else {
											isRightResource = true;
										}
										
										// isMyHero follows the resource check, so only a hero
										// boosting this resource, or every resource, adds a bonus.
										if (( isRightResource )) {
											isMyHero = true;
										}
										else {
											isMyHero = false;
										}
										
										// Heroes lacking placeTime add nothing even when the
										// resource matches.
										if (( isMyHero && ( global::haxe.root.Reflect.hasField(data, "placeTime") ) )) {
											double startTime = key;
											double heroPlaceTime = default(double);
											if (( global::haxe.root.Reflect.hasField(data, "placeTime") )) {
												heroPlaceTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(data, "placeTime", 556489844, true));
											}
											else {
												throw global::haxe.lang.HaxeException.wrap("Field \"placeTime\" is missing");
											}
											
											// The hero's window starts at the later of the start
											// time and the hero's placement time.
											if (( startTime < heroPlaceTime )) {
												double heroPlaceTime1 = default(double);
												if (( global::haxe.root.Reflect.hasField(data, "placeTime") )) {
													heroPlaceTime1 = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(data, "placeTime", 556489844, true));
												}
												else {
													throw global::haxe.lang.HaxeException.wrap("Field \"placeTime\" is missing");
												}
												
												startTime = heroPlaceTime1;
											}
											
											// For example, 1 hour since placement at rate 30 with
											// power 0.5 gives 15, and capacityHero is capacity
											// times power, 25 for capacity 50.
											int amountHero = ( (int) ((((((this.commandTime - startTime) * ((double) (rate) )) / 3600000.0)) * power)) );
											int capacityHero = ( (int) ((((double) (capacity) ) * power)) );
											if (( amountHero > capacityHero )) {
												amountHero = capacityHero;
											}
											
											amountBuild = ( amountBuild + amountHero );
										}
										
										break;
									}
									
									
									default:
									{
										break;
									}
									
								}
								
							}
							
						}
						
					}
					
					// A positive value is how far the mine amount alone, without hero bonus, would
					// push the running total past remainCapacity.
					int totalAmount = ( ( totalTribute[0] + amountMine ) - this.remainCapacity );
					// The overflow is turned back into milliseconds at the mine rate. For example,
					// an overflow of 10 at rate 30 gives 10 × 120,000 = 1,200,000 ms.
					double time = ( (( totalAmount > 0 )) ? (((double) ((( (int)((((double) (totalAmount) ) * ( 3600000.0 / ((double) (rate) ) ))) )))) ) : (0) );
					// On overflow the hero bonus is dropped and the mine amount is cut so the
					// total lands exactly on remainCapacity. Otherwise the bonus is added and
					// clipped again, while time stays 0.
					if (( totalAmount > 0 )) {
						amountMine = ( amountMine - totalAmount );
					}
					else {
						amountMine = ( amountMine + amountBuild );
						int totalAmount1 = ( ( totalTribute[0] + amountMine ) - this.remainCapacity );
						if (( totalAmount1 > 0 )) {
							amountMine = ( amountMine - totalAmount1 );
						}
						
					}
					
					totalTribute[0] = ( totalTribute[0] + amountMine );
					// The accumulated bonus has been paid into this collection, so it is removed
					// so it is not counted twice.
					this._g.context.storage._delete(global::haxe.root.Array<object>.__hx_cast<object>(new global::haxe.root.Array<object>(new object[]{"self", "globalMap", "openCells", k, "accumulatedBonus"})));
					// Moving lastTributeTime back by the overflow time leaves the unpaid part to
					// be mined again at the rate on a later collection. In the example above, it
					// becomes commandTime minus 1,200,000.
					this._g.context.storage._set(global::haxe.root.Array<object>.__hx_cast<object>(new global::haxe.root.Array<object>(new object[]{"self", "globalMap", "openCells", k, "lastTributeTime"})), ((double) ((this.commandTime - time)) ));
				}
				
			}
			
			return default(object);
		}
		
		
		public int[] totalTribute;
		
		public string resType;
		
		public int remainCapacity;
		
		public double commandTime;
		
		public global::evtedor.modules.GlobalMapModule _g;
		
	}
	
	
}
