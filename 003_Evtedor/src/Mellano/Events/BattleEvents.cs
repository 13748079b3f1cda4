using System.Collections.Generic;
using Elravan.Common;
using Elravan.Resources;
using Elravan.Server;
using Evtedor.Battle;
using Elravan.SharedLogic;
using UnityEngine;
using Evtedor.SharedLogic;
#if !STANDALONE_MAGNUM_SERVER
#else
#endif


namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.BattleStart)]
    public class BattleStartEvent : TrackEventRequest, ISquadsDataProvider
    {
        [JsonFx.Json.JsonName("is_npc")]
        public bool IsNpc { get; set; }

        [JsonFx.Json.JsonName("base_level")]
        public int BaseLevel { get; set; }

        [JsonFx.Json.JsonName("base_defence_value")]
        public int BaseDefenseValue { get; set; }

        [JsonFx.Json.JsonName("attempt_num")]
        public int AttemptNum { get; set; }

        [JsonFx.Json.JsonName("hero1")]
        public string Hero1 { get; set; }

        [JsonFx.Json.JsonName("hero1_level")]
        public int Hero1Level { get; set; }

        [JsonFx.Json.JsonName("hero1_army")]
        public string Hero1Army { get; set; }

        [JsonFx.Json.JsonName("hero1_amt")]
        public int Hero1Amt { get; set; }

        [JsonFx.Json.JsonName("hero2")]
        public string Hero2 { get; set; }

        [JsonFx.Json.JsonName("hero2_level")]
        public int Hero2Level { get; set; }

        [JsonFx.Json.JsonName("hero2_army")]
        public string Hero2Army { get; set; }

        [JsonFx.Json.JsonName("hero2_amt")]
        public int Hero2Amt { get; set; }

        [JsonFx.Json.JsonName("hero3")]
        public string Hero3 { get; set; }

        [JsonFx.Json.JsonName("hero3_level")]
        public int Hero3Level { get; set; }

        [JsonFx.Json.JsonName("hero3_army")]
        public string Hero3Army { get; set; }

        [JsonFx.Json.JsonName("hero3_amt")]
        public int Hero3Amt { get; set; }

        [JsonFx.Json.JsonName("hero4")]
        public string Hero4 { get; set; }

        [JsonFx.Json.JsonName("hero4_level")]
        public int Hero4Level { get; set; }

        [JsonFx.Json.JsonName("hero4_army")]
        public string Hero4Army { get; set; }

        [JsonFx.Json.JsonName("hero4_amt")]
        public int Hero4Amt { get; set; }

        [JsonFx.Json.JsonName("object_type")]
        public string ObjectType { get; set; }

        [JsonFx.Json.JsonName("defence_user_id")]
        public string DefenceUserId { get; set; }

        [JsonFx.Json.JsonName("clanwar_id")]
        public string UniqueClanWarId { get; set; }

        [JsonFx.Json.JsonName("naval_id")]
        public string NavalId { get; set; }

        [JsonFx.Json.JsonName("naval_hq")]
        public int NavalHq { get; set; }

        [JsonFx.Json.JsonName("war_day")]
        public string WarDay { get; set; }

        [JsonFx.Json.JsonName("hero1_army_upgrade")]
        public int Hero1ArmyUpgrade { get; set; }

        [JsonFx.Json.JsonName("hero2_army_upgrade")]
        public int Hero2ArmyUpgrade { get; set; }

        [JsonFx.Json.JsonName("hero3_army_upgrade")]
        public int Hero3ArmyUpgrade { get; set; }

        [JsonFx.Json.JsonName("hero4_army_upgrade")]
        public int Hero4ArmyUpgrade { get; set; }

        [JsonFx.Json.JsonName("hero1_fusion")]
        public int Hero1Fusion { get; set; }

        [JsonFx.Json.JsonName("hero2_fusion")]
        public int Hero2Fusion { get; set; }

        [JsonFx.Json.JsonName("hero3_fusion")]
        public int Hero3Fusion { get; set; }

        [JsonFx.Json.JsonName("hero4_fusion")]
        public int Hero4Fusion { get; set; }

        [JsonFx.Json.JsonName("mana_amt")]
        public int ManaAmt { get; set; }

        public override string DDnaEventName()
        {
            return "missionStarted";
        }

        public override void AddDDnaParams(DeltaDNA.GameEvent gameEvent, ISharedLogic logic, Dictionary<string, string> extraParams)
        {
            gameEvent.AddParam("isTutorial", false);
            gameEvent.AddParam("missionName", DefenceUserId + "-" + IsNpc);

            AddAllParameters(gameEvent, new HashSet<string>
            {
                "hero1",
                "hero1level",
                "hero1army",
                "hero1amt",
                "hero2",
                "hero2level",
                "hero2army",
                "hero2amt",
                "hero3",
                "hero3level",
                "hero3army",
                "hero3amt",
                "hero4",
                "hero4level",
                "hero4army",
                "hero4amt",
                "hero1armyupgrade",
                "hero2armyupgrade",
                "hero3armyupgrade",
                "hero4armyupgrade",
                "hero1fusion",
                "hero2fusion",
                "hero3fusion",
                "hero4fusion"
            });

            gameEvent.AddParam("userXP", logic.Data.self.player.exp);
        }
    }

    [TalbenoEventType(MellanoEventType.BattleWon)]
    public class BattleWonEvent : TrackEventRequest, IBattleSkillData,IClanBattleEvent, ISquadsDataProvider
    {
        [JsonFx.Json.JsonName("is_npc")]
        public bool IsNpc { get; set; }

        [JsonFx.Json.JsonName("base_level")]
        public int BaseLevel { get; set; }

        [JsonFx.Json.JsonName("base_defence_value")]
        public int BaseDefenseValue { get; set; }

        [JsonFx.Json.JsonName("attempt_num")]
        public int AttemptNum { get; set; }

        [JsonFx.Json.JsonName("hero1")]
        public string Hero1 { get; set; }

        [JsonFx.Json.JsonName("hero1_level")]
        public int Hero1Level { get; set; }

        [JsonFx.Json.JsonName("hero1_army")]
        public string Hero1Army { get; set; }

        [JsonFx.Json.JsonName("hero1_amt")]
        public int Hero1Amt { get; set; }

        [JsonFx.Json.JsonName("hero2")]
        public string Hero2 { get; set; }

        [JsonFx.Json.JsonName("hero2_level")]
        public int Hero2Level { get; set; }

        [JsonFx.Json.JsonName("hero2_army")]
        public string Hero2Army { get; set; }

        [JsonFx.Json.JsonName("hero2_amt")]
        public int Hero2Amt { get; set; }

        [JsonFx.Json.JsonName("hero3")]
        public string Hero3 { get; set; }

        [JsonFx.Json.JsonName("hero3_level")]
        public int Hero3Level { get; set; }

        [JsonFx.Json.JsonName("hero3_army")]
        public string Hero3Army { get; set; }

        [JsonFx.Json.JsonName("hero3_amt")]
        public int Hero3Amt { get; set; }

        [JsonFx.Json.JsonName("hero4")]
        public string Hero4 { get; set; }

        [JsonFx.Json.JsonName("hero4_level")]
        public int Hero4Level { get; set; }

        [JsonFx.Json.JsonName("hero4_army")]
        public string Hero4Army { get; set; }

        [JsonFx.Json.JsonName("hero4_amt")]
        public int Hero4Amt { get; set; }

        [JsonFx.Json.JsonName("rating_amt")]
        public int RatingAmt { get; set; }

        [JsonFx.Json.JsonName("gold_amt")]
        public int GoldAmtReward { get; set; }

        [JsonFx.Json.JsonName("wood_amt")]
        public int WoodAmtReward { get; set; }

        [JsonFx.Json.JsonName("iron_amt")]
        public int IronAmtReward { get; set; }

        [JsonFx.Json.JsonName("oil_amt")]
        public int OilAmtReward { get; set; }

        [JsonFx.Json.JsonName("if_chest_drop")]
        public bool IfChestDrop { get; set; }

        [JsonFx.Json.JsonName("object_type")]
        public string ObjectType { get; set; }

        [JsonFx.Json.JsonName("defence_user_id")]
        public string DefenceUserId { get; set; }

        [JsonFx.Json.JsonName("clanwar_id")]
        public string UniqueClanWarId { get; set; }

        [JsonFx.Json.JsonName("naval_id")]
        public string NavalId { get; set; }

        [JsonFx.Json.JsonName("naval_hq")]
        public int NavalHq { get; set; }

        [JsonFx.Json.JsonName("war_day")]
        public string WarDay { get; set; }

        [JsonFx.Json.JsonName("war_points")]
        public int WarPoints { get; set; }

        [JsonFx.Json.JsonName("destroy_progress")]
        public float DestroyProgress { get; set; }

        [JsonFx.Json.JsonName("hero1_army_upgrade")]
        public int Hero1ArmyUpgrade { get; set; }

        [JsonFx.Json.JsonName("hero2_army_upgrade")]
        public int Hero2ArmyUpgrade { get; set; }

        [JsonFx.Json.JsonName("hero3_army_upgrade")]
        public int Hero3ArmyUpgrade { get; set; }

        [JsonFx.Json.JsonName("hero4_army_upgrade")]
        public int Hero4ArmyUpgrade { get; set; }

        [JsonFx.Json.JsonName("hero1_fusion")]
        public int Hero1Fusion { get; set; }

        [JsonFx.Json.JsonName("hero2_fusion")]
        public int Hero2Fusion { get; set; }

        [JsonFx.Json.JsonName("hero3_fusion")]
        public int Hero3Fusion { get; set; }

        [JsonFx.Json.JsonName("hero4_fusion")]
        public int Hero4Fusion { get; set; }

        [JsonFx.Json.JsonName("mana_amt")]
        public int ManaAmt { get; set; }

        [JsonFx.Json.JsonName("artillery_amt")]
        public int ArtilleryAmt { get; set; }

        [JsonFx.Json.JsonName("artillery_level")]
        public int ArtilleryLevel { get; set; }

        [JsonFx.Json.JsonName("napalm_amt")]
        public int NapalmAmt { get; set; }

        [JsonFx.Json.JsonName("napalm_level")]
        public int NapalmLevel { get; set; }

        [JsonFx.Json.JsonName("freeze_amt")]
        public int FreezeAmt { get; set; }

        [JsonFx.Json.JsonName("freeze_level")]
        public int FreezeLevel { get; set; }

        [JsonFx.Json.JsonName("medkit_amt")]
        public int MedkitAmt { get; set; }

        [JsonFx.Json.JsonName("medkit_level")]
        public int MedkitLevel { get; set; }

        [JsonFx.Json.JsonName("flare_amt_one")]
        public int FlareAmtOne { get; set; }

        [JsonFx.Json.JsonName("flare_amt_all")]
        public int FlareAmtAll { get; set; }

        [JsonFx.Json.JsonName("flare_level")]
        public int FlareLevel { get; set; }

        [JsonFx.Json.JsonName("smoke_amt")]
        public int SmokeAmt { get; set; }

        [JsonFx.Json.JsonName("smoke_level")]
        public int SmokeLevel { get; set; }

        [JsonFx.Json.JsonName("enrage_amt")]
        public int EnrageAmt { get; set; }

        [JsonFx.Json.JsonName("enrage_level")]
        public int EnrageLevel { get; set; }

        [JsonFx.Json.JsonName("paratroopers_amt")]
        public int ParatroopersAmt { get; set; }

        [JsonFx.Json.JsonName("paratrooper_level")]
        public int ParatrooperLevel { get; set; }

        public override string DDnaEventName()
        {
            return "missionCompleted";
        }

        public override void AddDDnaParams(DeltaDNA.GameEvent gameEvent, ISharedLogic logic, Dictionary<string, string> extraParams)
        {
            gameEvent.AddParam("isTutorial", false);
            gameEvent.AddParam("missionName", DefenceUserId + "-" + IsNpc);

            AddAllParameters(gameEvent, new HashSet<string>
            {
                "hero1",
                "hero1level",
                "hero1army",
                "hero1amt",
                "hero2",
                "hero2level",
                "hero2army",
                "hero2amt",
                "hero3",
                "hero3level",
                "hero3army",
                "hero3amt",
                "hero4",
                "hero4level",
                "hero4army",
                "hero4amt",
                "hero1armyupgrade",
                "hero2armyupgrade",
                "hero3armyupgrade",
                "hero4armyupgrade",
                "hero1fusion",
                "hero2fusion",
                "hero3fusion",
                "hero4fusion",
                "artilleryamt",
                "artillerylevel",
                "artillerylevel",
                "napalmamt",
                "napalmlevel",
                "freezeamt",
                "freezelevel",
                "medkitamt",
                "medkitlevel",
                "flareamtone",
                "flareamtall",
                "flarelevel",
                "smokeamt",
                "smokelevel",
                "enrageamt",
                "enragelevel",
                "paratroopersamt",
                "paratrooperlevel",
                "ifchestdrop",
                "ratingamt",
                "goldamtreward",
                "woodamtreward",
                "ironamtreward",
                "oilamtreward",
                "warpoints",
                "destroyprogress",
            });

            gameEvent.AddParam("userXP", logic.Data.self.player.exp);
            gameEvent.AddParam("destroyProgress", (int)(DestroyProgress * 100f));

            var productParams = new DeltaDNA.Params().AddParam("rewardName", "WonReward"); // reward params
            var productStub = new DeltaDNA.Product();
            productStub.AddItem("warPoints", "warPoints", WarPoints);

            if(!string.IsNullOrEmpty(ObjectType))
            {
                productStub.AddItem(ObjectType, "objectType", 1);
            }

            if(IfChestDrop)
            {
                productStub.AddItem("chest", "chest", 1);
            }

            productStub.AddItem("rating", "rating", RatingAmt);
            productStub.AddVirtualCurrency("gold", "GRIND", GoldAmtReward);
            productStub.AddVirtualCurrency("wood", "GRIND", WoodAmtReward);
            productStub.AddVirtualCurrency("iron", "GRIND", IronAmtReward);
            productStub.AddVirtualCurrency("oil", "GRIND", OilAmtReward);
            productParams.AddParam("rewardProducts", productStub);

            gameEvent.AddParam("reward", productParams);
        }
    }


    [TalbenoEventType(MellanoEventType.BattleLose)]
    public class BattleLoseEvent : TrackEventRequest, IBattleSkillData,IClanBattleEvent,ISquadsDataProvider
    {
        [JsonFx.Json.JsonName("is_npc")]
        public bool IsNpc { get; set; }

        [JsonFx.Json.JsonName("base_level")]
        public int BaseLevel { get; set; }

        [JsonFx.Json.JsonName("base_defence_value")]
        public int BaseDefenseValue { get; set; }

        [JsonFx.Json.JsonName("attempt_num")]
        public int AttemptNum { get; set; }

        [JsonFx.Json.JsonName("hero1")]
        public string Hero1 { get; set; }

        [JsonFx.Json.JsonName("hero1_level")]
        public int Hero1Level { get; set; }

        [JsonFx.Json.JsonName("hero1_army")]
        public string Hero1Army { get; set; }

        [JsonFx.Json.JsonName("hero1_amt")]
        public int Hero1Amt { get; set; }

        [JsonFx.Json.JsonName("hero2")]
        public string Hero2 { get; set; }

        [JsonFx.Json.JsonName("hero2_level")]
        public int Hero2Level { get; set; }

        [JsonFx.Json.JsonName("hero2_army")]
        public string Hero2Army { get; set; }

        [JsonFx.Json.JsonName("hero2_amt")]
        public int Hero2Amt { get; set; }

        [JsonFx.Json.JsonName("hero3")]
        public string Hero3 { get; set; }

        [JsonFx.Json.JsonName("hero3_level")]
        public int Hero3Level { get; set; }

        [JsonFx.Json.JsonName("hero3_army")]
        public string Hero3Army { get; set; }

        [JsonFx.Json.JsonName("hero3_amt")]
        public int Hero3Amt { get; set; }

        [JsonFx.Json.JsonName("hero4")]
        public string Hero4 { get; set; }

        [JsonFx.Json.JsonName("hero4_level")]
        public int Hero4Level { get; set; }

        [JsonFx.Json.JsonName("hero4_army")]
        public string Hero4Army { get; set; }

        [JsonFx.Json.JsonName("hero4_amt")]
        public int Hero4Amt { get; set; }

        [JsonFx.Json.JsonName("object_type")]
        public string ObjectType { get; set; }

        [JsonFx.Json.JsonName("defence_user_id")]
        public string DefenceUserId { get; set; }

        [JsonFx.Json.JsonName("clanwar_id")]
        public string UniqueClanWarId { get; set; }

        [JsonFx.Json.JsonName("war_day")]
        public string WarDay { get; set; }

        [JsonFx.Json.JsonName("war_points")]
        public int WarPoints { get; set; }

        [JsonFx.Json.JsonName("naval_id")]
        public string NavalId { get; set; }

        [JsonFx.Json.JsonName("naval_hq")]
        public int NavalHq { get; set; }

        [JsonFx.Json.JsonName("destroy_progress")]
        public float DestroyProgress { get; set; }

        [JsonFx.Json.JsonName("hero1_army_upgrade")]
        public int Hero1ArmyUpgrade { get; set; }

        [JsonFx.Json.JsonName("hero2_army_upgrade")]
        public int Hero2ArmyUpgrade { get; set; }

        [JsonFx.Json.JsonName("hero3_army_upgrade")]
        public int Hero3ArmyUpgrade { get; set; }

        [JsonFx.Json.JsonName("hero4_army_upgrade")]
        public int Hero4ArmyUpgrade { get; set; }

        [JsonFx.Json.JsonName("hero1_fusion")]
        public int Hero1Fusion { get; set; }

        [JsonFx.Json.JsonName("hero2_fusion")]
        public int Hero2Fusion { get; set; }

        [JsonFx.Json.JsonName("hero3_fusion")]
        public int Hero3Fusion { get; set; }

        [JsonFx.Json.JsonName("hero4_fusion")]
        public int Hero4Fusion { get; set; }

        [JsonFx.Json.JsonName("mana_amt")]
        public int ManaAmt { get; set; }

        [JsonFx.Json.JsonName("artillery_amt")]
        public int ArtilleryAmt { get; set; }

        [JsonFx.Json.JsonName("artillery_level")]
        public int ArtilleryLevel { get; set; }

        [JsonFx.Json.JsonName("napalm_amt")]
        public int NapalmAmt { get; set; }

        [JsonFx.Json.JsonName("napalm_level")]
        public int NapalmLevel { get; set; }

        [JsonFx.Json.JsonName("freeze_amt")]
        public int FreezeAmt { get; set; }

        [JsonFx.Json.JsonName("freeze_level")]
        public int FreezeLevel { get; set; }

        [JsonFx.Json.JsonName("medkit_amt")]
        public int MedkitAmt { get; set; }

        [JsonFx.Json.JsonName("medkit_level")]
        public int MedkitLevel { get; set; }

        [JsonFx.Json.JsonName("flare_amt_one")]
        public int FlareAmtOne { get; set; }

        [JsonFx.Json.JsonName("flare_amt_all")]
        public int FlareAmtAll { get; set; }

        [JsonFx.Json.JsonName("flare_level")]
        public int FlareLevel { get; set; }

        [JsonFx.Json.JsonName("smoke_amt")]
        public int SmokeAmt { get; set; }

        [JsonFx.Json.JsonName("smoke_level")]
        public int SmokeLevel { get; set; }

        [JsonFx.Json.JsonName("enrage_amt")]
        public int EnrageAmt { get; set; }

        [JsonFx.Json.JsonName("enrage_level")]
        public int EnrageLevel { get; set; }

        [JsonFx.Json.JsonName("paratroopers_amt")]
        public int ParatroopersAmt { get; set; }

        [JsonFx.Json.JsonName("paratrooper_level")]
        public int ParatrooperLevel { get; set; }

        public override string DDnaEventName()
        {
            return "missionFailed";
        }

        public override void AddDDnaParams(DeltaDNA.GameEvent gameEvent, ISharedLogic logic, Dictionary<string, string> extraParams)
        {
            gameEvent.AddParam("isTutorial", false).AddParam("missionName", DefenceUserId + "-" + IsNpc);

            AddAllParameters(gameEvent, new HashSet<string>
            {
                "hero1",
                "hero1level",
                "hero1army",
                "hero1amt",
                "hero2",
                "hero2level",
                "hero2army",
                "hero2amt",
                "hero3",
                "hero3level",
                "hero3army",
                "hero3amt",
                "hero4",
                "hero4level",
                "hero4army",
                "hero4amt",
                "hero1armyupgrade",
                "hero2armyupgrade",
                "hero3armyupgrade",
                "hero4armyupgrade",
                "hero1fusion",
                "hero2fusion",
                "hero3fusion",
                "hero4fusion",
                "artilleryamt",
                "artillerylevel",
                "artillerylevel",
                "napalmamt",
                "napalmlevel",
                "freezeamt",
                "freezelevel",
                "medkitamt",
                "medkitlevel",
                "flareamtone",
                "flareamtall",
                "flarelevel",
                "smokeamt",
                "smokelevel",
                "enrageamt",
                "enragelevel",
                "paratroopersamt",
                "paratrooperlevel",
                "ifchestdrop",
                "ratingamt",
                "goldamtreward",
                "woodamtreward",
                "ironamtreward",
                "oilamtreward",
                "warpoints",
                "destroyprogress",
            });
            gameEvent.AddParam("destroyProgress", (int)(DestroyProgress*100f));
            gameEvent.AddParam("terminationReason", DestroyProgress.ToString());
        }
    }
}
