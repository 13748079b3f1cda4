/*
 * Builds and fills a resource-change statistics record, held as a dynamic object, not as an
 * instance of this class. _new assembles the record from the change type, the reason enum and many
 * values read through the shared context: time zone, admin flag, league, level, rating, session,
 * headquarters level, purchase counter and optional referral and clan strings. add and addExp then
 * accumulate non-negative amounts into per-resource and experience counters on that same object. A
 * caller is therefore expected to create the record with _new and pass it to add and addExp for
 * each resource moved.
 */
using haxe.lang;
using haxe.root;
using evtedor.modules;

namespace evtedor.modules._Stats
{
    public sealed class ResourceChangeStat_Impl_
    {
        public ResourceChangeStat_Impl_()
        {
        }

        /// <summary>
        /// Returns the new record. Defaults cover absent storage values, so only
        /// context.modules.player and the reason's own parameters must be present.
        /// </summary>
        public static object _new(string distinctId, global::evtedor.Context context, global::evtedor.modules.ResourceChangeType type, global::evtedor.ResourceChangeReason reason)
        {
            object this1 = default(object);
            // Reason index 25 is reported as "PvP" or "PvE" from its boolean first parameter;
            // every other reason uses its enum constructor name.
            string spot = reason.index == 25 ? (global::haxe.lang.Runtime.toBool(reason.@params[0]) ? "PvP" : "PvE") : global::haxe.root.Type.enumConstructor(reason);
            string spot1 = default(string);
            // Picks a detail string for the reason. Most reasons carry it as their first
            // parameter, converted with Runtime.toString, and the cases below that differ take
            // another parameter or a fixed value. An index not listed, above 50 for example,
            // leaves spot1 null.
            switch (reason.index)
            {
                case 0:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 1:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 2:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 3:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 4:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 5:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 6:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 7:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 8:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 9:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 10:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 11:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 12:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 13:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 14:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 15:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 16:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 17:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 18:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 19:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 20:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 21:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 22:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 23:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 25:
                {
                    // For the PvP/PvE reason the detail is the constructor name of the
                    // BattleVictoryType in the second parameter, not the first.
                    spot1 = global::haxe.root.Type.enumConstructor(((global::evtedor.BattleVictoryType) (reason.@params[1]) ));
                    break;
                }

                case 27:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 28:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 29:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 31:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 32:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 33:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 34:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 35:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 36:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 37:
                {
                    // Invite rewards map their type to "register" or "level". Any other
                    // InviteRewardType index leaves spot1 null.
                    switch (((global::evtedor.InviteRewardType) (reason.@params[0]) ).index)
                    {
                        case 0:
                        {
                            spot1 = "register";
                            break;
                        }

                        case 1:
                        {
                            spot1 = "level";
                            break;
                        }
                    }

                    break;
                }

                case 39:
                {
                    // This reason's detail is its second parameter, an int converted to text.
                    spot1 = global::haxe.root.Std.@string(global::haxe.lang.Runtime.toInt(reason.@params[1]));
                    break;
                }

                case 24:
                case 26:
                case 30:
                case 38:
                case 40:
                case 41:
                case 42:
                case 43:
                case 46:
                case 47:
                case 50:
                {
                    // These reasons carry no detail and report an empty string, not null.
                    spot1 = global::System.String.Empty;
                    break;
                }

                case 44:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 45:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 48:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }

                case 49:
                {
                    spot1 = global::haxe.lang.Runtime.toString(reason.@params[0]);
                    break;
                }
            }

            object obj = context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tzOffset"}));
            // A missing offset is formatted as 0.
            string spot2 = Utils.formatTimeZone(global::haxe.lang.Runtime.toInt(obj != null ? obj : ((object) (0) )));
            object obj1 = context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "player", "isAdmin"}));
            // The admin flag is true only when a value is stored and converts to true.
            bool spot3 = (obj1 != null && global::haxe.lang.Runtime.toBool(obj1));
            // A player with no tournament record reports league 0, the same league a new record
            // starts with.
            int league = 0;
            object obj2 = context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tournament"}));
            if ((obj2 != null))
            {
                league = ((int) (global::haxe.lang.Runtime.getField_f(obj2, "league", 376426415, true)) );
            }

            PlayerModule player = context.modules.player;
            object obj3 = player.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "player", "exp"}));
            // Level is getLevel's result plus one; with no stored exp, getLevel(0) is used.
            int level = (player.getLevel(global::haxe.lang.Runtime.toInt(obj3 != null ? obj3 : ((object) (0) ))) + 1);
            object obj4 = context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "player", "rating"}));
            int rating = global::haxe.lang.Runtime.toInt(obj4 != null ? obj4 : ((object) (0) ));
            object obj5 = context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "sessionNumber"}));
            // sessionNumber defaults to 1, unlike the other counters, which default to 0.
            int sessionNumber = global::haxe.lang.Runtime.toInt(obj5 != null ? obj5 : ((object) (1) ));
            object obj6 = context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "headquartersLevel"}));
            // The stored headquarters level is reported plus one, so a missing value reports 1.
            int headquatersLevel = (global::haxe.lang.Runtime.toInt(obj6 != null ? obj6 : ((object) (0) )) + 1);
            string spot4 = global::haxe.root.Std.@string(league);
            string spot5 = default(string);
            // Spend and receive come from the change type's index; any other index leaves spot5
            // null.
            switch (type.index)
            {
                case 0:
                {
                    spot5 = "spend";
                    break;
                }

                case 1:
                {
                    spot5 = "receive";
                    break;
                }
            }

            object obj7 = context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "counterIapPurchased"}));
            // The record is built from parallel hash/value arrays. The eight object values are
            // time zone text, action, admin flag, a fixed source literal, distinctId, reason name,
            // reason detail and league text. The six numbers are headquarters level, rating,
            // level, purchase counter, session number and the constant 30304.
            this1 = new global::haxe.lang.DynamicObject(new int[]{109115577, 313673513, 315552929, 452381018, 971700030, 1656313941, 1904486783, 2109144675}, new object[]{spot2, spot5, spot3, "appsflyer", distinctId, spot, spot1, spot4}, new int[]{96609422, 584147665, 674969936, 730394741, 981769629, 1088435744}, new double[]{((double) (headquatersLevel) ), ((double) (rating) ), ((double) (level) ), ((double) (global::haxe.lang.Runtime.toInt(obj7 != null ? obj7 : ((object) (0) ))) ), ((double) (sessionNumber) ), ((double) (30304) )});
            // Each of the four optional string fields is added only when its stored value converts
            // to a non-null string, so absent keys leave the field out of the record.
            string va = global::haxe.lang.Runtime.toString(context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "appsFlyerCampaign"})));
            if (!string.Equals(va, default(string)))
            {
                global::haxe.lang.Runtime.setField(this1, "referrer_campaign", 1527172528, va);
            }

            string va1 = global::haxe.lang.Runtime.toString(context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "appsFlyerSource"})));
            if (!string.Equals(va1, default(string)))
            {
                global::haxe.lang.Runtime.setField(this1, "referrer_source", 943353723, va1);
            }

            string va2 = global::haxe.lang.Runtime.toString(context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "clanId"})));
            if (!string.Equals(va2, default(string)))
            {
                global::haxe.lang.Runtime.setField(this1, "alliance_id", 1741974883, va2);
            }

            string va3 = global::haxe.lang.Runtime.toString(context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "clanRole"})));
            if (!string.Equals(va3, default(string)))
            {
                global::haxe.lang.Runtime.setField(this1, "alliance_role", 1573940990, va3);
            }

            return this1;
        }

        /// <summary>
        /// Adds a resource amount to the record's per-resource counter. Zero is a no-op and a
        /// negative amount throws with the amount and resource name in the message.
        /// </summary>
        public static void add(object this1, string res, int amount)
        {
            if (amount < 0)
            {
                throw global::haxe.lang.HaxeException.wrap((((("Попытка добавить отрицательное число " + global::haxe.lang.Runtime.toString(amount)) + " ресурса ") + res) + " в стату"));
            }

            if (amount == 0)
            {
                return;
            }

            // res is matched exactly, and any name other than these five is ignored without error.
            // "real" is counted under bucks_amt.
            switch (res)
            {
                case "gold":
                {
                    // Each counter starts from 0 when absent and accumulates, so adding 30 and
                    // then 20 gold leaves gold_amt at 50.
                    global::haxe.lang.Runtime.setField(this1, "gold_amt", 214737321, (((global::haxe.root.Reflect.hasField(this1, "gold_amt") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(this1, "gold_amt", 214737321, true)) : 0)) + amount));
                    break;
                }

                case "iron":
                {
                    global::haxe.lang.Runtime.setField(this1, "iron_amt", 1896205393, (((global::haxe.root.Reflect.hasField(this1, "iron_amt") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(this1, "iron_amt", 1896205393, true)) : 0)) + amount));
                    break;
                }

                case "oil":
                {
                    global::haxe.lang.Runtime.setField(this1, "oil_amt", 1906525723, (((global::haxe.root.Reflect.hasField(this1, "oil_amt") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(this1, "oil_amt", 1906525723, true)) : 0)) + amount));
                    break;
                }

                case "real":
                {
                    global::haxe.lang.Runtime.setField(this1, "bucks_amt", 933156833, (((global::haxe.root.Reflect.hasField(this1, "bucks_amt") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(this1, "bucks_amt", 933156833, true)) : 0)) + amount));
                    break;
                }

                case "wood":
                {
                    global::haxe.lang.Runtime.setField(this1, "wood_amt", 1392892086, (((global::haxe.root.Reflect.hasField(this1, "wood_amt") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(this1, "wood_amt", 1392892086, true)) : 0)) + amount));
                    break;
                }
            }
        }

        /// <summary>
        /// Experience counterpart of add, with the same rules: negative amounts throw, zero does
        /// nothing, and positive amounts accumulate.
        /// </summary>
        public static void addExp(object this1, int amount)
        {
            if (amount < 0)
            {
                throw global::haxe.lang.HaxeException.wrap(((("Попытка добавить отрицательное число " + global::haxe.lang.Runtime.toString(amount)) + " экспы в стату")));
            }

            if (amount == 0)
            {
                return;
            }

            // exp_amt starts from 0 when absent, so addExp(record, 40) followed by addExp(record,
            // 10) leaves it at 50.
            global::haxe.lang.Runtime.setField(this1, "exp_amt", 515989030, (((global::haxe.root.Reflect.hasField(this1, "exp_amt") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(this1, "exp_amt", 515989030, true)) : 0)) + amount));
        }
    }
}
