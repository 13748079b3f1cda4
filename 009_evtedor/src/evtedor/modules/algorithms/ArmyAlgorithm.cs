/*
 * Picks offer packs whose reward heroes carry a unitBoost skill, matched against the units in the
 * player's army. getPacks first collects the distinct unit defIds found under storage self.squads.
 * It then walks the packs returned by the inherited getAllTierPacks and resolves each pack's
 * reward heroes through defs heroes and heroSkills. Packs whose boost names an owned unit are
 * preferred, and packs whose boost names no unit are kept as a fallback list. getPack hands off to
 * the inherited getPackWithRandomFallback, and __hx_getField exposes the three overrides to
 * dynamic lookup.
 */
using System;

using evtedor.modules;

namespace evtedor.modules.algorithms {
	public class ArmyAlgorithm : evtedor.modules.algorithms.LocalOfferAlgorithmBase {
		/// <summary>
		/// This overload runs no setup of its own; it only passes EMPTY to the base so that the
		/// initializer can be run separately.
		/// </summary>
		public ArmyAlgorithm(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
		}
		
		/// <summary>
		/// The normal constructor routes context through the static initializer below, which runs
		/// the LocalOfferAlgorithmBase initializer with it.
		/// </summary>
		public ArmyAlgorithm(evtedor.Context context) : base(haxe.lang.EmptyObject.EMPTY) {
			unchecked {
				global::evtedor.modules.algorithms.ArmyAlgorithm.__hx_ctor_evtedor_modules_algorithms_ArmyAlgorithm(this, context);
			}
		}
		
		
		public static void __hx_ctor_evtedor_modules_algorithms_ArmyAlgorithm(global::evtedor.modules.algorithms.ArmyAlgorithm __hx_this, global::evtedor.Context context) {
			unchecked {
				global::evtedor.modules.algorithms.LocalOfferAlgorithmBase.__hx_ctor_evtedor_modules_algorithms_LocalOfferAlgorithmBase(__hx_this, context);
			}
		}
		
		
		public override string getAlgorithmId() {
			unchecked {
				return "fusion";
			}
		}
		
		
		public override global::haxe.root.Array getPacks(string tier, global::haxe.root.Array heroExceptions) {
			unchecked {
				// Holds the distinct unit defIds the player has in squads. It must be complete
				// before the pack loop starts, because every unitBoost is tested against it.
				global::haxe.root.Array playerDefIds = new global::haxe.root.Array();
				object sub = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "squads"}));
				// Having no stored squads is an error here, not an empty army: the method throws
				// before any pack is examined.
				if (((object) (sub) == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/algorithms/ArmyAlgorithm.hx:17: characters 21-60)");
				}
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (sub) ));
					while ((_g < _g1.length)) {
						string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						_g++;
						object squad = global::haxe.root.Reflect.field(((object) (sub) ), key);
						// Squads without a units field are skipped. The units value is read as a
						// single object, and its defId is taken from it directly.
						if (global::haxe.root.Reflect.hasField(squad, "units")) {
							global::haxe.root.Reflect.field(((object) (sub) ), key);
							object unit = haxe.lang.Runtime.getField(squad, "units", 652700015, true);
							// The indexOf check keeps the list free of duplicates, so two squads
							// holding the same defId add it only once.
							if ((playerDefIds.indexOf(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(unit, "defId", 1461859584, true)), default(object)) == -1)) {
								playerDefIds.push(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(unit, "defId", 1461859584, true)));
							}
							
						}
						
					}
					
				}
				// Candidates come from the inherited getAllTierPacks for this tier and these hero
				// exceptions. packs collects boosts for owned units, and randomPacks collects
				// boosts that name no unit.
				global::haxe.root.Array unfilteredPacks = this.getAllTierPacks(tier, heroExceptions);
				global::haxe.root.Array packs = new global::haxe.root.Array();
				global::haxe.root.Array randomPacks = new global::haxe.root.Array();
				{
					int _g = 0;
					global::haxe.root.Array _g1 = unfilteredPacks;
					while ((_g < _g1.length)) {
						string unfilteredPackDefId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						_g++;
						object offerPackDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"offerPacks", unfilteredPackDefId}));
						// A pack id with no def under offerPacks throws and aborts the whole
						// selection.
						if (((object) (offerPackDef) == null )) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/algorithms/ArmyAlgorithm.hx:29: characters 23-66)");
						}
						// Packs without reward heroes are ignored and end up in neither list.
						if (global::haxe.root.Reflect.hasField(haxe.lang.Runtime.getField(offerPackDef, "rewards", 733865508, true), "heroes")) {
							global::haxe.root.Array heroes = null;
							if (global::haxe.root.Reflect.hasField(haxe.lang.Runtime.getField(offerPackDef, "rewards", 733865508, true), "heroes")) {
								heroes = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(offerPackDef, "rewards", 733865508, true), "heroes", 138740456, true)) );
							}
							else {
								throw global::haxe.lang.HaxeException.wrap("Field \"heroes\" is missing");
							}
							
							{
								int _g2 = 0;
								while ((_g2 < heroes.length)) {
									object hero = heroes.__get(_g2);
									_g2++;
									// Each reward hero is resolved to its def, which throws if the
									// def is absent. Its skill is then looked up in heroSkills by
									// skillId.
									object heroDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero, "id", 23515, true))}));
									if (((object) (heroDef) == null )) {
										throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/algorithms/ArmyAlgorithm.hx:34: characters 34-73)");
									}
									object skillDef = global::haxe.root.Reflect.field(((object) (this.context.defs._get(new global::haxe.root.Array(new object[]{"heroSkills"}))) ), global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(heroDef, "skillId", 857480140, true)));
									// Only the first field name of the skill effect is checked. A
									// hero whose effect starts with anything other than unitBoost
									// contributes nothing.
									if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(haxe.lang.Runtime.getField(skillDef, "effect", 1621318289, true)).__get(0)), "unitBoost")) {
										object effect = haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(skillDef, "effect", 1621318289, true), "unitBoost", 903556607, true);
										string unitId;
										if (global::haxe.root.Reflect.hasField(effect, "unitId")) {
											unitId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(effect, "unitId", 1670689663, true));
										}
										else {
											unitId = default(string);
										}
										
										// When a unitId is given, the pack counts only if the
										// player owns that unit, and a boost for an unowned unit
										// drops the pack. Without a unitId the pack goes to
										// randomPacks. A pack is pushed once for each qualifying
										// hero, so it can appear more than once.
										if ((unitId != null)) {
											if ((playerDefIds.indexOf(unitId, default(object)) != -1)) {
												packs.push(unfilteredPackDefId);
											}
											
										}
										else {
											randomPacks.push(unfilteredPackDefId);
										}
										
									}
									
								}
								
							}
							
						}
						
					}
					
				}
				// Matches on owned units win outright. Example: owned defIds are [u1]; pack P1
				// boosts u1, P2 has a unitBoost without a unitId, and P3 boosts u9. The result is
				// [P1]. Without P1 the result would be [P2], and an empty randomPacks is returned
				// as it is.
				if ((packs.length != 0)) {
					return packs;
				}
				
				return randomPacks;
			}
		}
		
		
		/// <summary>
		/// Choosing a single pack is left to the inherited getPackWithRandomFallback.
		/// </summary>
		public override object getPack(string tier, global::haxe.root.Array heroExceptions) {
			unchecked {
				return this.getPackWithRandomFallback(tier, heroExceptions);
			}
		}
		
		
		/// <summary>
		/// Each hash case returns a closure bound to the named override, so reflective calls reach
		/// this class's versions. Any other hash goes to the base.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 483690127:
					{
						return new haxe.lang.Closure(this, "getPack", 483690127);
					}
					
					
					case 488716036:
					{
						return new haxe.lang.Closure(this, "getPacks", 488716036);
					}
					
					
					case 920942900:
					{
						return new haxe.lang.Closure(this, "getAlgorithmId", 920942900);
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
	}
}
