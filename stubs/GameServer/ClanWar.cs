// Stand-in for the game's server: the clan war's commands (its stages, attacks, end and reward).
// A war's stages follow each other by the defs' durations (clan.war.stages, in their order); a
// member attacks, within its attacks left in the stage, the enemy carrier or an enemy member's
// base with its war squads for that attack, on a battle the server builds (self.currentBattle);
// the battle's end counts its wins, damage and points; at the last stage's end both clans get the
// war's result, each member its clanWarComplete service, and its clanWarEnd report once its client
// applies the result.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace LocalServer
{
    public partial class Clans
    {
        /// <summary>A carrier's whole health, in ten-thousandths.</summary>
        private const int FullHealth = 10000;

        /// <summary>Each member's clanWarEnd report, from the war's end until its client applies the result.</summary>
        private readonly Dictionary<string, JsonObject> _warEndReports = new Dictionary<string, JsonObject>();

        /// <summary>Runs a war command; answers the reason when it is refused, null when done, "UnknownCommand" when it is no war command.</summary>
        private string RunWar(Player player, JsonObject clan, string role, string name, JsonArray args, JsonNode defs)
        {
            switch (name)
            {
                case "tickClanWar":
                    TickWar(clan, defs);
                    return null;
                case "attackEnemyCarrier":
                case "attackEnemyClanMember":
                    TickWar(clan, defs);
                    return Attack(player, clan, name == "attackEnemyClanMember" ? (string)args[0] : null, defs);
                case "applyLastWarResult":
                {
                    var result = clan["lastWarResultInfo"];
                    if (result == null)
                        return "NoWarResult";
                    // The war's squads are the player's again.
                    ChangeSelf(player, new[] { "self", "lastClanWarId" }, (int)result["warId"]);
                    ChangeSelf(player, new[] { "self", "clanWarSquads" }, null);
                    // Its clanWarEnd report comes now, after the war's removal: the client uses an
                    // answer's services before its clan changes.
                    if (_warEndReports.Remove(player.UserId, out var report))
                        player.PendingServices.Add(report);
                    return null;
                }
                case "useClanWarReward":
                {
                    // The war's reward of the resource goes to the clan's bank, as much as it holds.
                    var resource = (string)args[0];
                    var reward = (int?)clan["unusedReward"]?[resource] ?? 0;
                    var held = (int?)clan["resources"][resource] ?? 0;
                    var taken = System.Math.Min(reward, System.Math.Max(0, ((int?)clan["resourceLimits"]?[resource] ?? 0) - held));
                    if (taken == 0)
                        return "NoReward";
                    Change(clan, new[] { "resources", resource }, held + taken);
                    Change(clan, new[] { "unusedReward", resource }, reward == taken ? null : (JsonNode)(reward - taken));
                    return null;
                }
            }
            return "UnknownCommand";
        }

        /// <summary>
        /// The war's stages that have ended move on, on both sides; past the last one the war ends.
        /// </summary>
        private void TickWar(JsonObject clan, JsonNode defs)
        {
            var stages = ((JsonObject)defs["clan"]["war"]["stages"]).Select(s => s.Key).ToList();
            while (clan["war"] != null && (long)clan["war"]["stageEndTime"] <= World.Now())
            {
                var enemy = Get((string)clan["war"]["enemyClanId"]);
                var next = stages.IndexOf((string)clan["war"]["stage"]) + 1;
                if (next == stages.Count)
                {
                    EndWar(clan, enemy, defs);
                    return;
                }
                var endTime = (long)clan["war"]["stageEndTime"] + (long)defs["clan"]["war"]["stages"][stages[next]]["duration"];
                foreach (var side in new[] { clan, enemy })
                {
                    Change(side, new[] { "war", "stage" }, stages[next]);
                    Change(side, new[] { "war", "stageEndTime" }, endTime);
                }
            }
        }

        /// <summary>
        /// Starts the member's attack on the enemy carrier (no target) or on the enemy member's
        /// base the member is on: one of its attacks left in the stage, with its war squads of that
        /// attack (its attacks used before it in the war).
        /// </summary>
        private string Attack(Player player, JsonObject clan, string targetId, JsonNode defs)
        {
            var war = clan["war"];
            var member = war?["members"]?[player.UserId];
            if (member == null)
                return "NotAtWar";
            var stage = (string)war["stage"];
            var left = (int)member["attacksLeft"][stage];
            if (left <= 0)
                return "NoAttacksLeft";
            var enemy = Get((string)war["enemyClanId"]);
            var stages = (JsonObject)defs["clan"]["war"]["stages"];
            var attack = stages.TakeWhile(s => s.Key != stage).Sum(s => (int)s.Value["attacks"]) + (int)stages[stage]["attacks"] - left;
            var squads = player.Self["clanWarSquads"]?[attack.ToString()] ?? new JsonObject();
            JsonObject battle;
            if (targetId == null)
            {
                var location = (string)defs["clan"]["carrierLocations"][(int)enemy["carrierLocation"]];
                string battleDefs, state;
                player.ClanBattle(defs, (JsonObject)enemy["map"], new JsonObject { ["heroes"] = enemy["heroes"]?.DeepClone() ?? new JsonObject() }, location, squads, out battleDefs, out state);
                // The carrier's objects: its cleaner first, which doesn't fight (the battle leaves
                // it out), then its headquarters and the rest, where the client reads them.
                var init = (evtedor.battle.InitState)haxe.Unserializer.run(state);
                var cleaner = ((JsonObject)enemy["map"]["items"]).First(i => (string)i.Value["defId"] == "carrierCleaner");
                var objects = new haxe.root.Array(new evtedor.battle.ObjectState
                {
                    id = int.Parse(cleaner.Key), def = "carrierCleaner", level = (int)cleaner.Value["level"], state = (string)cleaner.Value["state"]["stateId"],
                    x = (int)cleaner.Value["coords"]["x"], y = (int)cleaner.Value["coords"]["y"],
                });
                for (var i = 0; i < init.objects.length; i++)
                    objects.push(init.objects[i]);
                init.objects = objects;
                state = haxe.Serializer.run(init);
                battle = new JsonObject
                {
                    ["carrier"] = new JsonObject
                    {
                        ["defs"] = battleDefs, ["state"] = state, ["clanId"] = enemy["id"].DeepClone(), ["attackStage"] = stage,
                        ["level"] = enemy["map"]["items"]["1"]["level"].DeepClone(),
                    },
                };
            }
            else
            {
                var target = _world.FindPlayer(targetId);
                var wins = (int?)enemy["war"]["members"][targetId]?["winsCount"];
                if (target == null || wins == null)
                    return "NotAtWar";
                if (wins >= ((JsonArray)defs["clan"]["war"]["winPoints"]).Count)
                    return "MemberDefeated";
                string battleDefs, state;
                player.ClanBattle(defs, (JsonObject)target.State["map"], target.Self, (string)target.Self["primaryLocation"], squads, out battleDefs, out state);
                battle = new JsonObject
                {
                    ["clanMember"] = new JsonObject { ["defs"] = battleDefs, ["state"] = state, ["enemyId"] = targetId, ["attackStage"] = stage },
                };
            }
            Change(clan, new[] { "war", "members", player.UserId, "attacksLeft", stage }, left - 1);
            ChangeSelf(player, new[] { "self", "currentBattle" }, battle);
            return null;
        }

        /// <summary>
        /// The war's points multiplier at the enemy carrier's health: the highest of the defs'
        /// steps (clan.war.warPointsMultiplier) the health has come down to (fromHpPct), else the first.
        /// </summary>
        private static double Multiplier(int health, JsonNode defs)
        {
            var steps = (JsonArray)defs["clan"]["war"]["warPointsMultiplier"];
            var reached = steps.Where(s => health * 100 <= ((int?)s["fromHpPct"] ?? 0) * FullHealth).Select(s => (double)s["multiplier"]).ToList();
            return reached.Count > 0 ? reached.Max() : (double)steps[0]["multiplier"];
        }

        /// <summary>
        /// A war battle's end (result of the battle the member was given, self.currentBattle):
        /// the member's damage (the battle's damage dealt, in hundredths) and points at the war's
        /// multiplier; on the enemy carrier, its headquarters' health taken, a point a percent;
        /// on a member's base won, the base's next win points (clan.war.winPoints by its wins
        /// count), a defence counted when lost. Both clans' members get its report.
        /// </summary>
        public void EndWarBattle(Player player, JsonNode battle, evtedor.battle.ProcessResult result, JsonNode defs)
        {
            var clan = Get(player.ClanId);
            var war = clan?["war"];
            var enemy = war == null ? null : Get((string)war["enemyClanId"]);
            if (enemy == null)
                return;
            var member = war["members"][player.UserId];
            var multiplier = (double)war["multiplier"];
            var carrier = battle["carrier"];
            int points;
            JsonObject report;
            if (carrier != null)
            {
                var before = (int)war["enemyCarrierHealth"];
                var left = result.damage.exists(1) ? haxe.lang.Runtime.toInt(result.damage.@get(1)) : FullHealth;
                var health = System.Math.Max(0, before - (FullHealth - left));
                points = (int)(player.Context(defs).modules.clan.calcPointsForCarrierDamage(before / 100, health / 100) * multiplier);
                Change(clan, new[] { "war", "enemyCarrierHealth" }, health);
                Change(clan, new[] { "war", "multiplier" }, Multiplier(health, defs));
                Change(enemy, new[] { "war", "ownCarrierDestroyed" }, health == 0);
                report = new JsonObject { ["type"] = "clanWarBattleCarrier", ["victimName"] = enemy["name"].DeepClone(), ["targetMapId"] = enemy["map"]["id"].DeepClone() };
            }
            else
            {
                var targetId = (string)battle["clanMember"]["enemyId"];
                var target = enemy["war"]["members"][targetId];
                var wins = (int)target["winsCount"];
                points = result.victory ? (int)((int)defs["clan"]["war"]["winPoints"][wins] * multiplier) : 0;
                if (result.victory)
                    Change(enemy, new[] { "war", "members", targetId, "winsCount" }, wins + 1);
                else
                    Change(enemy, new[] { "war", "members", targetId, "successfullDefenceCount" }, (int)target["successfullDefenceCount"] + 1);
                var defender = _world.FindPlayer(targetId);
                report = new JsonObject { ["type"] = "clanWarBattleBase", ["victimName"] = defender.Name, ["targetMapId"] = defender.MapId };
            }
            var damage = result.damageDealt / 100;
            Change(clan, new[] { "war", "members", player.UserId, "warDamage" }, (int)member["warDamage"] + damage);
            Change(clan, new[] { "war", "members", player.UserId, "points" }, (int)member["points"] + points);
            report["time"] = World.Now();
            report["success"] = result.victory;
            report["canRevenge"] = false;
            report["aggressorClanId"] = clan["id"].DeepClone();
            report["aggressorId"] = player.UserId;
            report["aggressorName"] = player.Name;
            report["aggressorMapId"] = player.MapId;
            report["aggressorLevel"] = player.Context(defs).modules.player.getLevel((int?)player.Profile["exp"] ?? 0);
            report["aggressorRating"] = player.Profile["rating"]?.DeepClone() ?? 0;
            report["damage"] = damage;
            report["points"] = points;
            report["squads"] = new JsonArray();
            foreach (var side in new[] { clan, enemy })
                foreach (var memberId in ((JsonObject)side["members"]).Select(m => m.Key))
                    _world.FindPlayer(memberId)?.PendingServices.Add(_world.Service("addBattleReport", report.DeepClone()));
        }

        /// <summary>
        /// The war is over: the clan with more points (the members') won it, and takes from the
        /// other's bank the share of its carrier's health it took as its reward (unusedReward).
        /// Each clan counts the war and keeps its result; each member gets the clanWarComplete
        /// service, and its clanWarEnd report (its clan's side first) when it applies the result.
        /// </summary>
        private void EndWar(JsonObject clan, JsonObject enemy, JsonNode defs)
        {
            var warId = int.Parse((string)clan["war"]["uniqueId"]);
            var sides = new[] { clan, enemy };
            var infos = sides.Select(side => new JsonObject
            {
                ["warPoint"] = side["war"]["members"].AsObject().Sum(m => (int)m.Value["points"]),
                ["attackUsed"] = side["war"]["members"].AsObject().Sum(m => m.Value["attacksLeft"].AsObject().Sum(a => (int)defs["clan"]["war"]["stages"][a.Key]["attacks"] - (int)a.Value)),
                ["carrierDamage"] = FullHealth - (int)side["war"]["enemyCarrierHealth"],
                ["winRate"] = Get((string)side["war"]["enemyClanId"])["war"]["members"].AsObject().Sum(m => (int)m.Value["winsCount"]),
            }).ToArray();
            var rewards = new[] { new JsonObject(), new JsonObject() };
            for (var i = 0; i < 2; i++)
            {
                if ((int)infos[i]["warPoint"] <= (int)infos[1 - i]["warPoint"])
                    continue;
                foreach (var resource in ((JsonObject)sides[1 - i]["resources"]).ToList())
                {
                    var taken = (int)resource.Value * (int)infos[i]["carrierDamage"] / FullHealth;
                    if (taken == 0)
                        continue;
                    rewards[i][resource.Key] = taken;
                    Change(sides[1 - i], new[] { "resources", resource.Key }, (int)resource.Value - taken);
                }
            }
            for (var i = 0; i < 2; i++)
            {
                var won = (int)infos[i]["warPoint"] > (int)infos[1 - i]["warPoint"];
                var side = sides[i];
                Change(side, new[] { "war" }, null);
                Change(side, new[] { "warsTotal" }, (int)side["warsTotal"] + 1);
                if (won)
                    Change(side, new[] { "warsWon" }, (int)side["warsWon"] + 1);
                var unused = side["unusedReward"]?.DeepClone().AsObject() ?? new JsonObject();
                foreach (var reward in rewards[i])
                    unused[reward.Key] = ((int?)unused[reward.Key] ?? 0) + (int)reward.Value;
                if (unused.Count > 0)
                    Change(side, new[] { "unusedReward" }, unused);
                Change(side, new[] { "lastWarResultInfo" }, new JsonObject { ["warId"] = warId });
                foreach (var memberId in ((JsonObject)side["members"]).Select(m => m.Key))
                {
                    var member = _world.FindPlayer(memberId);
                    if (member == null)
                        continue;
                    member.PendingServices.Add(_world.Service("clanWarComplete", new JsonObject { ["warId"] = warId, ["success"] = won }));
                    _warEndReports[memberId] = _world.Service("addBattleReport", new JsonObject
                    {
                        ["type"] = "clanWarEnd", ["time"] = World.Now(), ["success"] = won, ["canRevenge"] = false, ["aggressorLevel"] = 0,
                        ["aggressorRating"] = 0, ["aggressorClanId"] = sides[1 - i]["id"].DeepClone(), ["aggressorName"] = sides[1 - i]["name"].DeepClone(),
                        ["targetMapId"] = side["map"]?["id"]?.DeepClone(), ["achieveResources"] = rewards[i].DeepClone(),
                        ["clanWarInfo1"] = infos[i].DeepClone(), ["clanWarInfo2"] = infos[1 - i].DeepClone(),
                    });
                }
            }
        }
    }
}
