// Stand-in for the game's server: the clans, kept in memory, and the clan server commands. Each
// change to a clan raises its version and goes to every member as a clan change
// {version (before the change), changes: [{path, value}]}.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace LocalServer
{
    public class Clans
    {
        private const int MaxMembers = 50;

        private readonly World _world;
        private readonly List<JsonObject> _clans = new List<JsonObject>();
        private readonly Dictionary<string, JsonArray> _changes = new Dictionary<string, JsonArray>();

        public Clans(World world)
        {
            _world = world;
        }

        public JsonObject Get(string clanId)
        {
            return clanId == null ? null : _clans.FirstOrDefault(c => (string)c["id"] == clanId);
        }

        public JsonArray TakeChanges(Player player)
        {
            JsonArray changes;
            if (!_changes.TryGetValue(player.UserId, out changes))
            {
                return new JsonArray();
            }
            _changes.Remove(player.UserId);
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
            switch (name)
            {
                case "leaveClan":
                    Leave(player, clan);
                    return null;
                case "acceptClanRequest":
                case "rejectClanRequest":
                {
                    if (role == "member")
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
                case "changeClanMemberRole":
                case "changeClanLeader":
                case "removeClanMember":
                {
                    var memberId = (string)args[0];
                    if (!members.ContainsKey(memberId) || memberId == player.UserId)
                        return "NotAMember";
                    if (name == "removeClanMember")
                        Leave(_world.FindPlayer(memberId), clan);
                    else if (name == "changeClanMemberRole")
                        Change(clan, new[] { "members", memberId, "role" }, (string)args[1]);
                    else
                    {
                        Change(clan, new[] { "members", memberId, "role" }, "leader");
                        Change(clan, new[] { "members", player.UserId, "role" }, "officer");
                    }
                    return null;
                }
                case "removeClan":
                    foreach (var memberId in members.Select(m => m.Key).ToList())
                        Leave(_world.FindPlayer(memberId), clan);
                    return null;
            }
            return "UnknownCommand";
        }

        private void Join(Player player, JsonObject clan)
        {
            Change(clan, new[] { "members", player.UserId }, Member(player, "member"));
            player.ClanId = (string)clan["id"];
            player.PendingServices.Add(_world.Service("getClan", new JsonObject
            {
                ["purpose"] = new JsonObject { ["joinClanSuccess"] = new JsonObject() },
                ["data"] = clan.DeepClone(),
            }));
        }

        private void Leave(Player player, JsonObject clan)
        {
            Change(clan, new[] { "members", player.UserId }, null);
            player.ClanId = null;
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
            var change = new JsonObject
            {
                ["version"] = version,
                ["changes"] = new JsonArray(new JsonObject { ["path"] = new JsonArray(path.Select(p => (JsonNode)p).ToArray()), ["value"] = value?.DeepClone() }),
            };
            foreach (var memberId in ((JsonObject)clan["members"]).Select(m => m.Key))
            {
                JsonArray changes;
                if (!_changes.TryGetValue(memberId, out changes))
                {
                    _changes[memberId] = changes = new JsonArray();
                }
                changes.Add(change.DeepClone());
            }
        }
    }
}
