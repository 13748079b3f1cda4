/*
 * Scores heroes by how much of their next required part count the player already holds, then picks
 * packs for the leading heroes. getPacks builds partsPct, which maps each hero key in storage
 * self.heroParts that has a nonzero count to that count divided by a requiredParts entry. The
 * entry comes from defs heroPartSettings for the hero's rarity. Two closures over partsPct are
 * passed to getTopThreeHeroes, and the resulting defIds go to getPacksForHeroes. getPack uses
 * getPackWithRandomFallback.
 */
using System;

using evtedor.modules;

namespace evtedor.modules.algorithms {
	public class HeroPartsAlgorithm : evtedor.modules.algorithms.LocalOfferAlgorithmBase {
		public HeroPartsAlgorithm(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
		}
		
		public HeroPartsAlgorithm(evtedor.Context context) : base(haxe.lang.EmptyObject.EMPTY) {
			unchecked {
				global::evtedor.modules.algorithms.HeroPartsAlgorithm.__hx_ctor_evtedor_modules_algorithms_HeroPartsAlgorithm(this, context);
			}
		}
		
		
		public static void __hx_ctor_evtedor_modules_algorithms_HeroPartsAlgorithm(global::evtedor.modules.algorithms.HeroPartsAlgorithm __hx_this, global::evtedor.Context context) {
			unchecked {
				global::evtedor.modules.algorithms.LocalOfferAlgorithmBase.__hx_ctor_evtedor_modules_algorithms_LocalOfferAlgorithmBase(__hx_this, context);
			}
		}
		
		
		public override string getAlgorithmId() {
			unchecked {
				return "heroParts";
			}
		}
		
		
		public override global::haxe.root.Array getPacks(string tier, global::haxe.root.Array heroExceptions) {
			unchecked {
				// Maps hero key to fraction of parts held; heroes with zero parts never get an
				// entry.
				object partsPct = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
				object sub = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroParts"}));
				object heroesWithParts = default(object);
				if (((object) (sub) != null )) {
					heroesWithParts = sub;
				}
				else {
					// Missing parts storage becomes an empty object, so the loop does nothing and
					// partsPct stays empty rather than throwing.
					heroesWithParts = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
				}
				
				object partSettings = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroPartSettings"}));
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (heroesWithParts) ));
					while ((_g < _g1.length)) {
						string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						_g++;
						// The count goes through toInt, so any fraction is dropped before the
						// division.
						double partsAmount = ((double) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(((object) (heroesWithParts) ), key))) );
						// Zero-count heroes are skipped before their def is fetched, so they need
						// no entry under defs heroes.
						if ((partsAmount == 0.0)) {
							continue;
						}
						
						object heroDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", key}));
						if (((object) (heroDef) == null )) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/algorithms/HeroPartsAlgorithm.hx:23: characters 26-65)");
						}
						// The owned hero record, which is null when the hero is absent from
						// storage self.heroes.
						object heroWithOldParts = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", key}));
						object heroWithParts = heroWithOldParts;
						// The requiredParts index is 0 for an unowned hero and fusionCounter + 1
						// otherwise, with a missing counter taken as 0. Example: with
						// requiredParts [20, 40, 60] and 30 parts, an unowned hero gives 30/20 =
						// 1.5, an owned hero with no counter gives 30/40 = 0.75, and fusionCounter
						// 1 gives 30/60 = 0.5. The quotient is floating point because partsAmount
						// is a double.
						global::haxe.root.Reflect.setField(partsPct, key, ((object) ((partsAmount / global::haxe.lang.Runtime.toInt(((global::haxe.root.Array) (haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(((object) (partSettings) ), global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(heroDef, "rarity", 976735275, true))), "requiredParts", 1981421377, true)) ).__get(( (heroWithParts != null) ? (( (global::haxe.root.Reflect.hasField(heroWithParts, "fusionCounter")) ? global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(heroWithParts, "fusionCounter", 245947224, true)) : 0 ) + 1) : 0 ))))) ));
					}
					
				}
				global::haxe.root.Array topHeroDefIds = this.getTopThreeHeroes(( (( global::haxe.lang.Function) (new global::evtedor.modules.algorithms.HeroPartsAlgorithm_getPacks_30__Fun(partsPct)) )), ( (( global::haxe.lang.Function) (new global::evtedor.modules.algorithms.HeroPartsAlgorithm_getPacks_33__Fun(partsPct)) )));
				return this.getPacksForHeroes(tier, heroExceptions, topHeroDefIds);
			}
		}
		
		
		public override object getPack(string tier, global::haxe.root.Array heroExceptions) {
			unchecked {
				return this.getPackWithRandomFallback(tier, heroExceptions);
			}
		}
		
		
		/// <summary>
		/// Each hash case returns a closure bound to the named override; any other hash falls
		/// through to the base.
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
