/*
 * Drives a weekly tournament cycle through the "self.tournament" record in shared storage. The
 * stored state sets the order of calls. A qualifying battle with no current tournament queues a
 * "tournamentStart" service change. setCurrentTournament then stores the current id and end time.
 * After the end time, tickTournamentEnd queues a "tournamentEnd" change. endTournament records the
 * position and total. receiveTournamentReward pays the reward chosen by position percentage, may
 * promote the league, and deletes "current", which reopens the cycle. Service requests go out as
 * Change entries pushed onto storage.changes, not as direct calls.
 */
using haxe.lang;
using haxe.root;

namespace evtedor.modules
{
    public class TournamentModule : global::haxe.lang.HxObject
    {
        public TournamentModule(global::haxe.lang.EmptyObject empty)
        {
        }

        public TournamentModule(global::evtedor.Context context)
        {
            global::evtedor.modules.TournamentModule.__hx_ctor_evtedor_modules_TournamentModule(this, context);
        }

        public static void __hx_ctor_evtedor_modules_TournamentModule(global::evtedor.modules.TournamentModule __hx_this, global::evtedor.Context context)
        {
            __hx_this.context = context;
        }

        /// <summary>
        /// Returns the start of the week containing t, with weeks starting on epoch day 4 and every
        /// seventh day after it. Example: t = 475,200,000 (5.5 days) gives n = 5 and (5−4)%7 = 1,
        /// so the result is 5 days minus 1 day = 345,600,000. For n = 11 the remainder is 0, so the
        /// result is day 11 itself.
        /// </summary>
        public static double getWeekStart(double t)
        {
            int n = ((int) (((t / 86400000) )) );
            return ((((double) (n) ) * 86400000) - (((n - 4) % 7) * 86400000.0));
        }

        public global::evtedor.Context context;

        /// <summary>
        /// Called per battle with the battle time; queues a tournament start request when the
        /// player qualifies and no tournament is current.
        /// </summary>
        public virtual void processTournamentBattle(double time)
        {
            int minLevel = global::haxe.lang.Runtime.toInt(this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"tournament", "minPlayerLevel"})));
            PlayerModule player = this.context.modules.player;
            object exp = player.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "player", "exp"}));
            // Missing exp counts as 0, and the player must be at least minPlayerLevel by
            // getLevel's result to take part.
            if ((player.getLevel(global::haxe.lang.Runtime.toInt(exp != null ? exp : ((object) (0) ))) < minLevel))
            {
                return;
            }

            object obj2 = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tournament"}));
            object tournament = obj2;
            if ((tournament == null))
            {
                // The first qualifying battle creates the record with league 0, the single numeric
                // field later read as "league".
                tournament = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{376426415}, new double[]{((double) (0) )});
                this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament"}), tournament);
            }

            // While no "current" entry exists, every qualifying battle queues another start
            // request; this stops only once setCurrentTournament stores "current".
            if ((!global::haxe.root.Reflect.hasField(tournament, "current")))
            {
                global::elravan.core.DataStorage storage = this.context.storage;
                string source = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "userId"})));
                if (!string.Equals(source, default(string)))
                {
                }
                else
                {
                    // The empty branch is the success path: a stored userId is required as the
                    // change target, and a null one throws.
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:31: characters 65-104)");
                }

                object data = default(object);
                int league = ((int) (global::haxe.lang.Runtime.getField_f(tournament, "league", 376426415, true)) );
                // The requested end time is the start of the week after the battle's week. For a
                // battle at day 5.5, getWeekStart gives day 4, so the end time is day 11
                // (950,400,000).
                double spot = (global::evtedor.modules.TournamentModule.getWeekStart(time) + ((double) (604800000) ));
                data = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{376426415, 790726024}, new double[]{((double) (league) ), spot});
                // The payload carries the stored league and that end time. The request is only
                // queued on storage.changes, so the tournament state stays unchanged until a later
                // call.
                storage.changes.push(global::elravan.core.Change.CreateService("tournamentStart", "user", source, data));
            }
        }

        /// <summary>
        /// Stores the current tournament's id and end time. It throws when self.tournament is
        /// missing, because only processTournamentBattle creates that record before a start
        /// request.
        /// </summary>
        public virtual void setCurrentTournament(string id, double endTime)
        {
            if ((this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tournament"})) == null))
            {
                throw global::haxe.lang.HaxeException.wrap("Пришел сервис турнира, хотя его не запрашивали (иначе было бы установлено поле self.tournament)");
            }

            object data = default(object);
            data = new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{id}, new int[]{790726024}, new double[]{((double) (endTime) )});
            this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "current"}), data);
        }

        /// <summary>
        /// Queues the end request for the current tournament. It requires a current entry, a time
        /// at or past its endTime, and no stored result.
        /// </summary>
        public virtual void tickTournamentEnd(double time)
        {
            object obj = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "current"}));
            if ((obj == null))
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:48: characters 25-76)");
            }

            // Runtime.compare is negative only when time is earlier than endTime, so a call at
            // exactly endTime is allowed.
            if ((global::haxe.lang.Runtime.compare(((object) (time) ), ((object) (global::haxe.lang.Runtime.getField_f(obj, "endTime", 790726024, true)) )) < 0))
            {
                throw global::haxe.lang.HaxeException.wrap("Время окончания турнира еще не пришло!");
            }

            // Throws once a result exists, which stops a second end request after endTournament
            // has recorded the position.
            if ((global::haxe.root.Reflect.hasField(obj, "result")))
            {
                throw global::haxe.lang.HaxeException.wrap("Позиция в турнире уже установлена!");
            }

            global::elravan.core.DataStorage storage = this.context.storage;
            string source = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "userId"})));
            if (!string.Equals(source, default(string)))
            {
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:56: characters 59-98)");
            }

            object data = default(object);
            string id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(obj, "id", 23515, true));
            data = new global::haxe.lang.DynamicObject(new int[]{1467181604}, new object[]{((object) (id) )}, new int[]{}, new double[]{});
            // The payload holds only the current tournament id, read from the stored entry.
            storage.changes.push(global::elravan.core.Change.CreateService("tournamentEnd", "user", source, data));
        }

        /// <summary>
        /// Records the final position and total for the current tournament. It does nothing when no
        /// current id is stored or when id names a different tournament, so stale or unknown ids
        /// are ignored.
        /// </summary>
        public virtual void endTournament(string id, int position, int total)
        {
            string currentId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "current", "id"})));
            if ((!string.Equals(currentId, default(string))))
            {
                if ((!string.Equals(id, currentId)))
                {
                    return;
                }

                object data = default(object);
                // Stored as a result object with total and position, the two fields
                // receiveTournamentReward divides.
                data = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{338842564, 1257939113}, new double[]{((double) (total) ), ((double) (position) )});
                this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "current", "result"}), data);
            }

            return;
        }

        /// <summary>
        /// Pays out the recorded tournament result and clears the current entry. It returns an
        /// object listing what was granted: "real" with the amount, "chestId" with the chest
        /// actually given, or neither.
        /// </summary>
        public virtual object receiveTournamentReward(double time)
        {
            global::evtedor.modules.TournamentModule _g = this;
            object obj = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tournament"}));
            if ((obj == null))
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:70: characters 25-68)");
            }

            object current = default(object);
            if ((global::haxe.root.Reflect.hasField(obj, "current")))
            {
                current = global::haxe.lang.Runtime.getField(obj, "current", 1273207865, true);
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Field \"current\" is missing");
            }

            object result = default(object);
            if ((global::haxe.root.Reflect.hasField(current, "result")))
            {
                result = global::haxe.lang.Runtime.getField(current, "result", 142895325, true);
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Field \"result\" is missing");
            }

            object defs = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"tournament"}));
            // The league definition is looked up by the stored league index in
            // defs.tournament.leagues.
            object leagueDef = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(defs, "leagues", 191228388, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(obj, "league", 376426415, true)) ));
            // position / total is computed in floating point. A total of 0 gives infinity or NaN,
            // which is below no threshold, so the last reward is used and no promotion occurs.
            double positionPercent = (((double) (((int) (global::haxe.lang.Runtime.getField_f(result, "position", 1257939113, true)) )) ) / ((double) (((int) (global::haxe.lang.Runtime.getField_f(result, "total", 338842564, true)) )) ));
            // The default is the last reward entry, which applies when the percentage is below
            // none of the thresholds.
            int rewardIndex = (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(leagueDef, "rewards", 733865508, true)) ).length - 1);
            int n = 0;
            int n1 = (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(defs, "rewardSettings", 113826674, true), "maxPositionPercents", 853139099, true)) )).length;
            // The first threshold strictly above the percentage picks the reward index, capped at
            // the last reward. Example: position 3 of 100 is 0.03; with thresholds [0.01, 0.05,
            // 0.25] the first match is i = 1, giving reward 1. A percentage equal to a threshold
            // moves on to the next one.
            while ((n < n1))
            {
                int i = n++;
                if ((positionPercent < global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(defs, "rewardSettings", 113826674, true), "maxPositionPercents", 853139099, true)) ).__get(i))))
                {
                    rewardIndex = global::System.Math.Min(i, (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(leagueDef, "rewards", 733865508, true)) ).length - 1));
                    break;
                }
            }

            object changes = ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) );
            object reward = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(leagueDef, "rewards", 733865508, true)) ).__get(rewardIndex);
            if ((global::haxe.root.Reflect.hasField(reward, "real")))
            {
                int realAmount = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(reward, "real", 1269255006, true));
                // The resource reason records the league before any promotion together with the
                // chosen reward index.
                _g.context.modules.player.addOneResource("real", realAmount, ResourceChangeReason.Tournament(((int) (global::haxe.lang.Runtime.getField_f(obj, "league", 376426415, true)) ), rewardIndex));
                global::haxe.lang.Runtime.setField(changes, "real", 1269255006, ((object) (realAmount) ));
            }

            if ((global::haxe.root.Reflect.hasField(reward, "chestId")))
            {
                string chestId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(reward, "chestId", 499046652, true));
                string chest = chestId;
                // A chest that is not active at the given time is replaced by
                // rewardSettings.backupChestId, and the returned changes report the chest actually
                // granted.
                if ((!_g.context.modules.chests.isChestActive(chestId, time)))
                {
                    chest = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(defs, "rewardSettings", 113826674, true), "backupChestId", 735253722, true));
                }

                _g.context.modules.chests.addChests(chest, 1, ChestAddReason.Tournament);
                global::haxe.lang.Runtime.setField(changes, "chestId", 499046652, ((object) (chest) ));
            }

            // Promotion needs a percentage strictly below leaguePromoteMaxPositionPercent and a
            // league below the last index of leagues. With 5 leagues, league 4 is never raised.
            if ((global::haxe.lang.Runtime.compare(((object) (positionPercent) ), ((object) (global::haxe.lang.Runtime.getField_f(defs, "leaguePromoteMaxPositionPercent", 1589326665, true)) )) < 0) && (global::haxe.lang.Runtime.compare(((object) (((int) (global::haxe.lang.Runtime.getField_f(obj, "league", 376426415, true)) )) ), ((object) (((((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(defs, "leagues", 191228388, true)) )).length - 1)) )) < 0))
            {
                this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "league"}), (((int) (global::haxe.lang.Runtime.getField_f(obj, "league", 376426415, true)) ) + 1));
            }

            // Removing "current" lets the next qualifying battle in processTournamentBattle queue
            // a new start request; the league and the record itself remain.
            this.context.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "current"}));
            return changes;
        }

        /// <summary>
        /// Reflection setter and getter: context is readable and writable by name, and each public
        /// method is returned as a Closure bound to this instance.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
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

        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 830797371:
                {
                    return ((global::haxe.lang.Closure) (new global::haxe.lang.Closure(this, "receiveTournamentReward", 830797371)) );
                }

                case 1900455332:
                {
                    return ((global::haxe.lang.Closure) (new global::haxe.lang.Closure(this, "endTournament", 1900455332)) );
                }

                case 2054384597:
                {
                    return ((global::haxe.lang.Closure) (new global::haxe.lang.Closure(this, "tickTournamentEnd", 2054384597)) );
                }

                case 702778752:
                {
                    return ((global::haxe.lang.Closure) (new global::haxe.lang.Closure(this, "setCurrentTournament", 702778752)) );
                }

                case 1494268048:
                {
                    return ((global::haxe.lang.Closure) (new global::haxe.lang.Closure(this, "processTournamentBattle", 1494268048)) );
                }

                case 427267567:
                {
                    return this.context;
                }

                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
            }
        }

        /// <summary>
        /// Dispatches a dynamic call to the matching method, converting each argument from the
        /// dynamic array. Only receiveTournamentReward returns a value; the others yield null.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs)
        {
            switch (hash)
            {
                case 830797371:
                {
                    return this.receiveTournamentReward(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
                }

                case 1900455332:
                {
                    this.endTournament(global::haxe.lang.Runtime.toString(dynargs.__get(0)), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(1))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(2))) ));
                    break;
                }

                case 2054384597:
                {
                    this.tickTournamentEnd(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
                    break;
                }

                case 702778752:
                {
                    this.setCurrentTournament(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)));
                    break;
                }

                case 1494268048:
                {
                    this.processTournamentBattle(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
                    break;
                }

                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
            }

            return default(object);
        }

        public override void __hx_getFields(global::haxe.root.Array baseArr)
        {
            baseArr.push("context");
            {
                base.__hx_getFields(baseArr);
            }
        }
    }
}
