/*
 * Collects one mine cell's tribute for a single resource into a running total that every call
 * shares. It is called once per open cell with the cell's id, definition and last tribute time.
 * Base output comes from elapsed time, the mine's hourly rate and any stored accumulated bonus,
 * capped at the mine's capacity. Heroes placed on the cell with a matching resGenIncrease skill,
 * plus the MineProduce perk, add a bonus on top. The result is clipped to the capacity still free
 * in totalTribute, and the cell's lastTributeTime is moved back by the time any overflow
 * represents, so that output is collected later.
 */
using haxe.lang;
namespace evtedor.modules{
	public class GlobalMapModule_collectMinesTribute_707__Fun : global::haxe.lang.Function {
		
		/// <summary>
		/// Arity 3 matches the cellId, cellDef and lastTributeTime arguments read in
		/// __hx_invoke3_o.
		/// </summary>
		public    GlobalMapModule_collectMinesTribute_707__Fun(int[] totalTribute, string resType, int remainCapacity, double commandTime, global::evtedor.modules.GlobalMapModule _gthis) : base(3, 0) {
			this.totalTribute = totalTribute;
			this.resType = resType;
			this.remainCapacity = remainCapacity;
			this.commandTime = commandTime;
			this._gthis = _gthis;
		}
		
		
		/// <summary>
		/// Each argument arrives as a float/dynamic pair; when the dynamic slot is
		/// Runtime.undefined the value was passed in the float slot, so each of the three lines
		/// below picks whichever slot holds it. The call always returns null, and its real output
		/// goes to totalTribute[0] and storage.
		/// </summary>
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			double lastTributeTime = ( (( __fn_dyn3 == global::haxe.lang.Runtime.undefined )) ? (( double )(__fn_float3) ) : global::haxe.lang.Runtime.toDouble(__fn_dyn3) );
			object cellDef = ( (( __fn_dyn2 == global::haxe.lang.Runtime.undefined )) ? (( object )(__fn_float2) ) : ((object) (__fn_dyn2) ));
			string cellId = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? global::haxe.lang.Runtime.toString(( object )(__fn_float1)) : global::haxe.lang.Runtime.toString(__fn_dyn1) );
			object mineDef = global::evtedor.CastTools.as_GlobalMapCellMineDef(cellDef);
			// Cells that are not mines, or mines with no rate entry for resType, are left
			// untouched, including their lastTributeTime.
			if (mineDef != default(object) && global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(mineDef, "rate", 1269060320, true), this.resType)) {
				// The open cell must exist in storage; a missing entry throws instead of
				// collecting from nothing.
				object storedCell = this._gthis.context.storage._get(( (global::haxe.root.Array) (new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId})) ));
				object cellData = default(object);
				if ((storedCell != null)) {
					cellData = storedCell;
				}
				
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:711: characters 31-89)");
				}
				
				object cell = global::evtedor.CastTools.as_MineMapCell(cellData);
				int outputRate = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(global::haxe.lang.Runtime.getField(mineDef, "rate", 1269060320, true), this.resType));
				int resCapacity = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(global::haxe.lang.Runtime.getField(mineDef, "capacity", 1136329018, true), this.resType));
				// accumulatedBonus is optional per cell; an empty object stands in when it is
				// absent, so the lookup below yields 0.
				object accumulatedBonus = ( global::haxe.root.Reflect.hasField(cell, "accumulatedBonus") ? global::haxe.lang.Runtime.getField(cell, "accumulatedBonus", 1245937341, true) : new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}) );
				int bonusExtraRes = ( global::haxe.root.Reflect.hasField(accumulatedBonus, this.resType) ? global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(accumulatedBonus, this.resType)) : 0 );
				// The rate is per 3,600,000 time units and is truncated before the stored bonus is
				// added. Example: 7,200,000 elapsed at rate 30 gives 60, plus a bonus of 5 gives
				// 65, which is then capped to a capacity of 50 below.
				int res = ( (int) (((int) ((((double) ((this.commandTime - lastTributeTime)) ) * outputRate) / 3600000) ) + bonusExtraRes) );
				if (res > resCapacity) {
					res = resCapacity;
				}
				
				int placedHeroProduceBonus = 0;
				object storedHeroes = this._gthis.context.storage._get(( (global::haxe.root.Array) (new global::haxe.root.Array(new object[]{"self", "heroes"})) ));
				object heroes = default(object);
				if ((storedHeroes != null)) {
					heroes = storedHeroes;
				}
				
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:721: characters 29-68)");
				}
				
				int heroIndex = 0;
				global::haxe.root.Array heroIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroes);
				while (( heroIndex < heroIds.length )) {
					string hero = global::haxe.lang.Runtime.toString(heroIds.__get(heroIndex));
					 ++heroIndex;
					object heroInfo = global::haxe.root.Reflect.@field(heroes, hero);
					// A hero contributes only when its mapId equals this cell's playerMapId;
					// heroes without a mapId are skipped.
					if (global::haxe.root.Reflect.hasField(heroInfo, "mapId")) {
						string playerMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroInfo, "mapId", 52439447, true));
						// playerMapId is re-read from storage for each hero; if the cell has none,
						// no hero matches.
						string openCellPlayerId = global::haxe.lang.Runtime.toString(this._gthis.context.storage._get(( (global::haxe.root.Array) (new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "playerMapId"})) )));
						if (!string.Equals(openCellPlayerId, default(string)) && string.Equals(playerMapId, openCellPlayerId)) {
							// A matching hero whose definition lacks a skillId throws here,
							// whereas getResTributeRate skips such heroes.
							string heroSkillId = global::haxe.lang.Runtime.toString(this._gthis.context.defs._get(( (global::haxe.root.Array) (new global::haxe.root.Array(new object[]{"heroes", hero, "skillId"})) )));
							string skillId = default(string);
							if (( heroSkillId != default(string) )) {
								skillId = heroSkillId;
							}
							
							else {
								throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:727: characters 46-93)");
							}
							
							object storedEffect = this._gthis.context.defs._get(( (global::haxe.root.Array) (new global::haxe.root.Array(new object[]{"heroSkills", skillId, "effect"})) ));
							object skill = default(object);
							if ((storedEffect != null)) {
								skill = storedEffect;
							}
							
							else {
								throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:728: characters 32-83)");
							}
							
							// Only the first field of the effect object is inspected, so an effect
							// whose first key is something else is ignored even if it also holds
							// resGenIncrease.
							if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(skill).__get(0)), "resGenIncrease")) {
								object resGenIncrease = global::haxe.lang.Runtime.getField(skill, "resGenIncrease", 664142578, true);
								// skillPower is computed before checking whether the skill applies
								// to resType and is used only as a multiplier below.
								double skillPower = this._gthis.context.modules.heroes.calculateHeroSkillPower(heroInfo);
								 bool appliesToResource = false;
								 bool matchesResource = false;
								if (global::haxe.root.Reflect.hasField(resGenIncrease, "resourceId")) {
									string resourceId = default(string);
									if (global::haxe.root.Reflect.hasField(resGenIncrease, "resourceId")) {
										resourceId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resGenIncrease, "resourceId", 1091300425, true));
									}
									
									else {
										throw haxe.lang.HaxeException.wrap("Field \"resourceId\" is missing");
									}
									
									matchesResource = string.Equals(resourceId, this.resType);
								}
								
								else {
									matchesResource = true;
								}
								
								// A resGenIncrease skill applies only to the resource named by its
								// resourceId, or to every resource when it names none.
								if (matchesResource) {
									appliesToResource = true;
								}
								
								else {
									appliesToResource = false;
								}
								
								// A hero without placeTime adds no bonus even when its skill
								// applies.
								if (appliesToResource && global::haxe.root.Reflect.hasField(heroInfo, "placeTime")) {
									double startTime = lastTributeTime;
									 double placeTime = default(double);
									if (global::haxe.root.Reflect.hasField(heroInfo, "placeTime")) {
										placeTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(heroInfo, "placeTime", 556489844, true));
									}
									
									else {
										throw haxe.lang.HaxeException.wrap("Field \"placeTime\" is missing");
									}
									
									// The hero's bonus window starts at the later of the last
									// tribute and its placement, so a hero placed mid-period only
									// boosts the time it actually spent on the cell.
									if (( startTime < placeTime )) {
										if (global::haxe.root.Reflect.hasField(heroInfo, "placeTime")) {
											startTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(heroInfo, "placeTime", 556489844, true));
										}
										
										else {
											throw haxe.lang.HaxeException.wrap("Field \"placeTime\" is missing");
										}
										
									}
									
									// Example: 3,600,000 since the start at rate 30 with
									// skillPower 0.5 gives 15, which is under the hero's own cap
									// of 50 × 0.5 = 25. Each hero's share is capped separately and
									// then summed.
									int heroOutputRate = ((int) (((int) (((double) ((((double) ((this.commandTime - startTime)) ) * outputRate) / 3600000) ) * skillPower) )) );
									int heroResourceCapacity = ((int) (((double) (resCapacity) * skillPower) ));
									if (heroOutputRate > heroResourceCapacity) {
										heroOutputRate = heroResourceCapacity;
									}
									
									placedHeroProduceBonus += heroOutputRate;
								}
								
							}
							
						}
						
					}
					
				}
				
				// The MineProduce perk value scales the capped base output, not the hero bonus.
				// Example: res 50 with a perk value of 0.1 adds 5. It is added to the bonus, which
				// the overflow branch below does not use.
				placedHeroProduceBonus += (int) (((double) (res) * this._gthis.context.modules.perks.getPerksValueFromSelf("MineProduce", this.resType, (object) true)) );
				// resRest is how far base output alone exceeds the capacity still free. Example: a
				// total of 90, res 20 and remainCapacity 100 give 10.
				int resRest = ( (int) (( (int) (( (int) (totalTribute[0]) + res) )) - remainCapacity) );
				double timeChanged = 0.0;
				// On overflow only the part that fits is taken and the bonus is not added.
				// timeChanged converts the excess back to time, e.g. 10 × 3,600,000 / 30 =
				// 1,200,000, so lastTributeTime lands that far before commandTime and the excess
				// stays to be collected.
				if (( resRest > 0 )) {
					timeChanged = ((int) ((resRest * ((double) ((3600000.0 / ((double) (outputRate) ))) ))) );
					res -= resRest;
				}
				
				else {
					// Without overflow the bonus is added and the sum is trimmed to fit. Example:
					// a total of 90, res 5, a bonus of 10 and remainCapacity 100 give res 15, of
					// which 5 leaks and 10 is kept; the leaked part is not carried over in time.
					int placedHeroBonusResult = ( (int) (placedHeroProduceBonus) );
					res += placedHeroBonusResult;
					int resLeakedDueToBonus;
					resLeakedDueToBonus = ( (int) (( (int) (( (int) (totalTribute[0]) + res) )) - remainCapacity) );
					if (( resLeakedDueToBonus > 0 )) {
						res -= resLeakedDueToBonus;
					}
					
				}
				
				totalTribute[0] = (( (int) (totalTribute[0]) ) + res);
				// The stored bonus has already been folded into res above, so it is cleared to
				// keep it from counting twice.
				this._gthis.context.storage._delete(( (global::haxe.root.Array) (new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "accumulatedBonus"})) ));
				this._gthis.context.storage._set(( (global::haxe.root.Array) (new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "lastTributeTime"})) ), ( object )(( (double) ((this.commandTime - timeChanged)) )));
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// A single-element array, so every per-cell call adds into the same running total.
		/// </summary>
		public int[] totalTribute;
		
		public string resType;
		
		/// <summary>
		/// Capacity left for the whole collection; it is compared against totalTribute[0] plus this
		/// cell's output and is not itself reduced.
		/// </summary>
		public int remainCapacity;
		
		/// <summary>
		/// The time of the collecting command; elapsed output is measured up to it, and it becomes
		/// the new lastTributeTime.
		/// </summary>
		public double commandTime;
		
		public global::evtedor.modules.GlobalMapModule _gthis;
		
	}
}
