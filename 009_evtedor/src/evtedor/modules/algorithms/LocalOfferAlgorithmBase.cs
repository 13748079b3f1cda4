/*
 * Selects offer-pack ids for a tier from the pack definitions in `context.defs`. It filters and
 * rotates them using the player state in `context.storage`. `getAllTierPacks` builds the eligible
 * list, `getPacksForHeroes` narrows that list by reward heroes, and subclasses supply
 * `getAlgorithmId`, `getPack` and `getPacks`. `getPackWithRandomFallback` and `tryGetPackId` pick
 * a random candidate that is not yet in the shown history for an algorithm id and tier, then write
 * that history back to storage, so repeated calls cycle through the packs. `getTopThreeHeroes`
 * ranks owned heroes with the comparator class at the end of the file.
 */
namespace evtedor.modules.algorithms {
    using System;

    /// <summary>
    /// Base for the offer algorithms. `getAlgorithmId`, `getPack` and `getPacks` throw here and
    /// must be overridden before `getPackWithRandomFallback` can be used.
    /// </summary>
    public class LocalOfferAlgorithmBase : haxe.lang.HxObject, haxe.lang.IHxObject, ILocalOfferAlgorithm {
        /// <summary>
        /// Leaves `context` unset. Subclass constructors chain through here and then call the
        /// static initializer to assign it.
        /// </summary>
        public LocalOfferAlgorithmBase(haxe.lang.EmptyObject empty) {
        }

        public LocalOfferAlgorithmBase(Context context) {
            global::evtedor.modules.algorithms.LocalOfferAlgorithmBase.__hx_ctor_evtedor_modules_algorithms_LocalOfferAlgorithmBase(this, context);
        }

        /// <summary>
        /// The only place `context` is assigned outside dynamic field setting.
        /// </summary>
        public static void __hx_ctor_evtedor_modules_algorithms_LocalOfferAlgorithmBase(global::evtedor.modules.algorithms.LocalOfferAlgorithmBase __hx_this, Context context) {
            __hx_this.context = context;
        }

        /// <summary>
        /// Source of `defs`, `storage` and the modules (restrictions, random) that every method
        /// reads. A null `context` makes all of them fail.
        /// </summary>
        public Context context;

        /// <summary>
        /// The returned id becomes a storage path segment under `self.offers.algoShown`, so each
        /// algorithm keeps its own rotation history.
        /// </summary>
        public virtual string getAlgorithmId() {
            throw haxe.lang.HaxeException.wrap("getAlgorithmId not implemented");
        }

        public virtual object getPack(string tier, global::haxe.root.Array heroExceptions) {
            throw haxe.lang.HaxeException.wrap("getPack not implemented");
        }

        public virtual global::haxe.root.Array getPacks(string tier, global::haxe.root.Array heroExceptions) {
            throw haxe.lang.HaxeException.wrap("getPacks not implemented");
        }

        /// <summary>
        /// Returns the ids of packs that are visible, belong to `tier`, pass their restriction and
        /// reward no hero that is in `heroExceptions` or already at max fusion. Ids come back in
        /// `orderedKeys` order.
        /// </summary>
        public virtual global::haxe.root.Array getAllTierPacks(string tier, global::haxe.root.Array heroExceptions) {
            global::evtedor.modules.algorithms.LocalOfferAlgorithmBase self = this;
            global::haxe.root.Array packs = new global::haxe.root.Array(new object[]{});
            object offerPacks = this.context.defs._get(new global::haxe.root.Array(new object[]{"offerPacks"}));
            int packIndex = 0;
            global::haxe.root.Array packIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(offerPacks);
            while (packIndex < packIds.length) {
                string packId = global::haxe.lang.Runtime.toString(packIds.__get(packIndex));
                 ++packIndex;
                object pack = global::haxe.root.Reflect.field(offerPacks, packId);
                // A pack is skipped only when `hidden` exists and is truthy. A missing field
                // counts as visible.
                if (global::haxe.root.Reflect.hasField(pack, "hidden") && global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(pack, "hidden", 1284898666, true))) {
                    continue;
                }
                // The tier must match as an exact string.
                if (!string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(pack, "tier", 1291633954, true)), tier)) {
                    continue;
                }
                bool restrictionFailed;
                // A pack with no `restriction` field always passes this step.
                if (global::haxe.root.Reflect.hasField(pack, "restriction")) {
                    restrictionFailed = (!(((bool) (this.context.modules.restrictions.areRestrictionsMet(global::haxe.lang.Runtime.getField(pack, "restriction", 996864012, true))) )));
                }
                else {
                    restrictionFailed = false;
                }
                bool heroBlock = false;
                // Only packs whose `rewards` contain a `heroes` list get the hero check. Other
                // packs can only be dropped by the earlier checks.
                if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(pack, "rewards", 733865508, true), "heroes")) {
                    global::haxe.root.Array heroes = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(pack, "rewards", 733865508, true), "heroes", 138740456, true)) );
                    object heroBoostDef = self.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoost"}));
                    int heroIndex = 0;
                    int heroCount = heroes.length;
                    // The loop keeps going after a hero blocks the pack, so every listed hero is
                    // still looked up. A later hero with no definition still throws.
                    while (heroIndex < heroCount) {
                        int i = heroIndex++;
                        object hero = heroes.__get(i);
                        string heroId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "id", 23515, true));
                        if (heroExceptions.indexOf(heroId, default(object)) != -1) {
                            heroBlock = true;
                        }
                        // `heroData` is the player's own record. Null means the hero is not owned,
                        // so it cannot be at max fusion.
                        object heroData = self.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId}));
                        object heroDef = self.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId}));
                        bool heroFusionMax;
                        if (heroDef != null) {
                            if (heroData != null) {
                                object hero1 = heroData;
                                // A hero is maxed when its `fusionCounter` (0 when absent) is at
                                // least `heroBoost[rarity].maxFusionCount`. For example, with a
                                // max of 3 a counter of 3 blocks the pack and 2 does not.
                                heroFusionMax = (global::haxe.lang.Runtime.compare((( global::haxe.root.Reflect.hasField(hero1, "fusionCounter") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hero1, "fusionCounter", 245947224, true)) : 0 )), (((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(heroBoostDef, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDef, "rarity", 976735275, true))), "maxFusionCount", 1528130023, true)) ))) >= 0);
                            }
                            else {
                                heroFusionMax = false;
                            }
                        }
                        else {
                            // A reward hero missing from the definitions aborts the whole call,
                            // not just this pack.
                            throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/algorithms/LocalOfferAlgorithmBase.hx:48: characters 34-73)");
                        }
                        if (heroFusionMax) {
                            heroBlock = true;
                        }
                    }
                }
                if ((restrictionFailed || heroBlock)) {
                    continue;
                }
                packs.push(packId);
            }
            return packs;
        }

        /// <summary>
        /// Returns owned heroes that are not at max fusion and that `validationPredicate` accepts,
        /// sorted by `valueExtractor` descending. It keeps the first three plus any later heroes
        /// tied with the last kept value. For values A=10, B=8, C=5, D=5, E=4 the result is A, B,
        /// C, D.
        /// </summary>
        public virtual global::haxe.root.Array getTopThreeHeroes(global::haxe.lang.Function valueExtractor, global::haxe.lang.Function validationPredicate) {
            object heroes = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes"}));
            // Throws when the player has no heroes record at all, rather than returning an empty
            // list.
            if (heroes == null) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/algorithms/LocalOfferAlgorithmBase.hx:61: characters 21-60)");
            }
            global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroes);
            // Sorts ids by descending extracted value and breaks ties by id ascending, so the
            // order is stable across calls.
            keys.sort(((global::haxe.lang.Function) (new global::evtedor.modules.algorithms.LocalOfferAlgorithmBase_getTopThreeHeroes_63__Fun(valueExtractor)) ));
            global::haxe.root.Array top3HeroesIds = new global::haxe.root.Array();
            object heroBoostDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoost"}));
            int keyIndex = 0;
            while (keyIndex < keys.length) {
                string heroId = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
                 ++keyIndex;
                object heroData = global::haxe.root.Reflect.field(heroes, heroId);
                int fusionCounter = ( global::haxe.root.Reflect.hasField(heroData, "fusionCounter") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(heroData, "fusionCounter", 245947224, true)) : 0 );
                // The rarity is needed to find the fusion cap. A hero without a definition aborts
                // the call.
                string rarity = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId, "rarity"})));
                if ((object.Equals((rarity), (default(string))) == true)) {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/algorithms/LocalOfferAlgorithmBase.hx:74: characters 29-71)");
                }
                // Maxed heroes are skipped with `continue`, not `break`, so they do not use up any
                // of the three places.
                if ((global::haxe.lang.Runtime.compare(fusionCounter, (((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(heroBoostDef, rarity), "maxFusionCount", 1528130023, true)) ))) >= 0)) {
                    continue;
                }
                if (global::haxe.lang.Runtime.toBool(validationPredicate.__hx_invoke1_o(default(double), heroId))) {
                    if (top3HeroesIds.length >= 3) {
                        // Once three are held, a hero is added only if its value equals the last
                        // kept one. Values are compared again through `valueExtractor`.
                        if (global::haxe.lang.Runtime.eq(valueExtractor.__hx_invoke1_o(((double) (0) ), global::haxe.lang.Runtime.toString(top3HeroesIds.__get(top3HeroesIds.length - 1))), valueExtractor.__hx_invoke1_o(((double) (0) ), heroId))) {
                            top3HeroesIds.push(heroId);
                        }
                        else {
                            // Ids are sorted by descending value, so once one hero falls below the
                            // last kept value, no later hero can tie it.
                            break;
                        }
                    }
                    else {
                        top3HeroesIds.push(heroId);
                    }
                }
            }
            return top3HeroesIds;
        }

        /// <summary>
        /// Keeps the order of `getAllTierPacks` and adds a pack once, as soon as any of its reward
        /// heroes is in `heroIds`. Packs without hero rewards are never returned.
        /// </summary>
        public virtual global::haxe.root.Array getPacksForHeroes(string tier, global::haxe.root.Array heroExceptions, global::haxe.root.Array heroIds) {
            global::haxe.root.Array packs = this.getAllTierPacks(tier, heroExceptions);
            global::haxe.root.Array result = new global::haxe.root.Array(new object[]{});
            int packIndex = 0;
            while (packIndex < packs.length) {
                string packId = global::haxe.lang.Runtime.toString(packs.__get(packIndex));
                 ++packIndex;
                // Reads the pack definition again by id because `getAllTierPacks` returns ids
                // only.
                object pack = this.context.defs._get(new global::haxe.root.Array(new object[]{"offerPacks", packId}));
                if (pack == null) {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/algorithms/LocalOfferAlgorithmBase.hx:99: characters 23-66)");
                }
                if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(pack, "rewards", 733865508, true), "heroes")) {
                    global::haxe.root.Array heroes;
                    // This check repeats the enclosing condition, so the `else` branch is reached
                    // only if `rewards` changes between the two reads.
                    if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(pack, "rewards", 733865508, true), "heroes")) {
                        heroes = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(pack, "rewards", 733865508, true), "heroes", 138740456, true)) );
                    }
                    else {
                        throw haxe.lang.HaxeException.wrap("Field \"heroes\" is missing");
                    }
                    int heroIndex = 0;
                    while (heroIndex < heroes.length) {
                        object hero = heroes.__get(heroIndex);
                         ++heroIndex;
                        if (heroIds.indexOf(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "id", 23515, true)), default(object)) != -1) {
                            result.push(packId);
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns an object holding the algorithm id actually used and the chosen pack id. The
        /// pack id is null when nothing is available.
        /// </summary>
        public virtual object getPackWithRandomFallback(string tier, global::haxe.root.Array heroExceptions) {
            string algorithmId = this.getAlgorithmId();
            string packId = null;
            global::haxe.root.Array allPacks = this.getPacks(tier, heroExceptions);
            // `tryGetPackId` is skipped for an empty list, so `packId` stays null and the random
            // fallback runs.
            if (allPacks.length != 0) {
                packId = this.tryGetPackId(allPacks, algorithmId, tier, true);
            }
            if ((object.Equals((packId), (default(string))) == true)) {
                // Changing `algorithmId` makes the result report the fallback. The history under
                // `random` is used and updated instead of the subclass's own history.
                algorithmId = "random";
                allPacks = this.getAllTierPacks(tier, heroExceptions);
                packId = this.tryGetPackId(allPacks, "random", tier, true);
                if ((object.Equals((packId), (default(string))) == true)) {
                    // The second attempt allows the tier's last shown pack, so a tier with a
                    // single eligible pack can still return it.
                    packId = this.tryGetPackId(allPacks, "random", tier, false);
                }
            }
            return new global::haxe.lang.DynamicObject(new int[]{351186031, 1670922004}, new object[]{algorithmId, packId}, new int[]{}, new double[]{});
        }

        /// <summary>
        /// Picks a random id from `allPacks`, avoiding the packs in this algorithm's shown history
        /// and, when `excludeLastShown` is true, the tier's last shown pack. It then stores the
        /// updated history.
        /// </summary>
        public virtual string tryGetPackId(global::haxe.root.Array allPacks, string algorithmId, string tier, bool excludeLastShown) {
            global::haxe.root.Array algoShown = ((global::haxe.root.Array) (this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "offers", "algoShown", algorithmId, tier}))) );
            global::haxe.root.Array emptyShown = new global::haxe.root.Array(new object[]{});
            // The history is copied so that storage changes only through the `_set` at the end. A
            // missing history starts empty.
            global::haxe.root.Array copy = ((global::haxe.root.Array) (global::elravan.core.CopyObject.copyObjectDynamic(algoShown != null ? algoShown : emptyShown)) );
            string lastShown = null;
            if (excludeLastShown) {
                // `lastShown` is keyed by tier only, so it is shared by all algorithms. This
                // method reads it but does not write it.
                string storedLastShown = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "offers", "lastShown", tier})));
                if ((object.Equals((storedLastShown), (default(string))) == false)) {
                    lastShown = storedLastShown;
                }
                else {
                    lastShown = null;
                }
            }
            else {
                lastShown = null;
            }
            global::haxe.root.Array availablePacks = this.excludeExceptions(allPacks, this.getExceptions(copy, lastShown));
            if (availablePacks.length == 0) {
                // First relaxation: once the whole history is exhausted, the history is reduced to
                // its most recent entry so the cycle restarts without repeating that entry.
                // Example: packs [a,b,c], history [a,b,c], lastShown c; step one gives none, this
                // step keeps [c] and leaves [a,b].
                copy = new global::haxe.root.Array(new object[]{global::haxe.lang.Runtime.toString(copy.__get(copy.length - 1))});
                availablePacks = this.excludeExceptions(allPacks, this.getExceptions(copy, lastShown));
            }
            if (availablePacks.length == 0) {
                // Second relaxation drops the history entirely, so only `lastShown` (if any) is
                // still excluded.
                copy = new global::haxe.root.Array(new object[]{});
                availablePacks = this.excludeExceptions(allPacks, this.getExceptions(copy, lastShown));
            }
            if (availablePacks.length == 0) {
                // Reached only when `allPacks` is empty or every entry equals `lastShown`.
                return null;
            }
            int length = availablePacks.length;
            // The index is the random value times the count, truncated by the `int` cast. For
            // example, 0.7 × 3 = 2.1 gives index 2.
            string packId = global::haxe.lang.Runtime.toString(availablePacks.__get((int) (this.context.modules.random.random() * length) ));
            // Avoids duplicates in the history after a relaxation step has reset `copy`.
            if (copy.indexOf(packId, default(object)) == -1) {
                copy.push(packId);
            }
            // Persists the possibly shortened history with the new pick, which changes what later
            // calls exclude.
            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "offers", "algoShown", algorithmId, tier}), copy);
            return packId;
        }

        /// <summary>
        /// Returns `algoShown` itself when there is nothing to add or `lastShown` is already in it.
        /// Otherwise it returns a copy with `lastShown` appended, so the caller's array is left
        /// unmodified.
        /// </summary>
        public virtual global::haxe.root.Array getExceptions(global::haxe.root.Array algoShown, string lastShown) {
            if ((object.Equals((lastShown), (default(string))) == true)) {
                return algoShown;
            }
            if (algoShown.indexOf(lastShown, default(object)) != -1) {
                return algoShown;
            }
            global::haxe.root.Array extended = ((global::haxe.root.Array) (global::elravan.core.CopyObject.copyObjectDynamic(algoShown)) );
            extended.push(lastShown);
            return extended;
        }

        /// <summary>
        /// Returns a new array of the `array` entries that are not in `exceptions`, in their
        /// original order. Duplicates in `array` are kept.
        /// </summary>
        public virtual global::haxe.root.Array excludeExceptions(global::haxe.root.Array array, global::haxe.root.Array exceptions) {
            global::haxe.root.Array result = new global::haxe.root.Array(new object[]{});
            int index = 0;
            while (index < array.length) {
                string val = global::haxe.lang.Runtime.toString(array.__get(index));
                 ++index;
                if (exceptions.indexOf(val, default(object)) == -1) {
                    result.push(val);
                }
            }
            return result;
        }

        /// <summary>
        /// Only `context` is settable here, matched by its hash. All other fields go to the base.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            switch (hash) {
                case 427267567:
                {
                    this.context = ((global::evtedor.Context) (value) );
                    return value;
                }

                default:
                {
                    return base.__hx_setField(field, hash, value, handleProperties);
                }
            }
        }

        /// <summary>
        /// Dispatches on the field hash. It returns a closure bound to this instance for each
        /// method, and the stored value for `context`.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 1945391917:
                {
                    return new global::haxe.lang.Closure(this, "getPacksForHeroes", 1945391917);
                }

                case 2040959354:
                {
                    return new global::haxe.lang.Closure(this, "getExceptions", 2040959354);
                }

                case 314425231:
                {
                    return new global::haxe.lang.Closure(this, "tryGetPackId", 314425231);
                }

                case 920942900:
                {
                    return new global::haxe.lang.Closure(this, "getAlgorithmId", 920942900);
                }

                case 1622789210:
                {
                    return new global::haxe.lang.Closure(this, "getPackWithRandomFallback", 1622789210);
                }

                case 933811335:
                {
                    return new global::haxe.lang.Closure(this, "getTopThreeHeroes", 933811335);
                }

                case 483690127:
                {
                    return new global::haxe.lang.Closure(this, "getPack", 483690127);
                }

                case 427267567:
                {
                    return this.context;
                }

                case 62424909:
                {
                    return new global::haxe.lang.Closure(this, "getAllTierPacks", 62424909);
                }

                case 488716036:
                {
                    return new global::haxe.lang.Closure(this, "getPacks", 488716036);
                }

                case 1117310142:
                {
                    return new global::haxe.lang.Closure(this, "excludeExceptions", 1117310142);
                }

                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
            }
        }

        /// <summary>
        /// Unpacks `dynargs` by position and casts each one to the parameter type. Because the
        /// calls are virtual, subclass overrides run.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs) {
            switch (hash) {
                case 1945391917:
                {
                    return this.getPacksForHeroes(global::haxe.lang.Runtime.toString(dynargs.__get(0)), ((global::haxe.root.Array) (dynargs.__get(1)) ), ((global::haxe.root.Array) (dynargs.__get(2)) ));
                }

                case 2040959354:
                {
                    return this.getExceptions(((global::haxe.root.Array) (dynargs.__get(0)) ), global::haxe.lang.Runtime.toString(dynargs.__get(1)));
                }

                case 314425231:
                {
                    return this.tryGetPackId(((global::haxe.root.Array) (dynargs.__get(0)) ), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toString(dynargs.__get(2)), global::haxe.lang.Runtime.toBool(dynargs.__get(3)));
                }

                case 920942900:
                {
                    return this.getAlgorithmId();
                }

                case 1622789210:
                {
                    return this.getPackWithRandomFallback(global::haxe.lang.Runtime.toString(dynargs.__get(0)), ((global::haxe.root.Array) (dynargs.__get(1)) ));
                }

                case 933811335:
                {
                    return this.getTopThreeHeroes(((global::haxe.lang.Function) (dynargs.__get(0)) ), ((global::haxe.lang.Function) (dynargs.__get(1)) ));
                }

                case 483690127:
                {
                    return this.getPack(global::haxe.lang.Runtime.toString(dynargs.__get(0)), ((global::haxe.root.Array) (dynargs.__get(1)) ));
                }

                case 62424909:
                {
                    return this.getAllTierPacks(global::haxe.lang.Runtime.toString(dynargs.__get(0)), ((global::haxe.root.Array) (dynargs.__get(1)) ));
                }

                case 488716036:
                {
                    return this.getPacks(global::haxe.lang.Runtime.toString(dynargs.__get(0)), ((global::haxe.root.Array) (dynargs.__get(1)) ));
                }

                case 1117310142:
                {
                    return this.excludeExceptions(((global::haxe.root.Array) (dynargs.__get(0)) ), ((global::haxe.root.Array) (dynargs.__get(1)) ));
                }

                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
            }
        }

        /// <summary>
        /// Adds `context` before the base class adds its own fields.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            baseArr.push("context");
            base.__hx_getFields(baseArr);
        }

    }


    /// <summary>
    /// Sort comparator for `getTopThreeHeroes`. It keeps `valueExtractor` so it can compare heroes
    /// by extracted value rather than by id.
    /// </summary>
    public class LocalOfferAlgorithmBase_getTopThreeHeroes_63__Fun : global::haxe.lang.Function {
        public LocalOfferAlgorithmBase_getTopThreeHeroes_63__Fun(global::haxe.lang.Function valueExtractor) : base(2, 1) {
            this.valueExtractor = valueExtractor;
        }

        public global::haxe.lang.Function valueExtractor;

        /// <summary>
        /// Returns a negative number when `a` should come first. The result is the negated value
        /// comparison, or the id comparison on a tie. Example: values 10 and 8 compare to 1, which
        /// negates to -1, so `a` goes first.
        /// </summary>
        public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
            // An argument may arrive in the float slot, with the object slot undefined. It is
            // turned into a string either way.
            string b = (((__fn_dyn2 == global::haxe.lang.Runtime.undefined)) ? (global::haxe.lang.Runtime.toString((object) __fn_float2)) : (global::haxe.lang.Runtime.toString(__fn_dyn2)));
            string a = (((__fn_dyn1 == global::haxe.lang.Runtime.undefined)) ? (global::haxe.lang.Runtime.toString((object) __fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)));
            object valueA = this.valueExtractor.__hx_invoke1_o(((double) (0) ), a);
            object valueB = this.valueExtractor.__hx_invoke1_o(((double) (0) ), b);
            if (global::haxe.lang.Runtime.eq(valueA, valueB)) {
                return global::haxe.root.Reflect.compare(a, b);
            }
            return (-(global::haxe.root.Reflect.compare(valueA, valueB)));
        }

    }
}
