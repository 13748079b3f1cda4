/*
 * Adds one mine cell's hourly rate for a resource type to the shared rate[0] total, scaled by
 * placed-hero skills and a perk bonus. For a mine with a rate entry for that type, k starts at
 * 1.0, gains the skill power of each hero on the cell whose first effect is an applicable
 * resGenIncrease, and then gains perkBonus. The mine's rate times k, truncated, is added to the
 * total. Non-mine cells and mines without that resource contribute nothing, and neither elapsed
 * time nor capacity plays a part.
 */
using haxe.lang;
namespace evtedor.modules{
	public class GlobalMapModule_getResTributeRate_819__Fun : global::haxe.lang.Function {
		
		public    GlobalMapModule_getResTributeRate_819__Fun(string type, int[] rate, double perkBonus, object openCells, global::evtedor.modules.GlobalMapModule _gthis) : base(3, 0) {
			this.type = type;
			this.rate = rate;
			this.perkBonus = perkBonus;
			this.openCells = openCells;
			this._gthis = _gthis;
		}
		
		
		/// <summary>
		/// Arguments arrive as float/dynamic pairs in the order cellId, cellDef, lastTributeTime;
		/// the call always returns null and writes its result to rate[0].
		/// </summary>
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			double lastTributeTime = ( (( __fn_dyn3 == global::haxe.lang.Runtime.undefined )) ? (( double )(__fn_float3) ) : global::haxe.lang.Runtime.toDouble(__fn_dyn3) );
			object cellDef = ( (( __fn_dyn2 == global::haxe.lang.Runtime.undefined )) ? (( object )(__fn_float2) ) : ((object) (__fn_dyn2) ));
			string cellId = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? global::haxe.lang.Runtime.toString(( object )(__fn_float1)) : global::haxe.lang.Runtime.toString(__fn_dyn1) );
			object mineDef = global::evtedor.CastTools.as_GlobalMapCellMineDef(cellDef);
			if (mineDef != default(object) && global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(mineDef, "rate", 1269060320, true), this.type)) {
				object storedHeroes = this._gthis.context.storage._get(( (global::haxe.root.Array) (new global::haxe.root.Array(new object[]{"self", "heroes"})) ));
				object heroes = default(object);
				if ((storedHeroes != null)) {
					heroes = storedHeroes;
				}
				
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:823: characters 33-72)");
				}
				
				double k = 1.0;
				int heroIndex = 0;
				// Heroes are read from storage, but the cell's playerMapId comes from the
				// openCells object captured at construction.
				global::haxe.root.Array heroIds = global::haxe.root.Reflect.fields(heroes);
				while (( heroIndex < heroIds.length )) {
					string hero = global::haxe.lang.Runtime.toString(heroIds.__get(heroIndex));
					 ++heroIndex;
					object heroInfo = global::haxe.root.Reflect.@field(heroes, hero);
					// A hero counts when its mapId equals the playerMapId of this cell in
					// openCells.
					if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroInfo, "mapId", 52439447, true)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(this.openCells, cellId), "playerMapId", 167693942, true)))) {
						string heroSkillId = global::haxe.lang.Runtime.toString(this._gthis.context.defs._get(( (global::haxe.root.Array) (new global::haxe.root.Array(new object[]{"heroes", hero, "skillId"})) )));
						// A hero with no skillId in defs is skipped here instead of throwing.
						if (!string.Equals(heroSkillId, default(string))) {
							string skillId = heroSkillId;
							object storedEffect = this._gthis.context.defs._get(( (global::haxe.root.Array) (new global::haxe.root.Array(new object[]{"heroSkills", skillId, "effect"})) ));
							object skill = default(object);
							if ((storedEffect != null)) {
								skill = storedEffect;
							}
							
							else {
								throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:830: characters 32-85)");
							}
							
							// Only the first effect field counts, and a resGenIncrease skill adds
							// power for the resource it names, or for every resource when it names
							// none, matching collection.
							if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(skill).__get(0)), "resGenIncrease") && ( !global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(skill, "resGenIncrease", 664142578, true), "resourceId") || string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(skill, "resGenIncrease", 664142578, true), "resourceId", 1091300425, true)), this.type) )) {
								// Skill power is derived from the skill id and the hero's
								// fusionCounter, which defaults to 0 when absent. placeTime is not
								// consulted here.
								k += this._gthis.context.modules.heroes.calculateSkillPower(skillId, ( global::haxe.root.Reflect.hasField(heroInfo, "fusionCounter") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(heroInfo, "fusionCounter", 245947224, true)) : 0 ));
							}
							
						}
						
					}
					
				}
				
				// Example: rate 30, one hero with power 0.5 and a perkBonus of 0.1 give k = 1.6
				// and add 48. Truncation happens once per cell, so a rate of 7 with k = 1.5 adds
				// 10.
				k += this.perkBonus;
				this.rate[0] += ((int) (((double) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(global::haxe.lang.Runtime.getField(mineDef, "rate", 1269060320, true), this.type))) * k) ));
			}
			
			return default(object);
		}
		
		
		public string type;
		
		/// <summary>
		/// A single-element array, so each per-cell call adds into the same total that the caller
		/// reads afterwards.
		/// </summary>
		public int[] rate;
		
		/// <summary>
		/// Added once per mine cell on top of hero power; because k multiplies the rate, it acts as
		/// a fraction of the base rate, not a flat amount.
		/// </summary>
		public double perkBonus;
		
		/// <summary>
		/// Open-cell records keyed by cell id, read here only for playerMapId.
		/// </summary>
		public object openCells;
		
		public global::evtedor.modules.GlobalMapModule _gthis;
		
	}
}
