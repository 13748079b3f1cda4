/*
 * Event codes with explicit numeric values, grouped by hundreds: session, loading and video offers
 * in the 30000s, purchases in the 30100s, hero and user progress in the 30200s, buildings in the
 * 30300s, global map and battles in the 30400s, tutorial at 30500, social actions in the 30700s,
 * and clan and guild actions in the 30800s. Because every value is set explicitly, reordering
 * members keeps their numbers, but editing a number changes what that member converts to.
 */
using lanvetor;
using Elravan.Common;
using Elravan.Utils;
using lanvetor.evtedor.gameData;
using Evtedor.Mellano.Events;
using Evtedor.Common;

namespace Evtedor.Mellano
{
    public enum MellanoEventType
    {
        /// <summary>
        /// Session lifecycle codes run from 30000 to 30005; 30006 and 30007 cover location and
        /// loading, and 30008 to 30012 cover video offers.
        /// </summary>
        SessionFirstInit = 30000,
        SessionFirstStart = 30001,
        SessionInit = 30002,
        SessionStart = 30003,
        SessionEnd = 30004,
        SessionError = 30005,
        LocationChange = 30006,
        LoadingProgress = 30007,
        VideoOffersSpawn = 30008,
        VideoOfferAvailible = 30009,
        VideoOfferWatchBegin = 30010,
        VideoOfferWatchCancel = 30011,
        VideoOfferWatchEnd = 30012,
        /// <summary>
        /// The purchase codes are 30101, 30102 and 30104; they do not depend on member position.
        /// </summary>
        PurchaseBucksShown = 30101,
        PurchaseDone = 30102,
        PurchaseBucksExit = 30104,
        /// <summary>
        /// Hero and user progress codes run contiguously from 30200 to 30206.
        /// </summary>
        HeroReveal = 30200,
        MedalReveal = 30201,
        HeroLevelup = 30202,
        HeroKilled = 30203,
        UserLevelup = 30204,
        HeroRankup = 30205,
        HeroPartReveal = 30206,
        BuildingPurchase = 30300,
        BuildingSpeedUp = 30301,
        BuildingAbort = 30302,
        BuildingUpgrade = 30303,
        UpgradeSpeedUp = 30305,
        UpgradeAbort = 30306,
        GlobalMapOpened = 30400,
        SectorOpen = 30401,
        BattleStart = 30402,
        BattleWon = 30403,
        BattleLose = 30404,
        OpponentChanged = 30405,
        GlobalMapCellOccupied = 30406,
        GlobalMapCellLost = 30407,
        HeroMineExposed = 30408,
        BattleBase = 30409,
        TutorialStageDone = 30500,
        ExplicitShown = 30700,
        ExplicitShared = 30701,
        RequestSent = 30702,
        Rate = 30703,
        FacebookMerge = 30704,
        RequestTaken = 30705,
        RateUs = 30706,
        AchievementUnlocked = 3600,
        TaskCompleted = 3601,
        TaskSkipped = 3602,
        ChestGained = 3603,
        LeagueRewardGained = 30604,
        ClanDonateLevelReached = 30605,
        /// <summary>
        /// Clan, chat and guild codes run contiguously from ClanCreated at 30800 to
        /// GuildJoinAcceptedByElder at 30820.
        /// </summary>
        ClanCreated = 30800,
        ClanJoin = 30801,
        ClanLeft = 30802,
        ChatComplaint = 30803,
        ChatHide = 30804,
        ChatBan = 30805,
        GuildJoinCand = 30806,
        GuildInviteUsed = 30807,
        GuildReqSpeedup = 30808,
        GuildTransferCand = 30809,
        GuildTransferDone = 30810,
        GuildContribution = 30811,
        GuildReqAttackAccept = 30812,
        GuildDeclineAttack = 30813,
        GuildQuit = 30814,
        GuildBossLancher = 30815,
        GuildCreatedSucc = 30816,
        GuildJoined = 30817,
        GuildJoinAcceptedByOwner = 30818,
        GuildJoinAcceptedAuto = 30819,
        GuildJoinAcceptedByElder = 30820
    }
}
