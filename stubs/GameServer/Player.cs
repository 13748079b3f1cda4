// Stand-in for the game's server: one player as the server keeps it (session, world state, the
// batches it took in order, the services queued for it, the lock another player holds on its map),
// its state moved on by its commands through the shared logic, as the client runs them.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace LocalServer
{
    public class Player
    {
        public string UserId;
        public string SessionId;
        public string MapId;
        public string ClanId;
        public JsonObject State;
        /// <summary>The state of another's map the player is on (its last switch), null at home.</summary>
        public JsonObject Room;
        /// <summary>The services sent to the client that its commands haven't stored yet.</summary>
        public JsonArray SentServices = new JsonArray();

        /// <summary>Every batch item taken, in the order it came.</summary>
        public readonly List<JsonObject> Commands = new List<JsonObject>();
        /// <summary>Every server command run, in the order it came.</summary>
        public readonly List<JsonObject> ServerCommands = new List<JsonObject>();
        public readonly HashSet<string> TakenKeys = new HashSet<string>();
        public readonly List<JsonObject> PendingServices = new List<JsonObject>();
        /// <summary>The services the player's commands asked of the server ({type, data}), not answered yet.</summary>
        public readonly List<JsonObject> ServiceRequests = new List<JsonObject>();
        /// <summary>What each command of the last batch run gave back (a battle's end: its reward), by item.</summary>
        public readonly Dictionary<JsonObject, JsonNode> Results = new Dictionary<JsonObject, JsonNode>();

        public string LockedBy;
        public long LockedUntil;

        public JsonObject Self
        {
            get { return State["self"] as JsonObject; }
        }

        public JsonObject Profile
        {
            get { return Self != null ? Self["player"] as JsonObject : null; }
        }

        public string Name
        {
            get { return Profile != null && Profile["name"] != null ? (string)Profile["name"] : UserId; }
        }

        public JsonArray TakeServices()
        {
            var services = new JsonArray();
            foreach (var service in PendingServices)
            {
                services.Add(service);
                SentServices.Add(service.DeepClone());
            }
            PendingServices.Clear();
            return services;
        }

        /// <summary>
        /// Runs the commands in order through the shared logic on the player's state, as the
        /// client ran them (on the map it is on). When the rules refuse one, the state stays as it
        /// was and the refusal is returned (null when all ran).
        /// </summary>
        public string Execute(JsonNode defs, IEnumerable<JsonObject> commands)
        {
            var context = Context(defs);
            Results.Clear();
            foreach (var item in commands)
            {
                try
                {
                    var done = context.execute((int)item["id"], (double)item["time"], (string)item["name"], (haxe.root.Array)Haxe(item["params"]));
                    Results[item] = Json(haxe.root.Reflect.field(done, "result"));
                    var changes = (haxe.root.Array)haxe.root.Reflect.field(done, "changes");
                    for (var i = 0; i < changes.length; i++)
                    {
                        var change = (elravan.core.Change)changes[i];
                        if (change.index == 3)
                        {
                            ServiceRequests.Add(new JsonObject { ["type"] = (string)change.@params[0], ["data"] = Json(change.@params[3]) });
                        }
                    }
                }
                catch (Exception e)
                {
                    return (string)item["name"] + ": " + e.Message;
                }
            }
            var result = Json(context.storage.data).AsObject();
            if (Room != null)
            {
                State["self"] = result["self"].DeepClone();
                Room["map"] = result["map"].DeepClone();
            }
            else
            {
                State = result;
            }
            SentServices = Json(context.services.pending).AsArray();
            return null;
        }

        // The shared logic on the player's state, on the map it is on.
        public evtedor.Context Context(JsonNode defs)
        {
            // The Context takes the runtime's trace over; the client's own context keeps it.
            var trace = haxe.Log.trace;
            var context = new evtedor.Context(Console.WriteLine);
            haxe.Log.trace = trace;
            var state = State;
            if (Room != null)
            {
                // As switchToOther leaves the client's: the map on view, and its owner's state if any (not an NPC's).
                state = new JsonObject { ["self"] = State["self"].DeepClone(), ["map"] = Room["map"].DeepClone() };
                var owner = Room["owner"] ?? Room["self"];
                if (owner != null)
                {
                    state["owner"] = owner.DeepClone();
                }
            }
            context.init(Haxe(state), context.getPatchedDefs(Haxe(defs), new string[0]), (haxe.root.Array)Haxe(SentServices));
            return context;
        }

        /// <summary>
        /// The battle a battleEnd item ends ([actions, duration]), played again on the map the
        /// player is on: its replay, as the client reads one, and what the map's owner is told of
        /// it (in its battleResult's shape): whether the attack won, the attacker's level, its
        /// squads with their losses, and a tomb where each of the owner's heroes that fell stood.
        /// </summary>
        public string Replay(JsonNode defs, JsonObject battleEnd, out JsonObject told)
        {
            var context = Context(defs);
            var args = (haxe.root.Array)Haxe(battleEnd["params"]);
            var actions = (haxe.root.Array)args.__get(0);
            var duration = haxe.lang.Runtime.toInt(args.__get(1));
            var result = context.modules.battle.runBattle(actions, duration);
            var squads = new JsonArray();
            foreach (var squad in Self["squads"].AsObject())
            {
                var losses = (result.squads.@get(int.Parse(squad.Key)) as evtedor.battle.SquadResult)?.losses;
                if (losses == null)
                {
                    continue;
                }
                var report = new JsonObject
                {
                    ["squadId"] = int.Parse(squad.Key), ["squadDef"] = squad.Value["units"]?["defId"]?.DeepClone(),
                    ["squadCount"] = squad.Value["units"]?["count"]?.DeepClone() ?? 0, ["squadDead"] = losses.units,
                };
                var hero = squad.Value["heroId"] == null ? null : Self["heroes"][(string)squad.Value["heroId"]];
                if (hero != null)
                {
                    report["hero"] = new JsonObject
                    {
                        ["defId"] = hero["heroId"].DeepClone(), ["level"] = hero["level"].DeepClone(),
                        ["fusionCounter"] = hero["fusionCounter"]?.DeepClone() ?? 0, ["fusionCritCounter"] = hero["fusionCritCounter"]?.DeepClone() ?? 0,
                    };
                    if (losses.hero != null)
                    {
                        report["hero"]["dead"] = new JsonObject { ["x"] = losses.hero.x / 8, ["y"] = losses.hero.y / 8 };
                    }
                }
                squads.Add(report);
            }
            // The owner's fallen heroes (by their key in its heroes) stood on their places.
            var owner = Room["owner"] ?? Room["self"];
            var tombs = new JsonArray();
            for (var i = 0; i < result.defenderHeroLosses.length; i++)
            {
                var hero = owner["heroes"][haxe.lang.Runtime.toString(result.defenderHeroLosses.__get(i))];
                tombs.Add(new JsonObject
                {
                    ["coords"] = Room["map"]["items"][hero["mapItemId"].ToString()]["coords"].DeepClone(),
                    ["rarity"] = defs["heroes"][(string)hero["heroId"]]["rarity"].DeepClone(),
                });
            }
            told = new JsonObject
            {
                ["success"] = result.victory, ["aggressorLevel"] = context.modules.player.getLevel((int?)Profile?["exp"] ?? 0),
                ["squads"] = squads, ["heroTombs"] = tombs,
            };
            return evtedor.BattleConverter.convertBattleReplay(context, actions, duration);
        }

        /// <summary>
        /// A clan war battle of the player's on a map it isn't on (an enemy clan's carrier or a
        /// member's base, with the heroes its owner placed there): the battle's defs and initial
        /// state, serialized as the client reads them (self.currentBattle), with the squads given.
        /// </summary>
        public void ClanBattle(JsonNode defs, JsonObject map, JsonNode owner, string location, JsonNode squads, out string battleDefs, out string battleState)
        {
            var self = Self.DeepClone();
            self["squads"] = squads.DeepClone();
            self["primaryLocation"] = location;
            self.AsObject().Remove("currentBattle");
            var room = Room;
            var state = State;
            Room = null;
            State = new JsonObject { ["self"] = self, ["map"] = map.DeepClone(), ["owner"] = owner.DeepClone() };
            try
            {
                var context = Context(defs);
                var items = context.storage._get(new haxe.root.Array(new object[] { "map", "items" }));
                var armies = context.storage._get(new haxe.root.Array(new object[] { "self", "squads" }));
                battleDefs = haxe.Serializer.run(evtedor.BattleConverter.doConvertDefs(context, items, location, armies));
                battleState = haxe.Serializer.run(evtedor.BattleConverter.doConvertState(context, items, new evtedor.BattleConverter_convertBattleReplay_106__Fun(items, context), location, armies, false));
            }
            finally
            {
                Room = room;
                State = state;
            }
        }

        /// <summary>The clan war battle (self.currentBattle's carrier or clanMember) a battleEnd item ends ([actions, duration]), played again.</summary>
        public static evtedor.battle.ProcessResult RunClanBattle(JsonNode battle, JsonObject battleEnd)
        {
            var args = (haxe.root.Array)Haxe(battleEnd["params"]);
            return evtedor.modules.BattleModule.playBattle((evtedor.battle.Defs)haxe.Unserializer.run((string)battle["defs"]), (evtedor.battle.InitState)haxe.Unserializer.run((string)battle["state"]),
                (haxe.root.Array)args.__get(0), haxe.lang.Runtime.toInt(args.__get(1)));
        }

        private static object Haxe(JsonNode node)
        {
            return haxe.Json.parse(node.ToJsonString());
        }

        private static JsonNode Json(object value)
        {
            return JsonNode.Parse(haxe.Json.stringify(value, null, null));
        }
    }
}
