// Stand-in for the game's server: the clan carrier's commands (its items, heroes and factory).
// The items are bought, built, upgraded and moved by the shared logic's map rules on the carrier's
// map, the clan's bank paying; speed-ups are the member's, paid in its real and written to the
// clan's speedupLogs.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace LocalServer
{
    public partial class Clans
    {
        /// <summary>Runs a carrier command; answers the reason when it is refused, null when done, "UnknownCommand" when it is no carrier command.</summary>
        private string RunCarrier(Player player, JsonObject clan, string role, string name, JsonArray args, JsonNode defs)
        {
            switch (name)
            {
                case "collectFactoryResources":
                    return CollectFactories(clan, defs);
                case "tryToCleanDonateLogs":
                case "tryToCleanSpeedupLogs":
                {
                    // The week's logs: the entries up to the time given go.
                    var key = name == "tryToCleanDonateLogs" ? "donateLogs" : "speedupLogs";
                    var logs = clan[key] as JsonArray;
                    if (logs != null && logs.Any(l => Number(l["time"]) <= Number(args[0])))
                        Change(clan, new[] { key }, new JsonArray(logs.Where(l => Number(l["time"]) > Number(args[0])).Select(l => l.DeepClone()).ToArray()));
                    return null;
                }
                case "speedupPerkResearch":
                {
                    var research = clan["perkGradeResearch"];
                    if (research == null)
                        return "NoResearch";
                    var grade = defs["clanPerksTrees"][(string)research["treeId"]]["packs"][(string)research["packId"]]["grades"][(int)research["gradeIndex"]];
                    var target = (string)research["treeId"] + "/" + (string)research["packId"];
                    return SpeedUp(player, clan, defs, "Perk", target, Number(research["endTime"]), (int)Number(grade["researchTime"]), (long)Number(args[0]),
                        endTime => Change(clan, new[] { "perkGradeResearch", "endTime" }, endTime));
                }
                case "placeCarrierHero":
                case "removeCarrierHero":
                case "speedupClanMapItemState":
                case "speedUpFactory":
                    if (clan["map"] == null)
                        return "NoCarrier";
                    return RunOnCarrierAsMember(player, clan, role, name, args, defs);
                case "buyCarrierMapItem":
                case "buyCarrierMapItemInSlot":
                case "finishCarrierMapItemBuilding":
                case "abortCarrierMapItemBuilding":
                case "upgradeCarrierMapItem":
                case "finishCarrierMapItemUpgrade":
                case "moveCarrierMapItem":
                case "swapCarrierMapItems":
                    if (clan["map"] == null)
                        return "NoCarrier";
                    // The carrier's items are a leader's or an officer's, in no war but its scout
                    // stage; a timer that has ended is finished by any member's game.
                    if (!name.StartsWith("finish") && role != "leader" && role != "officer")
                        return "PermissionDenied";
                    if (!name.StartsWith("finish") && clan["war"] != null && (string)clan["war"]["stage"] != "scout")
                        return "WarInProgress";
                    // Another member's game may have finished it first.
                    if (name.StartsWith("finish") && (string)clan["map"]["items"][args[0].ToString()]?["state"]?["stateId"] != (name == "finishCarrierMapItemBuilding" ? "building" : "upgrade"))
                        return null;
                    return OnCarrier(player, clan, defs, (context, time) => RunMapRule(context, time, name, args));
            }
            return "UnknownCommand";
        }

        private static void RunMapRule(evtedor.Context context, double time, string name, JsonArray args)
        {
            var map = context.modules.map;
            switch (name)
            {
                case "buyCarrierMapItem":
                    map.createItem(time, (string)args[0], (int)args[1], (int)args[2], false, null);
                    break;
                case "buyCarrierMapItemInSlot":
                    map.createItem(time, (string)args[0], 0, 0, false, (string)args[1]);
                    break;
                case "finishCarrierMapItemBuilding":
                    map.finishCreateItem(time, (int)args[0], false);
                    break;
                case "abortCarrierMapItemBuilding":
                    map.abortCreateItem(time, (int)args[0]);
                    break;
                case "upgradeCarrierMapItem":
                    map.setUpgradeState(time, (int)args[0], (bool)args[1], false);
                    break;
                case "finishCarrierMapItemUpgrade":
                    map.finishUpgrade(time, (int)args[0], false);
                    break;
                case "moveCarrierMapItem":
                    map.moveItem(context.mapStorage, (int)args[0], (int)args[1], (int)args[2]);
                    break;
                case "swapCarrierMapItems":
                    map.swapItems(context.mapStorage, (int)args[0], (int)args[1], (int)args[2], (int)args[3], (int)args[4], (int)args[5]);
                    break;
            }
        }

        /// <summary>What any member does on the carrier: its hero, and the speed-ups it pays.</summary>
        private string RunOnCarrierAsMember(Player player, JsonObject clan, string role, string name, JsonArray args, JsonNode defs)
        {
            var items = (JsonObject)clan["map"]["items"];
            var heroes = clan["heroes"] as JsonObject ?? new JsonObject();
            switch (name)
            {
                case "placeCarrierHero":
                {
                    // A member places one of its heroes on the carrier, one at a time.
                    var hero = player.Self["heroes"]?[(string)args[0]];
                    if (hero == null)
                        return "HeroNotFound";
                    if (heroes.ContainsKey(player.UserId))
                        return "HeroAlreadyPlaced";
                    return OnCarrier(player, clan, defs, (context, time) =>
                    {
                        context.mapStorage.ensurePlaceFree((int)args[1], (int)args[2], (int)defs["mapItems"]["heroPlace"]["size"]);
                        var placed = hero.DeepClone();
                        placed["mapItemId"] = context.modules.map.createHeroPlace(time, (string)args[0], (int)args[1], (int)args[2]);
                        // The clan's heroes reach the members before the place that shows one.
                        if (clan["heroes"] == null)
                            Change(clan, new[] { "heroes" }, new JsonObject());
                        Change(clan, new[] { "heroes", player.UserId }, placed);
                    });
                }
                case "removeCarrierHero":
                {
                    // The leader takes any hero off the carrier, a member its own.
                    var owner = heroes.FirstOrDefault(h => (int?)h.Value["mapItemId"] == (int)args[0]).Key;
                    if (owner == null)
                        return "HeroNotFound";
                    if (role != "leader" && owner != player.UserId)
                        return "PermissionDenied";
                    var refusal = OnCarrier(player, clan, defs, (context, time) => context.modules.map.deleteItem((int)args[0]));
                    if (refusal != null)
                        return refusal;
                    Change(clan, new[] { "heroes", owner }, null);
                    return null;
                }
                case "speedupClanMapItemState":
                {
                    // The building's or the upgrade's time is cut by the value (no further than its end).
                    var key = args[0].ToString();
                    var item = items[key];
                    var stateId = (string)item?["state"]?["stateId"];
                    if (stateId != "building" && stateId != "upgrade")
                        return "NotInProgress";
                    var state = item["state"];
                    var type = stateId == "building" ? "MapItemBuilding" : "MapItemUpgrade";
                    return SpeedUp(player, clan, defs, type, (string)item["defId"], Number(state["endTime"]), (int)(Number(state["endTime"]) - Number(state["startTime"])), (long)Number(args[1]),
                        endTime => Change(clan, new[] { "map", "items", key, "state" }, new JsonObject { ["stateId"] = stateId, ["startTime"] = state["startTime"].DeepClone(), ["endTime"] = endTime }));
                }
                case "speedUpFactory":
                {
                    // The factory's output of its speed-up's count of ticks comes at once, for real.
                    var item = items[args[0].ToString()];
                    var counts = defs["clan"]["factorySpeedUpCounts"] as JsonArray;
                    var index = (int)args[1];
                    if (item == null || defs["mapItems"][(string)item["defId"]]["type"]?.ToString() != "clanFactory")
                        return "FactoryNotFound";
                    if (counts == null || index < 0 || index >= counts.Count)
                        return "SpeedUpNotFound";
                    var level = defs["mapItems"][(string)item["defId"]]["levels"][(int)item["level"]];
                    var duration = (int)((double)counts[index] * (double)defs["clan"]["factoryTickTimeout"]);
                    var price = (int)(player.Context(defs).modules.resourceExchange.exchangeTime(duration, duration) * ((double?)level["speedUpCostMultiplier"] ?? 1));
                    if (!PayReal(player, price))
                        return "NotEnoughResources";
                    foreach (var rate in (JsonObject)level["rate"])
                        Change(clan, new[] { "resources", rate.Key }, ((int?)clan["resources"][rate.Key] ?? 0) + (int)((double)counts[index] * (int)rate.Value));
                    Log(player, clan, "Produce", (string)item["defId"], duration);
                    return null;
                }
            }
            return "UnknownCommand";
        }

        /// <summary>
        /// The member pays in real, at the shared logic's price of time, to bring the end of a
        /// timer of the given length nearer by the value (at most to now); the speed-up is logged.
        /// </summary>
        private string SpeedUp(Player player, JsonObject clan, JsonNode defs, string type, string target, double endTime, int duration, long value, Action<double> setEnd)
        {
            var now = World.Now();
            var time = (int)Math.Max(0, Math.Min(value, endTime - now));
            var price = player.Context(defs).modules.resourceExchange.exchangeTime(time, Math.Max(1, duration));
            if (!PayReal(player, price))
                return "NotEnoughResources";
            setEnd(endTime - time);
            Log(player, clan, type, target, time);
            return null;
        }

        private bool PayReal(Player player, int price)
        {
            var real = (int?)player.Profile["resources"]["real"] ?? 0;
            if (price > real)
                return false;
            if (price > 0)
                ChangeSelf(player, new[] { "self", "player", "resources", "real" }, real - price);
            return true;
        }

        private void Log(Player player, JsonObject clan, string type, string target, long amount)
        {
            var logs = clan["speedupLogs"] as JsonArray ?? new JsonArray();
            logs.Add(new JsonObject { ["userId"] = player.UserId, ["type"] = type, ["target"] = target, ["amount"] = amount, ["time"] = World.Now() });
            Change(clan, new[] { "speedupLogs" }, logs.DeepClone());
        }

        /// <summary>
        /// The carrier's idle factories' output since the last collection goes to the bank: each
        /// gives its level's rate for every factoryTickTimeout. The factories' clock starts with
        /// the first of them.
        /// </summary>
        private string CollectFactories(JsonObject clan, JsonNode defs)
        {
            var factories = FactoryLevels(clan, defs);
            if (factories.Length == 0 || clan["lastFactoryTime"] == null)
            {
                if (factories.Length > 0)
                    Change(clan, new[] { "lastFactoryTime" }, World.Now());
                return null;
            }
            var now = World.Now();
            var ticks = (now - Number(clan["lastFactoryTime"])) / Number(defs["clan"]["factoryTickTimeout"]);
            foreach (var rate in factories.SelectMany(l => (JsonObject)l["rate"]).GroupBy(r => r.Key))
                Change(clan, new[] { "resources", rate.Key }, ((int?)clan["resources"][rate.Key] ?? 0) + (int)Math.Round(ticks * rate.Sum(r => (int)r.Value)));
            Change(clan, new[] { "lastFactoryTime" }, now);
            return null;
        }

        private static JsonNode[] FactoryLevels(JsonObject clan, JsonNode defs)
        {
            var items = clan["map"]?["items"] as JsonObject ?? new JsonObject();
            return items.Select(i => i.Value)
                .Where(i => (string)i["state"]["stateId"] == "idle" && defs["mapItems"][(string)i["defId"]]["type"]?.ToString() == "clanFactory")
                .Select(i => defs["mapItems"][(string)i["defId"]]["levels"][(int)i["level"]]).ToArray();
        }

        /// <summary>
        /// Runs a rule of the shared logic on the carrier: its context holds the clan's map as the
        /// map on view, the clan's bank as the resources it pays with and the carrier's
        /// headquarters level as the one its restrictions ask for. What the rule changed on the map
        /// and in the bank goes to the clan's members; its refusal is the answer.
        /// </summary>
        private string OnCarrier(Player player, JsonObject clan, JsonNode defs, Action<evtedor.Context, double> rule)
        {
            var map = (JsonObject)clan["map"];
            var headquarters = map["items"].AsObject().Select(i => i.Value).FirstOrDefault(i => (string)i["defId"] == "clanHeadquarters");
            var state = new JsonObject
            {
                ["self"] = new JsonObject
                {
                    ["userId"] = player.UserId,
                    ["primaryMap"] = player.MapId,
                    ["headquartersLevel"] = headquarters?["level"]?.DeepClone() ?? 0,
                    ["heroes"] = new JsonObject(),
                    ["player"] = new JsonObject { ["exp"] = 0, ["resources"] = clan["resources"].DeepClone() },
                },
                ["map"] = map.DeepClone(),
            };
            var trace = haxe.Log.trace;
            var context = new evtedor.Context(Console.WriteLine);
            haxe.Log.trace = trace;
            haxe.root.Array changes;
            try
            {
                context.init(Haxe(state), context.getPatchedDefs(Haxe(defs), new string[0]), new haxe.root.Array());
                rule(context, World.Now());
                changes = context.storage.commit();
            }
            catch (Exception e)
            {
                return e.Message;
            }
            for (var i = 0; i < changes.length; i++)
            {
                var change = (elravan.core.Change)changes[i];
                if (change.index > 1)
                    continue;
                var path = (haxe.root.Array)change.@params[0];
                var keys = Enumerable.Range(0, path.length).Select(k => path[k].ToString()).ToArray();
                var value = change.index == 0 ? JsonNode.Parse(haxe.Json.stringify(change.@params[1], null, null)) : null;
                if (keys[0] == "map")
                    Change(clan, keys, value);
                else if (keys.Length == 4 && string.Join(".", keys.Take(3)) == "self.player.resources")
                    Change(clan, new[] { "resources", keys[3] }, value);
            }
            if (clan["lastFactoryTime"] == null && FactoryLevels(clan, defs).Length > 0)
                Change(clan, new[] { "lastFactoryTime" }, World.Now());
            // The bank holds what the headquarters' level holds.
            var capacity = headquarters == null ? null : defs["mapItems"]["clanHeadquarters"]["levels"][(int)map["items"][headquarters["itemId"].ToString()]["level"]]["capacity"];
            if (capacity != null && capacity.ToJsonString() != clan["resourceLimits"]?.ToJsonString())
                Change(clan, new[] { "resourceLimits" }, capacity.DeepClone());
            return null;
        }

        // A number of the clan's, whether read from JSON or set here.
        private static double Number(JsonNode node)
        {
            return double.Parse(node.ToJsonString(), System.Globalization.CultureInfo.InvariantCulture);
        }

        private static object Haxe(JsonNode node)
        {
            return haxe.Json.parse(node.ToJsonString());
        }
    }
}
