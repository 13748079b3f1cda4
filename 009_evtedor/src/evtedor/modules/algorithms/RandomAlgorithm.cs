/*
 * Offer algorithm that treats every eligible pack of a tier as a candidate and picks one at
 * random. It rotates through packs using the shown history stored under the `random` id. `getPack`
 * reuses the base filtering and selection, first excluding the tier's last shown pack and then
 * allowing it. It always reports `random` as the algorithm used.
 */
namespace evtedor.modules.algorithms {
    using System;

    public class RandomAlgorithm : global::evtedor.modules.algorithms.LocalOfferAlgorithmBase {
        public RandomAlgorithm(haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
        }

        /// <summary>
        /// Passes `EmptyObject` to the base so that `context` is assigned only once, through the
        /// static initializer chain.
        /// </summary>
        public RandomAlgorithm(Context context) : base(global::haxe.lang.EmptyObject.EMPTY) {
            global::evtedor.modules.algorithms.RandomAlgorithm.__hx_ctor_evtedor_modules_algorithms_RandomAlgorithm(this, context);
        }

        public static void __hx_ctor_evtedor_modules_algorithms_RandomAlgorithm(global::evtedor.modules.algorithms.RandomAlgorithm __hx_this, Context context) {
            global::evtedor.modules.algorithms.LocalOfferAlgorithmBase.__hx_ctor_evtedor_modules_algorithms_LocalOfferAlgorithmBase(__hx_this, context);
        }

        public override string getAlgorithmId() {
            return "random";
        }

        /// <summary>
        /// No narrowing beyond the base filters, so this algorithm's candidates are exactly the
        /// eligible tier packs.
        /// </summary>
        public override global::haxe.root.Array getPacks(string tier, global::haxe.root.Array heroExceptions) {
            return this.getAllTierPacks(tier, heroExceptions);
        }

        public override object getPack(string tier, global::haxe.root.Array heroExceptions) {
            global::haxe.root.Array allPacks = this.getPacks(tier, heroExceptions);

            // The first try keeps the tier's last shown pack out, so the same pack is not offered
            // twice in a row when there is an alternative.
            string packId = this.tryGetPackId(allPacks, "random", tier, true);

            if ((object.Equals((packId), (default(string))) == true)) {
                packId = this.tryGetPackId(allPacks, "random", tier, false);
            }

            // Same result shape as `getPackWithRandomFallback`. The pack id is null only when
            // there are no eligible packs, or all of them equal the last shown one.
            return new global::haxe.lang.DynamicObject(new int[]{351186031, 1670922004}, new object[]{"random", packId}, new int[]{}, new double[]{});
        }

        /// <summary>
        /// Exposes the three overrides as closures. Dynamic invocation falls through to the base,
        /// whose virtual calls still reach these overrides.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 483690127:
                {
                    return new global::haxe.lang.Closure(this, "getPack", 483690127);
                }

                case 488716036:
                {
                    return new global::haxe.lang.Closure(this, "getPacks", 488716036);
                }

                case 920942900:
                {
                    return new global::haxe.lang.Closure(this, "getAlgorithmId", 920942900);
                }

                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
            }
        }
    }
}
