/*
 * Chooses offer packs for the player's heroes, scored by their stored experience. getPacks reads
 * storage self.heroes and wraps it in two closures. One returns a hero's exp as a number, and the
 * other tells whether that exp is above zero. Both go to the inherited getTopThreeHeroes, whose
 * hero defIds are then passed with the tier and exceptions to getPacksForHeroes. getPack defers to
 * getPackWithRandomFallback.
 */
using System;

using evtedor.modules;

namespace evtedor.modules.algorithms {
	public class ExperienceAlgorithm : evtedor.modules.algorithms.LocalOfferAlgorithmBase {
		public ExperienceAlgorithm(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
		}
		
		public ExperienceAlgorithm(evtedor.Context context) : base(haxe.lang.EmptyObject.EMPTY) {
			unchecked {
				global::evtedor.modules.algorithms.ExperienceAlgorithm.__hx_ctor_evtedor_modules_algorithms_ExperienceAlgorithm(this, context);
			}
		}
		
		
		public static void __hx_ctor_evtedor_modules_algorithms_ExperienceAlgorithm(global::evtedor.modules.algorithms.ExperienceAlgorithm __hx_this, global::evtedor.Context context) {
			unchecked {
				global::evtedor.modules.algorithms.LocalOfferAlgorithmBase.__hx_ctor_evtedor_modules_algorithms_LocalOfferAlgorithmBase(__hx_this, context);
			}
		}
		
		
		public override string getAlgorithmId() {
			unchecked {
				return "exp";
			}
		}
		
		
		public override global::haxe.root.Array getPacks(string tier, global::haxe.root.Array heroExceptions) {
			unchecked {
				object sub = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes"}));
				object heroes = default(object);
				// Missing hero storage throws instead of yielding an empty pack list.
				if (((object) (sub) != null )) {
					heroes = sub;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/algorithms/ExperienceAlgorithm.hx:16: characters 21-60)");
				}
				
				// Both closures take keys of the heroes object. The first yields a numeric score,
				// and the second a keep-or-skip test.
				global::haxe.root.Array topHeroDefIds = this.getTopThreeHeroes(( (( global::haxe.lang.Function) (new global::evtedor.modules.algorithms.ExperienceAlgorithm_getPacks_19__Fun(heroes)) )), ( (( global::haxe.lang.Function) (new global::evtedor.modules.algorithms.ExperienceAlgorithm_getPacks_22__Fun(heroes)) )));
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
