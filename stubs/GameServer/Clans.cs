// Stand-in for the game's server: the clans, kept in memory, and the clan server commands. Each
// change to a clan raises its version and goes to every member as a clan change
// {version (before the change), changes: [{path, value}]}.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace LocalServer
{
    public partial class Clans
    {
        private const int MaxMembers = 50;
        // The client's roles, highest first (Evtedor.Clan.ClanMemberRole).
        private static readonly string[] Roles = { "leader", "officer", "defender", "soldier" };

        private readonly World _world;
        private readonly List<JsonObject> _clans = new List<JsonObject>();
        private readonly Dictionary<string, JsonArray> _changes = new Dictionary<string, JsonArray>();
        private readonly Dictionary<string, JsonArray> _selfChanges = new Dictionary<string, JsonArray>();

        public Clans(World world)
        {
            _world = world;
        }

        public JsonObject Get(string clanId)
        {
            return clanId == null ? null : _clans.FirstOrDefault(c => (string)c["id"] == clanId);
        }

        /// <summary>The changes to the player's state that the server made (its clan commands, a cell it took), as {path, value}.</summary>
        public JsonArray TakeSelfChanges(Player player)
        {
            return Take(_selfChanges, player);
        }

        public void ChangeSelf(Player player, string[] path, JsonNode value)
        {
            // An object the state doesn't have yet goes to the client whole.
            var changed = path.Length;
            JsonObject parent = player.State;
            for (var i = 0; i < path.Length - 1; i++)
            {
                if (parent[path[i]] == null)
                {
                    parent[path[i]] = new JsonObject();
                    changed = System.Math.Min(changed, i + 1);
                }
                parent = (JsonObject)parent[path[i]];
            }
            if (value == null)
                parent.Remove(path[path.Length - 1]);
            else
                parent[path[path.Length - 1]] = value;
            JsonNode changedValue = player.State;
            for (var i = 0; i < changed; i++)
                changedValue = changedValue[path[i]];
            Pending(_selfChanges, player.UserId).Add(new JsonObject { ["path"] = new JsonArray(path.Take(changed).Select(p => (JsonNode)p).ToArray()), ["value"] = changedValue?.DeepClone() });
        }

        public JsonArray TakeChanges(Player player)
        {
            return Take(_changes, player);
        }

        private static JsonArray Pending(Dictionary<string, JsonArray> pending, string userId)
        {
            JsonArray changes;
            if (!pending.TryGetValue(userId, out changes))
            {
                pending[userId] = changes = new JsonArray();
            }
            return changes;
        }

        private static JsonArray Take(Dictionary<string, JsonArray> pending, Player player)
        {
            JsonArray changes;
            if (!pending.TryGetValue(player.UserId, out changes))
            {
                return new JsonArray();
            }
            pending.Remove(player.UserId);
            return changes;
        }

        public JsonNode Info(string clanId)
        {
            var clan = Get(clanId);
            return clan != null ? clan.DeepClone() : World.Error("ClanNotFound", clanId);
        }

        /// <summary>
        /// Filters: name (part of the name), open, level and rating (the asking player's; clans
        /// asking more are left out), region.
        /// </summary>
        public JsonNode List(string filtersJson)
        {
            var filters = filtersJson != null ? JsonNode.Parse(filtersJson).AsObject() : new JsonObject();
            var found = _clans.Where(c =>
                (filters["name"] == null || ((string)c["name"]).IndexOf((string)filters["name"], System.StringComparison.OrdinalIgnoreCase) >= 0)
                && (filters["open"] == null || (bool)c["open"] == (bool)filters["open"])
                && (filters["level"] == null || (int)c["minLevel"] <= (int)filters["level"])
                && (filters["rating"] == null || (int)c["minRating"] <= (int)filters["rating"])
                && (filters["region"] == null || (string)c["region"] == (string)filters["region"]));
            return new JsonArray(found.Select(c => c.DeepClone()).ToArray());
        }

        public JsonNode Top(string region)
        {
            var found = _clans.Where(c => string.IsNullOrEmpty(region) || (string)c["region"] == region)
                .OrderByDescending(c => (int)c["rating"]).Take(100);
            return new JsonArray(found.Select(c => c.DeepClone()).ToArray());
        }

        /// <summary>createClan(name, desc, open, minLevel, minRating, logo, spendReal), from a batch.</summary>
        public void Create(Player player, JsonArray args)
        {
            JsonObject data;
            if (player.ClanId != null)
            {
                data = new JsonObject { ["error"] = "AlreadyInClan" };
            }
            else if (_clans.Any(c => (string)c["name"] == (string)args[0]))
            {
                data = new JsonObject { ["error"] = "NameTaken" };
            }
            else
            {
                var clan = new JsonObject
                {
                    ["id"] = _world.NewId(),
                    ["name"] = (string)args[0],
                    ["description"] = (string)args[1],
                    ["open"] = (bool)args[2],
                    ["minLevel"] = (int)args[3],
                    ["minRating"] = (int)args[4],
                    ["logo"] = (int)args[5],
                    ["region"] = player.Profile?["region"]?.DeepClone(),
                    ["exp"] = 0,
                    ["rating"] = 0,
                    ["warsWon"] = 0,
                    ["warsTotal"] = 0,
                    ["version"] = 0,
                    ["resources"] = new JsonObject(),
                    ["members"] = new JsonObject { [player.UserId] = Member(player, "leader") },
                    ["requests"] = new JsonObject(),
                };
                _clans.Add(clan);
                player.ClanId = (string)clan["id"];
                data = new JsonObject { ["result"] = new JsonObject { ["clan"] = clan.DeepClone(), ["spendReal"] = (bool)args[6] } };
            }
            player.PendingServices.Add(_world.Service("createClan", data));
        }

        private static JsonObject Member(Player player, string role)
        {
            return new JsonObject { ["userId"] = player.UserId, ["name"] = player.Name, ["role"] = role, ["joinTime"] = World.Now() };
        }

        /// <summary>Runs a clan server command; answers the reason when it is refused, else null.</summary>
        public string Run(Player player, string name, JsonArray args)
        {
            var clan = Get(player.ClanId);
            var members = clan?["members"] as JsonObject;
            var role = members?[player.UserId]?["role"] != null ? (string)members[player.UserId]["role"] : null;
            switch (name)
            {
                case "joinClan":
                {
                    var target = Get((string)args[0]);
                    if (target == null)
                        return "ClanNotFound";
                    if (clan != null)
                        return "AlreadyInClan";
                    if (((JsonObject)target["members"]).Count >= MaxMembers)
                        return "MaxMembers";
                    if (!(bool)target["open"])
                    {
                        Change(target, new[] { "requests", player.UserId }, new JsonObject { ["userId"] = player.UserId, ["message"] = (string)args[1] });
                        return null;
                    }
                    Join(player, target);
                    return null;
                }
                case "withdrawClanRequest":
                    foreach (var other in _clans.Where(c => ((JsonObject)c["requests"]).ContainsKey(player.UserId)).ToList())
                        Change(other, new[] { "requests", player.UserId }, null);
                    return null;
            }
            if (clan == null)
                return "NotAMember";
            var defs = _world.Defs();
            // The carrier's and the war's commands (ClanCarrier.cs, ClanWar.cs).
            var answer = RunCarrier(player, clan, role, name, args, defs);
            if (answer == "UnknownCommand")
                answer = RunWar(player, clan, role, name, args, defs);
            if (answer != "UnknownCommand")
                return answer;
            switch (name)
            {
                case "donateResources":
                    return Donate(player, clan, (JsonObject)args[0], (bool)args[1], (bool)args[2], defs);
                case "finalizeResearchPerkGrade":
                {
                    var research = clan["perkGradeResearch"];
                    if (research == null || (double)research["endTime"] > World.Now())
                        return "NoResearch";
                    var treeId = (string)research["treeId"];
                    var packId = (string)research["packId"];
                    var gradeIndex = (int)research["gradeIndex"];
                    Change(clan, new[] { "perkGradeResearch" }, null);
                    if (clan["perks"]?[treeId] == null)
                        clan["perks"] = new JsonObject { [treeId] = new JsonObject() };
                    clan["perks"][treeId][packId] = gradeIndex;
                    Change(clan, new[] { "exp" }, (int)clan["exp"] + (int)defs["clanPerksTrees"][treeId]["packs"][packId]["grades"][gradeIndex]["exp"]);
                    foreach (var memberId in members.Select(m => m.Key))
                        _world.FindPlayer(memberId)?.PendingServices.Add(_world.Service("addClanPerk", new JsonObject { ["treeId"] = treeId, ["packId"] = packId, ["gradeIndex"] = gradeIndex }));
                    return null;
                }
                case "tickMatchmaking":
                    if (clan["findingEnemy"] != null)
                        Match(clan, defs);
                    return null;
                case "leaveClan":
                    Leave(player, clan, false);
                    return null;
                case "acceptClanRequest":
                case "rejectClanRequest":
                {
                    if (role != "leader" && role != "officer")
                        return "PermissionDenied";
                    var requester = _world.FindPlayer((string)args[0]);
                    if (requester == null || !((JsonObject)clan["requests"]).ContainsKey(requester.UserId))
                        return "RequestNotFound";
                    Change(clan, new[] { "requests", requester.UserId }, null);
                    if (name == "acceptClanRequest")
                    {
                        if (requester.ClanId != null)
                            return "AlreadyInClan";
                        Join(requester, clan);
                    }
                    return null;
                }
            }
            switch (name)
            {
                case "changeClanMemberRole":
                case "removeClanMember":
                {
                    // A leader or an officer acts on members below itself, and gives only roles below its own.
                    var memberId = (string)args[0];
                    if (!members.ContainsKey(memberId) || memberId == player.UserId)
                        return "NotAMember";
                    var rank = System.Array.IndexOf(Roles, role);
                    if (rank < 0 || rank > 1 || rank >= System.Array.IndexOf(Roles, (string)members[memberId]["role"])
                        || (name == "changeClanMemberRole" && rank >= System.Array.IndexOf(Roles, (string)args[1])))
                        return "PermissionDenied";
                    if (name == "removeClanMember")
                        Leave(_world.FindPlayer(memberId), clan, true);
                    else
                    {
                        Change(clan, new[] { "members", memberId, "role" }, (string)args[1]);
                        _world.FindPlayer(memberId)?.PendingServices.Add(_world.Service("clanRoleChanged", new JsonObject { ["role"] = (string)args[1] }));
                    }
                    return null;
                }
            }
            // The carrier, the perks and the war are a leader's or an officer's.
            if (role != "leader" && role != "officer")
                return "PermissionDenied";
            switch (name)
            {
                case "createCarrier":
                {
                    if (clan["map"] != null)
                        return "CarrierExists";
                    if (!Pay(clan, defs["clan"]["carrierCreationCost"] as JsonObject))
                        return "NotEnoughResources";
                    var map = defs["clanMap"].DeepClone();
                    map["id"] = "clanMap" + clan["id"];
                    map["clanId"] = (string)clan["id"];
                    Change(clan, new[] { "carrierLocation" }, 0);
                    Change(clan, new[] { "map" }, map);
                    // The clan's bank holds what the carrier's headquarters (its first item) holds.
                    var headquarters = map["items"]["1"];
                    Change(clan, new[] { "resourceLimits" }, defs["mapItems"][(string)headquarters["defId"]]["levels"][(int)headquarters["level"]]["capacity"].DeepClone());
                    return null;
                }
                case "researchPerkPackNextGrade":
                {
                    var treeId = (string)args[0];
                    var packId = (string)args[1];
                    var grades = defs["clanPerksTrees"]?[treeId]?["packs"]?[packId]?["grades"] as JsonArray;
                    var gradeIndex = clan["perks"]?[treeId]?[packId] != null ? (int)clan["perks"][treeId][packId] + 1 : 0;
                    if (grades == null || gradeIndex >= grades.Count)
                        return "PerkNotFound";
                    if (clan["perkGradeResearch"] != null)
                        return "ResearchInProgress";
                    if (!Pay(clan, grades[gradeIndex]["cost"] as JsonObject))
                        return "NotEnoughResources";
                    Change(clan, new[] { "perkGradeResearch" }, new JsonObject
                    {
                        ["treeId"] = treeId,
                        ["packId"] = packId,
                        ["gradeIndex"] = gradeIndex,
                        ["endTime"] = (double)(World.Now() + (long)grades[gradeIndex]["researchTime"]),
                    });
                    return null;
                }
                case "startClanMatchmaking":
                    if (clan["war"] != null || clan["findingEnemy"] != null)
                        return "AlreadyInWar";
                    // A clan goes to war on its carrier.
                    if (clan["map"] == null)
                        return "NoCarrier";
                    if (members.Count < (int)defs["clan"]["war"]["minMembersCount"])
                        return "NotEnoughMembers";
                    Change(clan, new[] { "findingEnemy" }, World.Now());
                    Match(clan, defs);
                    return null;
                case "stopClanMatchmaking":
                    Change(clan, new[] { "findingEnemy" }, null);
                    return null;
            }
            if (role != "leader")
                return "PermissionDenied";
            switch (name)
            {
                case "changeClan":
                    Change(clan, new[] { "description" }, args[0]?.DeepClone());
                    Change(clan, new[] { "open" }, args[1]?.DeepClone());
                    Change(clan, new[] { "minLevel" }, args[2]?.DeepClone());
                    Change(clan, new[] { "minRating" }, args[3]?.DeepClone());
                    Change(clan, new[] { "logo" }, args[4]?.DeepClone());
                    return null;
                case "changeClanLeader":
                {
                    var memberId = (string)args[0];
                    if (!members.ContainsKey(memberId) || memberId == player.UserId)
                        return "NotAMember";
                    Change(clan, new[] { "members", memberId, "role" }, "leader");
                    Change(clan, new[] { "members", player.UserId, "role" }, "officer");
                    return null;
                }
                case "removeClan":
                    foreach (var memberId in members.Select(m => m.Key).ToList())
                        Leave(_world.FindPlayer(memberId), clan, true);
                    return null;
            }
            return "UnknownCommand";
        }

        /// <summary>
        /// The member gives the clan resources it holds; with limits, no more than its donate
        /// level's limits (defs clanDonateLevels by the player's clanDonateExp) in all. With
        /// spendReal, what it lacks is bought with real at the shared logic's price. The gift
        /// adds to the member's clanDonateExp.
        /// </summary>
        private string Donate(Player player, JsonObject clan, JsonObject resources, bool spendReal, bool useLimits, JsonNode defs)
        {
            var self = player.Self;
            var held = (JsonObject)player.Profile["resources"];
            var used = self["clanDonateResources"] as JsonObject ?? new JsonObject();
            var exp = (int?)player.Profile["clanDonateExp"] ?? 0;
            var limits = ((JsonArray)defs["clanDonateLevels"]).Last(l => (int)l["exp"] <= exp)["limitResources"];
            var missing = new JsonObject();
            foreach (var resource in resources)
            {
                if (((int?)held[resource.Key] ?? 0) < (int)resource.Value)
                {
                    if (!spendReal)
                        return "NotEnoughResources";
                    missing[resource.Key] = (int)resource.Value - ((int?)held[resource.Key] ?? 0);
                }
                if (useLimits && ((int?)used[resource.Key] ?? 0) + (int)resource.Value > ((int?)limits[resource.Key] ?? 0))
                    return "DonateLimit";
            }
            var price = missing.Count == 0 ? 0 : player.Context(defs).modules.resourceExchange.getResourcesCost(haxe.Json.parse(missing.ToJsonString()));
            if (price > ((int?)held["real"] ?? 0))
                return "NotEnoughResources";
            if (price > 0)
                ChangeSelf(player, new[] { "self", "player", "resources", "real" }, (int)held["real"] - price);
            foreach (var resource in resources)
            {
                var count = (int)resource.Value;
                ChangeSelf(player, new[] { "self", "player", "resources", resource.Key }, System.Math.Max(0, ((int?)held[resource.Key] ?? 0) - count));
                if (useLimits)
                    ChangeSelf(player, new[] { "self", "clanDonateResources", resource.Key }, ((int?)used[resource.Key] ?? 0) + count);
                Change(clan, new[] { "resources", resource.Key }, ((int?)clan["resources"][resource.Key] ?? 0) + count);
            }
            // The gift earns the member donate exp at its level's rate (clanDonateLevels' resourceToExpExchange).
            var earned = player.Context(defs).modules.player.clanDonateResourcesToExp(haxe.Json.parse(resources.ToJsonString()));
            ChangeSelf(player, new[] { "self", "player", "clanDonateExp" }, exp + earned);
            var logs = clan["donateLogs"] as JsonArray ?? new JsonArray();
            logs.Add(new JsonObject { ["userId"] = player.UserId, ["resources"] = resources.DeepClone(), ["time"] = World.Now() });
            Change(clan, new[] { "donateLogs" }, logs.DeepClone());
            return null;
        }

        /// <summary>The clan pays the cost from its resources, when it holds them all.</summary>
        private bool Pay(JsonObject clan, JsonObject cost)
        {
            var resources = (JsonObject)clan["resources"];
            if (cost.Any(c => ((int?)resources[c.Key] ?? 0) < (int)c.Value))
                return false;
            foreach (var c in cost.ToList())
                Change(clan, new[] { "resources", c.Key }, (int)resources[c.Key] - (int)c.Value);
            return true;
        }

        /// <summary>
        /// Two clans finding an enemy meet: both go to war with each other, from its scout stage,
        /// each member in its order with the stages' attacks, each carrier whole. Each member's
        /// squads are its squads for each of the war's attacks, and its clan war begin report
        /// names the enemy clan.
        /// </summary>
        private void Match(JsonObject clan, JsonNode defs)
        {
            var enemy = _clans.FirstOrDefault(c => c != clan && c["findingEnemy"] != null && c["war"] == null);
            if (enemy == null)
                return;
            var uniqueId = _world.NewId();
            var stages = (JsonObject)defs["clan"]["war"]["stages"];
            foreach (var pair in new[] { new[] { clan, enemy }, new[] { enemy, clan } })
            {
                var warMembers = new JsonObject();
                foreach (var member in (JsonObject)pair[0]["members"])
                {
                    var attacks = new JsonObject();
                    foreach (var stage in stages)
                        attacks[stage.Key] = stage.Value["attacks"].DeepClone();
                    warMembers[member.Key] = new JsonObject
                    {
                        ["userId"] = member.Key, ["orderId"] = warMembers.Count, ["warDamage"] = 0, ["points"] = 0,
                        ["winsCount"] = 0, ["successfullDefenceCount"] = 0, ["attacksLeft"] = attacks,
                    };
                    var player = _world.FindPlayer(member.Key);
                    var squads = new JsonObject();
                    for (var attack = 0; attack < stages.Sum(s => (int)s.Value["attacks"]); attack++)
                        squads[attack.ToString()] = player.Self["squads"].DeepClone();
                    ChangeSelf(player, new[] { "self", "clanWarSquads" }, squads);
                    player.PendingServices.Add(_world.Service("addBattleReport", new JsonObject
                    {
                        ["type"] = "clanWarBegin", ["time"] = World.Now(), ["success"] = false, ["canRevenge"] = false,
                        ["aggressorClanId"] = pair[1]["id"].DeepClone(), ["aggressorName"] = pair[1]["name"].DeepClone(),
                        ["aggressorLogo"] = pair[1]["logo"].DeepClone(), ["aggressorExp"] = pair[1]["exp"].DeepClone(),
                        ["aggressorRating"] = pair[1]["rating"].DeepClone(), ["aggressorLevel"] = 0,
                        ["aggressorMembersCount"] = ((JsonObject)pair[1]["members"]).Count,
                    }));
                }
                Change(pair[0], new[] { "findingEnemy" }, null);
                Change(pair[0], new[] { "war" }, new JsonObject
                {
                    ["enemyClanId"] = pair[1]["id"].DeepClone(),
                    ["stage"] = stages.First().Key,
                    ["stageEndTime"] = World.Now() + (long)stages.First().Value["duration"],
                    ["uniqueId"] = uniqueId,
                    ["enemyCarrierHealth"] = FullHealth,
                    ["multiplier"] = Multiplier(FullHealth, defs),
                    ["ownCarrierDestroyed"] = false,
                    ["members"] = warMembers,
                });
            }
        }

        private void Join(Player player, JsonObject clan)
        {
            Change(clan, new[] { "members", player.UserId }, Member(player, "soldier"));
            // The new member gets the clan whole, with its new version, not the change.
            _changes.Remove(player.UserId);
            player.ClanId = (string)clan["id"];
            player.PendingServices.Add(_world.Service("getClan", new JsonObject
            {
                ["purpose"] = new JsonObject { ["joinClanSuccess"] = new JsonObject() },
                ["data"] = clan.DeepClone(),
            }));
        }

        private void Leave(Player player, JsonObject clan, bool kicked)
        {
            Change(clan, new[] { "members", player.UserId }, null);
            player.ClanId = null;
            player.PendingServices.Add(_world.Service("leaveClan", new JsonObject { ["kicked"] = kicked }));
            if (((JsonObject)clan["members"]).Count == 0)
            {
                _clans.Remove(clan);
            }
        }

        /// <summary>Sets (or, with null, deletes) a value in the clan and sends the change to its members.</summary>
        private void Change(JsonObject clan, string[] path, JsonNode value)
        {
            JsonObject parent = clan;
            for (var i = 0; i < path.Length - 1; i++)
            {
                parent = (JsonObject)parent[path[i]];
            }
            var last = path[path.Length - 1];
            if (value == null)
                parent.Remove(last);
            else
                parent[last] = value;
            var version = (int)clan["version"];
            clan["version"] = version + 1;
            // The clan's new version comes as a change of its own, as the client's clan reads it.
            var change = new JsonObject
            {
                ["version"] = version,
                ["changes"] = new JsonArray(
                    new JsonObject { ["path"] = new JsonArray(path.Select(p => (JsonNode)p).ToArray()), ["value"] = value?.DeepClone() },
                    new JsonObject { ["path"] = new JsonArray("version"), ["value"] = version + 1 }),
            };
            foreach (var memberId in ((JsonObject)clan["members"]).Select(m => m.Key))
            {
                Pending(_changes, memberId).Add(change.DeepClone());
            }
        }
    }
}
