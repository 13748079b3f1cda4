// Stand-in for the game's server: the players, the clans and the answers to each request path.
// The defs and a new player's state come from data/defs.json and data/state.json, a new player's
// inbox messages from data/inbox.json, the own state of a player the data names from data/players.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace LocalServer
{
    public partial class World
    {
        private const int TopSize = 100;

        private readonly object _lock = new object();
        private readonly string _dataPath;
        private readonly long _lockMillis;
        private readonly string _region;
        private readonly Dictionary<string, Player> _bySession = new Dictionary<string, Player>();
        private readonly Dictionary<string, Player> _byUser = new Dictionary<string, Player>();
        /// <summary>The replays of the players' battles, by battle id.</summary>
        private readonly Dictionary<string, string> _replays = new Dictionary<string, string>();
        /// <summary>The mines' maps by map id ({owner, map}), held by the player map.owner names, if any.</summary>
        private readonly Dictionary<string, JsonObject> _mines = new Dictionary<string, JsonObject>();
        /// <summary>The players of each tournament (a league's week) by its id, kept from its start.</summary>
        private readonly Dictionary<string, HashSet<Player>> _tournaments = new Dictionary<string, HashSet<Player>>();
        private int _nextId = 1000;

        public readonly Clans Clans;
        public readonly Analytics Analytics = new Analytics();

        /// <summary>How far the server's clock is moved from the real time (ms), as a test moves it; a new server starts at the real time.</summary>
        public static long ClockShift;

        public World(JsonObject settings, string dataPath)
        {
            ClockShift = 0;
            _dataPath = dataPath;
            _lockMillis = (long)settings["lockMapSeconds"] * 1000;
            _region = (string)settings["region"];
            Clans = new Clans(this);
        }

        public static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ClockShift;
        }

        public string NewId()
        {
            return (++_nextId).ToString();
        }

        public static JsonObject Error(string error, string message)
        {
            return new JsonObject { ["error"] = error, ["message"] = message };
        }

        public Player FindPlayer(string userId)
        {
            lock (_lock)
            {
                Player player;
                return userId != null && _byUser.TryGetValue(userId, out player) ? player : null;
            }
        }

        public Player FindBySession(string sessionId)
        {
            lock (_lock)
            {
                Player player;
                return sessionId != null && _bySession.TryGetValue(sessionId, out player) ? player : null;
            }
        }

        /// <summary>
        /// The player holding the map; a player the served state's open cells name (playerId,
        /// playerMapId) is one of the server's players from the first time its map is asked for.
        /// </summary>
        private Player FindByMap(string mapId)
        {
            var player = _byUser.Values.FirstOrDefault(p => p.MapId == mapId);
            var cell = player != null ? null : OpenCells().Select(c => c.Value).FirstOrDefault(c => (string)c["playerMapId"] == mapId && c["playerId"] != null);
            return cell != null ? NewPlayer((string)cell["playerId"], mapId) : player;
        }

        // The open cells of the served state (data/state.json), where other players' maps stand.
        private JsonObject OpenCells()
        {
            return ReadData("state.json")["self"]?["globalMap"]?["openCells"] as JsonObject ?? new JsonObject();
        }

        public JsonNode Handle(string path, Dictionary<string, string> fields)
        {
            lock (_lock)
            {
                switch (path)
                {
                    case "/auth":
                        return Auth(Field(fields, "userId"));
                    case "/clan/info":
                        return Clans.Info(Field(fields, "clanId"));
                    case "/clan/list":
                        return Clans.List(Field(fields, "filters"));
                    case "/clan/top":
                        return Clans.Top(Field(fields, "region"));
                    case "/player/info":
                        return PlayerInfo(Field(fields, "users"));
                    case "/player/top":
                        return PlayerTop(Field(fields, "region"), Field(fields, "tournamentId"));
                    case "/replay":
                        string replay;
                        var battleId = Field(fields, "battleId") ?? "";
                        return _replays.TryGetValue(battleId, out replay) ? JsonValue.Create(replay) : Error("NotFound", "no replay " + battleId);
                }
                // The client's CDN (cdnUrl of its config) is here: the JSON files of data/cdn.
                if (path.StartsWith("/cdn/"))
                {
                    var file = Path.Combine(_dataPath, path.Substring(1));
                    return File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) : null;
                }
                Player player;
                var sessionId = Field(fields, "sessionId");
                if (sessionId == null || !_bySession.TryGetValue(sessionId, out player))
                {
                    return path == "/world" || path == "/batch" || path == "/ping" || path == "/switch" || path == "/command"
                        ? Error("SessionExpired", "unknown session")
                        : null;
                }
                switch (path)
                {
                    case "/world":
                        // A new start gets again the services sent before that its commands haven't stored;
                        // the ones not sent yet (a battle's result) come with its first answer, which uses them.
                        // The player's clan comes whole, with its version, in place of the changes not sent yet.
                        Clans.TakeChanges(player);
                        return new JsonObject
                        {
                            ["defs"] = Defs(),
                            ["state"] = player.State.DeepClone(),
                            ["clan"] = Clans.Get(player.ClanId)?.DeepClone(),
                            ["services"] = player.SentServices.DeepClone(),
                            ["time"] = Now(),
                            // At the tutorial's first stage, the battle's, the game starts with the tutorial battle.
                            ["tutorialBattle"] = (string)player.Self?["tutorialStage"] == "stage0",
                        };
                    case "/batch":
                        return Batch(player, JsonNode.Parse(Field(fields, "batch") ?? "[]").AsArray());
                    case "/ping":
                        var pong = Answer(player);
                        pong["time"] = Now();
                        return pong;
                    case "/switch":
                        return Switch(player, Field(fields, "mapId"));
                    case "/command":
                        return Command(player, Field(fields, "name"), JsonNode.Parse(Field(fields, "params") ?? "[]").AsArray(), fields);
                }
                return null;
            }
        }

        private static string Field(Dictionary<string, string> fields, string name)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// The game's definitions, where a global offer that has ended runs again for its length
        /// (the server repeats its offers; the client's timer shows at most about 24 days).
        /// </summary>
        public JsonNode Defs()
        {
            var defs = ReadData("defs.json");
            foreach (var offer in defs["offerSettings"]?["global"]?.AsArray() ?? new JsonArray())
            {
                long start = (long)offer["startTime"], length = (long)offer["endTime"] - start;
                var runs = Math.Max(0, (Now() - start) / length);
                offer["startTime"] = start + runs * length;
                offer["endTime"] = start + (runs + 1) * length;
            }
            return defs;
        }

        public JsonNode ReadData(string name)
        {
            var file = Path.Combine(_dataPath, name);
            return File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) : new JsonObject();
        }

        private JsonNode Auth(string userId)
        {
            Player player;
            if (userId == null || !_byUser.TryGetValue(userId, out player))
            {
                // A player the data names (data/players.json) signs in as itself, unless the served state's
                // open cells name it (it is made with its map, when the map is first asked for).
                var id = userId != null && ReadData("players.json")[userId] != null && OpenCells().All(c => (string)c.Value["playerId"] != userId) ? userId : NewId();
                player = NewPlayer(id, "map" + id);
            }
            // An earlier session stays valid: the game signs in again in the background while the
            // tutorial battle plays, and goes on with the session it started with.
            player.SessionId = Guid.NewGuid().ToString("N");
            _bySession[player.SessionId] = player;
            return new JsonObject { ["sessionId"] = player.SessionId, ["userId"] = player.UserId, ["time"] = Now() };
        }

        private Player NewPlayer(string userId, string mapId)
        {
            var player = new Player { UserId = userId, MapId = mapId };
            player.State = ReadData("state.json") as JsonObject ?? new JsonObject();
            // A player the data names (data/players.json) has its own over a new player's state.
            var own = ReadData("players.json")[userId] as JsonObject;
            if (own != null)
            {
                Merge(player.State, own);
            }
            var self = player.Self;
            if (self != null)
            {
                self["userId"] = player.UserId;
                self["primaryMap"] = player.MapId;
                if (player.Profile != null && player.Profile["region"] == null)
                {
                    player.Profile["region"] = _region;
                }
                // The messages a new player is sent (data/inbox.json) are in its inbox from now on.
                foreach (var message in ReadData("inbox.json") as JsonArray ?? new JsonArray())
                {
                    var sent = message.DeepClone();
                    sent["time"] = Now();
                    self["inboxMessages"][(string)sent["id"]] = sent;
                }
            }
            var map = player.State["map"] as JsonObject;
            if (map != null)
            {
                // The served state's cell of its own map is the player's home.
                foreach (var cell in (self?["globalMap"]?["openCells"] as JsonObject ?? new JsonObject()).Select(c => c.Value).Where(c => (string)c["playerMapId"] == (string)map["id"]))
                {
                    cell["playerId"] = player.UserId;
                    cell["playerMapId"] = player.MapId;
                }
                map["id"] = player.MapId;
                map["owner"] = player.UserId;
            }
            _byUser[player.UserId] = player;
            return player;
        }

        // Each field of over in place of the state's: an object's fields each, a null's field gone.
        private static void Merge(JsonObject state, JsonObject over)
        {
            foreach (var pair in over)
            {
                if (pair.Value == null)
                {
                    state.Remove(pair.Key);
                }
                else if (state[pair.Key] is JsonObject inner && pair.Value is JsonObject next)
                {
                    Merge(inner, next);
                }
                else
                {
                    state[pair.Key] = pair.Value.DeepClone();
                }
            }
        }

        /// <summary>
        /// Takes the items not taken before (a batch sent again after a lost answer repeats them),
        /// in order, and runs them on the player's state. While another player holds a lock on the
        /// map, the batch is refused (to be sent again); a batch with a command the rules refuse is
        /// taken and refused whole.
        /// </summary>
        private JsonNode Batch(Player player, JsonArray batch)
        {
            if (player.LockedBy != null && player.LockedUntil > Now())
            {
                return Error("UnderAttack", ((player.LockedUntil - Now()) / 1000).ToString());
            }
            var items = new List<JsonObject>();
            foreach (var node in batch)
            {
                var item = node.AsObject();
                var key = item["id"] + ":" + item["time"] + ":" + item["name"];
                if (player.TakenKeys.Add(key))
                {
                    items.Add(item);
                }
            }
            // A battle on another player's map is played again (before the batch moves the
            // attacker's state on) for its replay and outcome.
            var defs = Defs();
            var attacked = _byUser.Values.FirstOrDefault(p => p.LockedBy == player.UserId);
            var battles = new Dictionary<JsonObject, string>();
            var told = new Dictionary<JsonObject, JsonObject>();
            foreach (var item in items.Where(i => attacked != null && (string)i["name"] == "battleEnd"))
            {
                JsonObject battle;
                battles[item] = player.Replay(defs, item, out battle);
                told[item] = battle;
            }
            var battleCellId = (string)player.Self?["currentBattle"]?["cellId"];
            // A clan war battle is counted from its own defs and state, the server's.
            var clanBattle = player.Self?["currentBattle"]?["carrier"] ?? player.Self?["currentBattle"]?["clanMember"];
            var warBattle = clanBattle == null ? null : player.Self["currentBattle"].DeepClone();
            var refusal = player.Execute(defs, items);
            if (refusal != null)
            {
                player.ServiceRequests.Clear();
                return Error("CommandFailed", refusal);
            }
            foreach (var request in player.ServiceRequests)
            {
                AnswerService(player, (string)request["type"], request["data"]);
            }
            player.ServiceRequests.Clear();
            foreach (var item in items)
            {
                player.Commands.Add(item);
                if ((string)item["name"] == "createClan")
                {
                    var args = JsonNode.Parse(item["params"].ToJsonString()).AsArray();
                    Clans.Create(player, args);
                }
                else if ((string)item["name"] == "battleEnd" && warBattle != null)
                {
                    Clans.EndWarBattle(player, warBattle, Player.RunClanBattle(clanBattle, item), defs);
                }
                else if ((string)item["name"] == "battleEnd")
                {
                    // A cell the battle made the player's is held from the battle's end.
                    var cell = battleCellId == null ? null : player.Self["globalMap"]["openCells"][battleCellId];
                    if (cell != null && (string)cell["playerId"] == player.UserId && cell["takeoverTime"] == null)
                    {
                        Clans.ChangeSelf(player, new[] { "self", "globalMap", "openCells", battleCellId, "takeoverTime" }, (double)item["time"]);
                        JsonObject mine;
                        if (_mines.TryGetValue((string)cell["playerMapId"] ?? "", out mine))
                        {
                            mine["map"]["owner"] = player.UserId;
                        }
                    }
                    // The attack is over: the map it locked is free again, and its owner is told.
                    foreach (var defender in _byUser.Values.Where(p => p.LockedBy == player.UserId))
                    {
                        defender.LockedBy = null;
                        if (battles.ContainsKey(item))
                        {
                            Attacked(defender, player, battles[item], told[item], player.Results[item]?["resources"]);
                        }
                    }
                }
            }
            return Answer(player);
        }

        /// <summary>
        /// The defender's battleResult: the report of the attack (whose replay the server keeps
        /// by the battle's id), which it can take revenge for, the resources the attacker took
        /// (the battle's end gave it) and the tombs of the defender's heroes that fell.
        /// </summary>
        private void Attacked(Player defender, Player attacker, string replay, JsonObject told, JsonNode taken)
        {
            var battleId = NewId();
            _replays[battleId] = replay;
            var report = new JsonObject
            {
                ["type"] = "player", ["time"] = Now(), ["success"] = told["success"].DeepClone(), ["canRevenge"] = true,
                ["battleId"] = battleId, ["aggressorId"] = attacker.UserId, ["aggressorName"] = attacker.Name,
                ["aggressorMapId"] = attacker.MapId, ["aggressorLevel"] = told["aggressorLevel"].DeepClone(),
                ["aggressorRating"] = attacker.Profile?["rating"]?.DeepClone() ?? 0,
                ["targetType"] = "playerBase",
                ["targetMapId"] = defender.MapId, ["lostResources"] = taken?.DeepClone() ?? new JsonObject(), ["squads"] = told["squads"].DeepClone(),
            };
            defender.PendingServices.Add(Service("battleResult", new JsonObject
            {
                ["battleReport"] = report, ["lostResources"] = report["lostResources"].DeepClone(), ["heroTombs"] = told["heroTombs"].DeepClone(),
            }));
        }

        public JsonObject Answer(Player player)
        {
            var answer = new JsonObject
            {
                ["changes"] = Clans.TakeSelfChanges(player),
                ["clanChanges"] = Clans.TakeChanges(player),
                ["services"] = player.TakeServices(),
                ["notifications"] = new JsonArray(),
            };
            var clan = Clans.Get(player.ClanId);
            if (clan != null)
            {
                answer["clanStateVersion"] = (int)clan["version"];
            }
            return answer;
        }

        private JsonNode Switch(Player player, string mapId)
        {
            // The client asks for "-1" on its way home: its own map.
            var owner = mapId == player.MapId || mapId == "-1" ? player : FindByMap(mapId);
            JsonObject mine;
            _mines.TryGetValue(mapId, out mine);
            // A map no player holds is a mine's or an NPC base of the server's data.
            var state = owner != null ? owner.State : mine ?? ReadData("npc.json")[mapId];
            if (state == null)
            {
                return Error("MapNotFound", mapId);
            }
            // The player's own mine is changed by its commands; another's map only on view.
            player.Room = owner == player ? null : mine != null && (string)mine["map"]["owner"] == player.UserId ? mine : state.DeepClone().AsObject();
            return new JsonObject { ["state"] = state.DeepClone(), ["services"] = player.TakeServices() };
        }

        private JsonNode Command(Player player, string name, JsonArray args, Dictionary<string, string> fields)
        {
            player.ServerCommands.Add(new JsonObject
            {
                ["id"] = Field(fields, "id"),
                ["time"] = Field(fields, "time"),
                ["name"] = name,
                ["params"] = args.DeepClone(),
            });
            if (name == "lockMap")
            {
                return LockMap(player, (string)args[0]);
            }
            var failure = Clans.Run(player, name, args);
            if (failure == null)
            {
                return Answer(player);
            }
            // A refused command still brings the clan's changes the player hasn't had.
            var error = Error("CommandFailed", failure);
            error["clanChanges"] = Clans.TakeChanges(player);
            return error;
        }

        /// <summary>
        /// A player's map can be locked by one attacker at a time; an NPC map (no owner) is always
        /// ready.
        /// </summary>
        private JsonNode LockMap(Player player, string mapId)
        {
            var owner = FindByMap(mapId);
            var status = "ready";
            if (owner != null)
            {
                if (owner.LockedBy != null && owner.LockedBy != player.UserId && owner.LockedUntil > Now())
                {
                    status = "mapLocked";
                }
                else
                {
                    owner.LockedBy = player.UserId;
                    owner.LockedUntil = Now() + _lockMillis;
                }
            }
            player.PendingServices.Add(Service("lockMap", new JsonObject { ["status"] = status, ["mapId"] = mapId }));
            return Answer(player);
        }

        /// <summary>
        /// A tournament asked for starts for the week (its end) and league asked; the players of
        /// a league and week are one tournament, kept from its start (and any player whose state
        /// holds it), so that one who has taken its reward still counts. At its end the player's
        /// place among them, best rating first, is answered.
        /// </summary>
        private void AnswerService(Player player, string type, JsonNode data)
        {
            if (type == "tournamentStart")
            {
                var id = "league" + data["league"] + "_" + data["endTime"];
                Tournament(id).Add(player);
                player.PendingServices.Add(Service(type, new JsonObject { ["id"] = id, ["endTime"] = data["endTime"].DeepClone() }));
            }
            else if (type == "tournamentEnd")
            {
                var id = (string)data["tournamentId"];
                var members = Tournament(id);
                members.UnionWith(_byUser.Values.Where(p => (string)p.Self?["tournament"]?["current"]?["id"] == id));
                var top = members.OrderByDescending(p => (int?)p.Profile?["rating"] ?? 0).ToList();
                player.PendingServices.Add(Service(type, new JsonObject { ["id"] = id, ["position"] = top.IndexOf(player), ["total"] = top.Count }));
            }
            else if (type == "matchmaking")
            {
                player.PendingServices.Add(Service(type, Match(player, data)));
            }
        }

        private HashSet<Player> Tournament(string id)
        {
            HashSet<Player> members;
            if (!_tournaments.TryGetValue(id, out members))
            {
                _tournaments[id] = members = new HashSet<Player>();
            }
            return members;
        }

        /// <summary>
        /// The opponent of a global map cell (sectorId): for a mine, a mine's map another player holds
        /// (not excluded by map id), else a new one of the preset asked (data/mines.json by level);
        /// else another player not excluded (by user id) whose experience lies in the range asked,
        /// the nearest in rating first; when there is none, an NPC base of the data not on the cell
        /// already. The cell's record takes the answer, its time the change's.
        /// </summary>
        private JsonObject Match(Player player, JsonNode request)
        {
            var answer = new JsonObject { ["cellId"] = (string)request["sectorId"], ["time"] = Now() };
            var excludes = request["excludes"].AsArray().Select(e => (string)e).ToList();
            if ((string)request["type"] == "mine")
            {
                var held = _mines.Values.Select(m => m["map"]).FirstOrDefault(m => m["owner"] != null && (string)m["owner"] != player.UserId && !excludes.Contains((string)m["id"]));
                if (held == null)
                {
                    var mine = ReadData("mines.json")[(int)request["minePreset"]].DeepClone().AsObject();
                    held = mine["map"];
                    held["id"] = "mine" + NewId();
                    _mines[(string)held["id"]] = mine;
                }
                answer["playerMapId"] = (string)held["id"];
                if (held["owner"] != null)
                {
                    answer["playerId"] = (string)held["owner"];
                }
                return answer;
            }
            var rating = (int?)request["rating"] ?? 0;
            var opponent = _byUser.Values
                .Where(p => p != player && p.Profile != null && !excludes.Contains(p.UserId))
                .Where(p => request["minExp"] == null || (int?)p.Profile["exp"] >= (int)request["minExp"])
                .Where(p => request["maxExp"] == null || (int?)p.Profile["exp"] <= (int)request["maxExp"])
                .OrderBy(p => Math.Abs(((int?)p.Profile["rating"] ?? 0) - rating))
                .FirstOrDefault();
            if (opponent != null)
            {
                var exp = (int?)opponent.Profile["exp"] ?? 0;
                answer["playerId"] = opponent.UserId;
                answer["playerMapId"] = opponent.MapId;
                answer["level"] = Defs()["playerLevelsTable"].AsArray().Count(l => exp >= (int)l["exp"]);
                answer["rating"] = (int?)opponent.Profile["rating"] ?? 0;
                return answer;
            }
            var current = (string)player.Self["globalMap"]["openCells"][(string)request["sectorId"]]?["npcMapId"];
            var npc = Defs()["npcBases"].AsObject().FirstOrDefault(b => b.Key != current);
            answer["npcMapId"] = npc.Key;
            answer["level"] = npc.Value["level"].DeepClone();
            answer["name"] = npc.Value["name"].DeepClone();
            return answer;
        }

        public JsonObject Service(string type, JsonNode data)
        {
            return new JsonObject { ["id"] = NewId(), ["type"] = type, ["data"] = data };
        }

        private JsonNode PlayerInfo(string users)
        {
            var answer = new JsonObject();
            foreach (var node in JsonNode.Parse(users ?? "[]").AsArray())
            {
                var player = FindPlayerUnlocked((string)node);
                if (player == null)
                {
                    continue;
                }
                var profile = player.Profile ?? new JsonObject();
                answer[player.UserId] = new JsonObject
                {
                    ["name"] = player.Name,
                    ["mapId"] = player.MapId,
                    ["exp"] = profile["exp"]?.DeepClone() ?? 0,
                    ["rating"] = profile["rating"]?.DeepClone() ?? 0,
                    ["flagId"] = profile["flagId"]?.DeepClone(),
                    ["league"] = player.Self?["tournament"]?["league"]?.DeepClone() ?? 0,
                    ["clanDonateExp"] = profile["clanDonateExp"]?.DeepClone() ?? 0,
                    ["links"] = profile["links"]?.DeepClone() ?? new JsonObject(),
                };
            }
            return answer;
        }

        /// <summary>
        /// The players' top: the best rated players (of a region, or of a tournament, when named),
        /// with their info.
        /// </summary>
        private JsonNode PlayerTop(string region, string tournamentId)
        {
            var top = _byUser.Values
                .Where(p => region == null || (string)p.Profile?["region"] == region)
                .Where(p => tournamentId == null || (string)p.Self?["tournament"]?["current"]?["id"] == tournamentId)
                .OrderByDescending(p => (int?)p.Profile?["rating"] ?? 0)
                .Take(TopSize)
                .Select(p => (JsonNode)p.UserId);
            return PlayerInfo(new JsonArray(top.ToArray()).ToJsonString());
        }

        private Player FindPlayerUnlocked(string userId)
        {
            Player player;
            return userId != null && _byUser.TryGetValue(userId, out player) ? player : null;
        }
    }
}
