/*
 * Gives each test a fresh evtedor.Context built the way the game builds one. LoadData finds and
 * parses the data files, and NewContext lets a test change the raw defs before they are patched
 * and set, then initialises the context with the new player's state. Execute sends one command at
 * a time with consecutive ids, Get reads the context's storage along a path of keys, and Error
 * captures the message of the HaxeException a refused command throws. The times passed to Execute
 * only grow within a test and are in milliseconds, as the training figures show.
 */
using System;
using System.IO;
using Xunit;

namespace Evtedor.Tests
{
    // The shared logic's modules and service handlers, run through Commands as the game context
    // runs them, on the shipped defs and new player's state (with the defs a job needs added).
    public class ModulesTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so ids start again from 1 in every test.
        /// </summary>
        private int _commandId;

        /// <summary>
        /// Walks up from the test binaries' folder until stubs/GameServer/data holds the file. If
        /// no ancestor has it, the walk goes past the root and dir.FullName throws
        /// NullReferenceException.
        /// </summary>
        private static object LoadData(string name)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", "GameServer", "data", name)))
            {
                dir = dir.Parent;
            }
            return haxe.Json.parse(File.ReadAllText(Path.Combine(dir.FullName, "stubs", "GameServer", "data", name)));
        }

        /// <summary>
        /// The dotted path is walked with Reflect.field for every part but the last, and the last
        /// part is set to the parsed JSON: "ads.adContentOptions" reads defs.ads and replaces its
        /// adContentOptions. Each part before the last must already exist.
        /// </summary>
        private static void Set(object root, string path, string json)
        {
            var parts = path.Split('.');
            for (var i = 0; i < parts.Length - 1; i++)
            {
                root = haxe.root.Reflect.field(root, parts[i]);
            }
            haxe.root.Reflect.setField(root, parts[parts.Length - 1], haxe.Json.parse(json));
        }

        /// <summary>
        /// Changes go into the raw defs before getPatchedDefs, so they pass through the same
        /// patching as the shipped defs, and the patched result is both set on the context and
        /// given to init.
        /// </summary>
        private evtedor.Context NewContext(Action<object> patchDefs = null)
        {
            var defs = LoadData("defs.json");
            patchDefs?.Invoke(defs);
            // The callback the context is built with discards whatever it is passed.
            var context = new evtedor.Context(s => { });
            var patched = context.getPatchedDefs(defs, new string[0]);
            context.setDefs(patched);
            context.init(LoadData("state.json"), patched, new haxe.root.Array());
            return context;
        }

        private object Execute(evtedor.Context context, double time, string name, params object[] args)
        {
            // The id sent is one past the last, and the counter moves only after execute returns.
            // The first command gets 1, and a command that throws leaves its id to the next
            // command.
            var result = context.execute(_commandId + 1, time, name, new haxe.root.Array(args));
            _commandId++;
            return result;
        }

        /// <summary>
        /// The keys become a haxe Array for storage._get, and the tests rely on it giving null for
        /// an entry that isn't there.
        /// </summary>
        private static object Get(evtedor.Context context, params object[] path)
        {
            return context.storage._get(new haxe.root.Array(path));
        }

        private static int Resource(evtedor.Context context, string name)
        {
            // Storage values are dynamic, so Runtime.toInt converts them before they are compared.
            return haxe.lang.Runtime.toInt(Get(context, "self", "player", "resources", name));
        }

        private static string Error(Action action)
        {
            // Fails the test when nothing is thrown. The exception's payload is expected to be the
            // rules' message string, and the cast throws if it is anything else.
            return (string)Assert.Throws<haxe.lang.HaxeException>(action).obj;
        }

        [Fact]
        public void ADailyQuestDoneByBuildingGivesItsRewardOnce()
        {
            var context = NewContext();
            // Buys and finishes a training ground; the later commands address the new building as
            // map item 5.
            Execute(context, 1000, "buyMapItemInSlot", "trainingGround", "slot1", false);
            Execute(context, 11000, "finishMapItemBuilding", 5);
            // Finishing the building counted once toward buildQuest.
            Assert.Equal(1, haxe.lang.Runtime.toInt(Get(context, "self", "dailyQuests", "buildQuest", "count")));

            int gold = Resource(context, "gold");
            var result = Execute(context, 12000, "collectDailyQuestReward", "buildQuest");
            // The reward is 200 gold; it is added to the balance and also reported in the
            // command's result under result.resource.amount.
            Assert.Equal(gold + 200, Resource(context, "gold"));
            Assert.Equal(200, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(haxe.root.Reflect.field(haxe.root.Reflect.field(result, "result"), "resource"), "amount")));

            // Collecting the same reward a second time is refused by the rules with an error.
            Assert.EndsWith("уже получена", Error(() => Execute(context, 13000, "collectDailyQuestReward", "buildQuest")));
            Execute(context, 14000, "removeFinishedQuest", "buildQuest");
            // removeFinishedQuest deletes the quest's entry entirely.
            Assert.Null(Get(context, "self", "dailyQuests", "buildQuest"));
        }

        [Fact]
        public void OpeningAChestGivesItsRewardsAndUsesIt()
        {
            var context = NewContext();
            Execute(context, 1000, "openChest", "woodenChest");

            // Opening uses up the new player's only wooden chest and gives one of each book.
            Assert.Null(Get(context, "self", "chests", "woodenChest"));
            Assert.Equal(1, haxe.lang.Runtime.toInt(Get(context, "self", "heroBoostConsumables", "xpBook")));
            Assert.Equal(1, haxe.lang.Runtime.toInt(Get(context, "self", "heroBoostConsumables", "bigXpBook")));
        }

        [Fact]
        public void AWatchedVideoOfferGivesItsPrizePackWhenTaken()
        {
            var context = NewContext(defs =>
            {
                // pack1 holds a guaranteed 50 gold and a chest prize of weight 1 that gives two
                // wooden chests.
                Set(defs, "prizePacks", "{\"pack1\":{\"prizes\":[{\"isGuaranteed\":true,\"isHidden\":false,\"randomWeight\":0,\"reward\":{\"choice\":{\"resource\":{\"id\":\"gold\",\"count\":50}}}},{\"isGuaranteed\":false,\"isHidden\":false,\"randomWeight\":1,\"reward\":{\"choice\":{\"chest\":{\"id\":\"woodenChest\",\"count\":2}}}}]}}");
                Set(defs, "videoOfferPrizePacks", "[\"pack1\"]");
                // This is the "boat" ad the commands below name, with a 60000 cooldown.
                Set(defs, "ads.adContentOptions", "[{\"id\":\"boat\",\"rewardResource\":\"\",\"rewardCount\":0,\"parameters\":{\"cooldown\":60000}}]");
            });
            // Preprocessing stores both of pack1's prizes ahead of the video.
            Execute(context, 1000, "preprocessPrizePack", "pack1");
            Assert.Equal(2, ((haxe.root.Array)Get(context, "self", "preprocessedPrizes", "pack1")).length);
            Execute(context, 2000, "startWatchVideo", "boat");
            // The ad reward only stores the two prizes as pending, and gold stays at the new
            // player's 1500 until they are taken.
            Execute(context, 3000, "receiveAdReward", "boat", null);
            Assert.Equal(2, ((haxe.root.Array)Get(context, "self", "videoOfferRewards")).length);
            Assert.Equal(1500, Resource(context, "gold"));

            Execute(context, 4000, "receiveVideoOfferReward", "boat");
            // Taking them pays out: gold is 1500 + 50 = 1550 and wooden chests are 1 + 2 = 3, and
            // both pending lists are cleared.
            Assert.Equal(1550, Resource(context, "gold"));
            Assert.Equal(3, haxe.lang.Runtime.toInt(Get(context, "self", "chests", "woodenChest")));
            Assert.Equal(1, haxe.lang.Runtime.toInt(Get(context, "self", "videoOffersViewCount")));
            Assert.Null(Get(context, "self", "videoOfferRewards"));
            Assert.Null(Get(context, "self", "preprocessedPrizes", "pack1"));
        }

        [Fact]
        public void AHeroRewardWithABoostAddsTheHeroAtThatBoost()
        {
            var context = NewContext(defs =>
            {
                // A hero the new player hasn't got, as its reward.
                var heroes = haxe.root.Reflect.field(defs, "heroes");
                // hero3 shares hero2's def, so it is a hero that exists in the defs but not in the
                // new player's state.
                haxe.root.Reflect.setField(heroes, "hero3", haxe.root.Reflect.field(heroes, "hero2"));
                // The registration reward for userCount 0 is hero3 at level 2 with fusionCounter
                // 1.
                Set(defs, "invites.byCount", "[{\"userCount\":0,\"reward\":{\"hero\":{\"id\":\"hero3\",\"boost\":{\"level\":2,\"fusionCounter\":1}}}}]");
            });
            Execute(context, 1000, "claimRegisterReward", 0);
            Assert.Equal(2, haxe.lang.Runtime.toInt(Get(context, "self", "heroes", "hero3", "level")));
            Assert.Equal(1, haxe.lang.Runtime.toInt(Get(context, "self", "heroes", "hero3", "fusionCounter")));
        }

        [Fact]
        public void ACreatedClanIsAskedOfTheServerAndPaidWhenItsServiceComes()
        {
            var context = NewContext(defs => Set(defs, "clan.creationCost", "{\"gold\":1000}"));
            // The command's changes end with a CreateService change that asks the server for
            // createClan.
            var changes = (haxe.root.Array)haxe.root.Reflect.field(Execute(context, 1000, "createClan", "Wolves", "", true, 1, 0, 2, false), "changes");
            var request = (elravan.core.Change)changes[changes.length - 1];
            Assert.Equal("CreateService", request.getTag());
            Assert.Equal("createClan", request.@params[0]);
            // Nothing is paid while the clan is only being asked for, so gold is still 1500.
            Assert.Equal(1500, Resource(context, "gold"));

            // The server's answer arrives as a service, which the two commands below store and
            // then use.
            context.addServices((haxe.root.Array)haxe.Json.parse("[{\"id\":\"createClan_1\",\"type\":\"createClan\",\"data\":{\"result\":{\"clan\":{\"id\":\"clan7\",\"name\":\"Wolves\"},\"spendReal\":false}}}]"));
            Execute(context, 2000, "storeServices");
            Execute(context, 3000, "useServiceResult", "createClan_1");
            Assert.Equal("clan7", Get(context, "self", "clanId"));
            Assert.Equal("leader", Get(context, "self", "clanRole"));
            // Using the result makes the player leader of clan7 and only now takes the 1000 gold,
            // 1500 - 1000 = 500; the service entry is removed.
            Assert.Equal(500, Resource(context, "gold"));
            Assert.Null(Get(context, "self", "services", "createClan_1"));
        }

        [Fact]
        public void AnAttackOnTheBaseFromTheBatchResponseCostsItsLossesAndLeavesAReport()
        {
            var context = NewContext();
            // A battleResult service reports that the base lost 300 gold and carries a defence
            // report.
            context.addServices((haxe.root.Array)haxe.Json.parse("[{\"id\":\"battleResult_5\",\"type\":\"battleResult\",\"data\":{\"lostResources\":{\"gold\":300},\"lostRating\":0,\"battleReport\":{\"type\":\"defence\",\"cellId\":\"c1\",\"viewed\":false}}}]"));
            Execute(context, 1000, "storeServices");
            Execute(context, 2000, "useServiceResult", "battleResult_5");

            // Gold is 1500 - 300 = 1200.
            Assert.Equal(1200, Resource(context, "gold"));
            // The report is stored under the key "1".
            Assert.Equal("defence", Get(context, "self", "battleReports", "1", "type"));
            // Reports are marked as viewed by their type.
            Execute(context, 3000, "markReportsAsViewed", new haxe.root.Array(new object[] { "defence" }));
            Assert.Equal(true, Get(context, "self", "battleReports", "1", "viewed"));
        }

        /// <summary>
        /// Builds a context where the training ground is built as map item 5 and a tank recruitment
        /// started on it at 12 s.
        /// </summary>
        private evtedor.Context TrainingTanks()
        {
            var context = NewContext();
            Execute(context, 1000, "buyMapItemInSlot", "trainingGround", "slot1", false);
            Execute(context, 11000, "finishMapItemBuilding", 5);
            Execute(context, 12000, "recruitUnits", 5, "tank", false, false);
            return context;
        }

        [Fact]
        public void RecruitedTanksTrainOnTheGroundAndJoinTheSquadWhenItsTrainingEnds()
        {
            var context = TrainingTanks();
            // Ten tanks fit, 50 gold and 10 s each: the ground trains until 112 s.
            Assert.Equal("training", Get(context, "map", "items", "5", "state", "stateId"));
            // The 12000 start plus ten tanks at 10000 each gives 112000.
            Assert.Equal(112000, haxe.lang.Runtime.toInt(Get(context, "map", "items", "5", "state", "endTime")));
            Assert.Equal(10, haxe.lang.Runtime.toInt(Get(context, "self", "squads", "5", "units", "trainingCount")));
            Assert.Equal(800, Resource(context, "gold"));

            // An update at exactly the end time finishes the training, and the ten tanks move from
            // trainingCount to count.
            Execute(context, 112000, "updateUnits", 5);
            Assert.Equal("idle", Get(context, "map", "items", "5", "state", "stateId"));
            Assert.Equal(10, haxe.lang.Runtime.toInt(Get(context, "self", "squads", "5", "units", "count")));
            Assert.Null(Get(context, "self", "squads", "5", "units", "trainingCount"));
        }

        [Fact]
        public void ASpedUpTrainingPaysGemsForTheTimeLeftAndEndsAtOnce()
        {
            var context = TrainingTanks();
            // 90 s left, past the free minute: a gem.
            Execute(context, 22000, "speedUpTraining", 5);
            // Gems go from the new player's 20 to 19, and the training ends at once.
            Assert.Equal(19, Resource(context, "real"));
            Assert.Equal("idle", Get(context, "map", "items", "5", "state", "stateId"));
            Assert.Equal(10, haxe.lang.Runtime.toInt(Get(context, "self", "squads", "5", "units", "count")));
            // With nothing training any more, a second speed-up is refused.
            Assert.Equal("Отряд 5 не обучается", Error(() => Execute(context, 23000, "speedUpTraining", 5)));
        }

        [Fact]
        public void AQuestRewardIsRefusedUntilTheQuestIsDone()
        {
            var context = NewContext();
            // Collecting before the quest is done is refused and pays nothing, so gold stays at
            // 1500.
            Assert.Equal("Квест buildQuest не выполнен", Error(() => Execute(context, 1000, "collectDailyQuestReward", "buildQuest")));
            Assert.Equal(1500, Resource(context, "gold"));
        }

        [Fact]
        public void WhatCostsMoreGemsThanThePlayerHasIsRefused()
        {
            // Clan creation is made to cost 100 gems, more than the new player's 20.
            var context = NewContext(defs => Set(defs, "clan.creationCost", "{\"real\":100}"));
            Assert.Equal("Недостаточно ресурсов", Error(() => Execute(context, 1000, "buyChest", "woodenChest")));
            Assert.Equal("Недостаточно ресурсов", Error(() => Execute(context, 1000, "createClan", "Wolves", "", true, 1, 0, 2, true)));
            // Both refusals leave the state untouched: gems stay at 20 and no chest is added.
            Assert.Equal(20, Resource(context, "real"));
            Assert.Equal(1, haxe.lang.Runtime.toInt(Get(context, "self", "chests", "woodenChest")));
        }
    }
}
