/*
 * Defines why a resource amount changed, as Haxe runtime enums in which an integer index selects a
 * name in __hx_constructs. A ResourceChangeReason case either carries arguments and is built fresh
 * by a static factory on every call, or has none and exists as one shared static instance with
 * null params. BattleVictory and InviteReward take cases of the two plain enums at the bottom,
 * BattleVictoryType and InviteRewardType. getTag on any of them returns the name stored at its
 * index, so the index each case passes and the order of names in its __hx_constructs array must
 * stay aligned.
 */
using haxe.lang;
using System;

namespace evtedor
{
    /// <summary>
    /// Parameterised enum: the index picks the case, and the params array holds that case's
    /// arguments in the order the factory lists them.
    /// </summary>
    public class ResourceChangeReason : ParamEnum
    {
        /// <summary>
        /// The index must be a valid position in __hx_constructs or getTag throws
        /// IndexOutOfRangeException. params is null for cases without arguments.
        /// </summary>
        public ResourceChangeReason(int index, object[] @params) : base(index, @params) { }
        
        /// <summary>
        /// Holds 51 names for indices 0 to 50. A new case must be appended here and given the next
        /// index, because reordering would change the tag of every existing value.
        /// </summary>
        public static readonly string[] __hx_constructs = new string[]{"PlayerFlagSetup", "MapItemBuildStart", "MapItemBuildAbort", "MapItemBuildSpeedup", "MapItemBuildComplete", "MapItemUpgradeStart", "MapItemUpgradeInstant", "MapItemUpgradeAbort", "MapItemUpgradeSpeedup", "MapItemUpgradeComplete", "MapItemCollect", "ObstacleClear", "AchievementCollect", "UnitRecruitStart", "UnitRecruitInstant", "UnitRecruitAbort", "UnitRecruitSpeedup", "ResearchStart", "ResearchInstant", "ResearchAbort", "ResearchSpeedup", "ResearchComplete", "PaymentService", "Offer", "BattleStart", "BattleVictory", "BattleLossApply", "CellOpen", "KeyItemRepairStart", "KeyItemRepairSpeedup", "TributeCollect", "ChestBuy", "DailyQuestRewardCollect", "HeroTombCollect", "HeroBoost", "HeroDeathSpeedup", "BuffActivate", "InviteReward", "FacebookReward", "Tournament", "Tutorial", "VideoOfferReward", "ClanCreate", "ClanDonate", "ClanSquadRecruit", "ClanWarReward", "ClanPerkResearchSpeedup", "ClanFactorySpeedup", "ClanMapItemBuildSpeedup", "ClanMapItemUpgradeSpeedup", "InboxReward"};
        
        /// <summary>
        /// Each factory allocates a new instance with a one-element params array, so two calls with
        /// the same defId return distinct objects.
        /// </summary>
        public static ResourceChangeReason PlayerFlagSetup(string defId)
        {
            return new ResourceChangeReason(0, new object[]{defId});
        }
        
        public static ResourceChangeReason MapItemBuildStart(string defId)
        {
            return new ResourceChangeReason(1, new object[]{defId});
        }
        
        public static ResourceChangeReason MapItemBuildAbort(string defId)
        {
            return new ResourceChangeReason(2, new object[]{defId});
        }
        
        public static ResourceChangeReason MapItemBuildSpeedup(string defId)
        {
            return new ResourceChangeReason(3, new object[]{defId});
        }
        
        public static ResourceChangeReason MapItemBuildComplete(string defId)
        {
            return new ResourceChangeReason(4, new object[]{defId});
        }
        
        public static ResourceChangeReason MapItemUpgradeStart(string defId)
        {
            return new ResourceChangeReason(5, new object[]{defId});
        }
        
        public static ResourceChangeReason MapItemUpgradeInstant(string defId)
        {
            return new ResourceChangeReason(6, new object[]{defId});
        }
        
        public static ResourceChangeReason MapItemUpgradeAbort(string defId)
        {
            return new ResourceChangeReason(7, new object[]{defId});
        }
        
        public static ResourceChangeReason MapItemUpgradeSpeedup(string defId)
        {
            return new ResourceChangeReason(8, new object[]{defId});
        }
        
        public static ResourceChangeReason MapItemUpgradeComplete(string defId)
        {
            return new ResourceChangeReason(9, new object[]{defId});
        }
        
        public static ResourceChangeReason MapItemCollect(string defId)
        {
            return new ResourceChangeReason(10, new object[]{defId});
        }
        
        public static ResourceChangeReason ObstacleClear(string defId)
        {
            return new ResourceChangeReason(11, new object[]{defId});
        }
        
        /// <summary>
        /// From here on, the single argument is an achievement, unit, research, product or offer id
        /// instead of a defId. It is still stored as one string.
        /// </summary>
        public static ResourceChangeReason AchievementCollect(string achievementId)
        {
            return new ResourceChangeReason(12, new object[]{achievementId});
        }
        
        public static ResourceChangeReason UnitRecruitStart(string unitId)
        {
            return new ResourceChangeReason(13, new object[]{unitId});
        }
        
        public static ResourceChangeReason UnitRecruitInstant(string unitId)
        {
            return new ResourceChangeReason(14, new object[]{unitId});
        }
        
        public static ResourceChangeReason UnitRecruitAbort(string unitId)
        {
            return new ResourceChangeReason(15, new object[]{unitId});
        }
        
        public static ResourceChangeReason UnitRecruitSpeedup(string unitId)
        {
            return new ResourceChangeReason(16, new object[]{unitId});
        }
        
        public static ResourceChangeReason ResearchStart(string id)
        {
            return new ResourceChangeReason(17, new object[]{id});
        }
        
        public static ResourceChangeReason ResearchInstant(string id)
        {
            return new ResourceChangeReason(18, new object[]{id});
        }
        
        public static ResourceChangeReason ResearchAbort(string id)
        {
            return new ResourceChangeReason(19, new object[]{id});
        }
        
        public static ResourceChangeReason ResearchSpeedup(string id)
        {
            return new ResourceChangeReason(20, new object[]{id});
        }
        
        public static ResourceChangeReason ResearchComplete(string id)
        {
            return new ResourceChangeReason(21, new object[]{id});
        }
        
        public static ResourceChangeReason PaymentService(string productId)
        {
            return new ResourceChangeReason(22, new object[]{productId});
        }
        
        public static ResourceChangeReason Offer(string offerId)
        {
            return new ResourceChangeReason(23, new object[]{offerId});
        }
        
        /// <summary>
        /// Parameterless cases are static readonly instances created when the type initializes.
        /// Every use shares this one object, and its params is null, not an empty array.
        /// </summary>
        public static readonly ResourceChangeReason BattleStart = new ResourceChangeReason(24, null);
        
        /// <summary>
        /// Stores a boxed bool and then a BattleVictoryType. For example, BattleVictory(true,
        /// BattleVictoryType.City) gives index 25, tag BattleVictory and params {true, City}.
        /// </summary>
        public static ResourceChangeReason BattleVictory(bool pvp, BattleVictoryType type)
        {
            return new ResourceChangeReason(25, new object[]{pvp, type});
        }
        
        public static readonly ResourceChangeReason BattleLossApply = new ResourceChangeReason(26, null);
        
        public static ResourceChangeReason CellOpen(string cellId)
        {
            return new ResourceChangeReason(27, new object[]{cellId});
        }
        
        public static ResourceChangeReason KeyItemRepairStart(string cellId)
        {
            return new ResourceChangeReason(28, new object[]{cellId});
        }
        
        public static ResourceChangeReason KeyItemRepairSpeedup(string cellId)
        {
            return new ResourceChangeReason(29, new object[]{cellId});
        }
        
        public static readonly ResourceChangeReason TributeCollect = new ResourceChangeReason(30, null);
        
        public static ResourceChangeReason ChestBuy(string defId)
        {
            return new ResourceChangeReason(31, new object[]{defId});
        }
        
        public static ResourceChangeReason DailyQuestRewardCollect(string questId)
        {
            return new ResourceChangeReason(32, new object[]{questId});
        }
        
        /// <summary>
        /// The single argument is a rarity string, not an id.
        /// </summary>
        public static ResourceChangeReason HeroTombCollect(string rarity)
        {
            return new ResourceChangeReason(33, new object[]{rarity});
        }
        
        public static ResourceChangeReason HeroBoost(string heroId)
        {
            return new ResourceChangeReason(34, new object[]{heroId});
        }
        
        public static ResourceChangeReason HeroDeathSpeedup(string heroId)
        {
            return new ResourceChangeReason(35, new object[]{heroId});
        }
        
        public static ResourceChangeReason BuffActivate(string buffId)
        {
            return new ResourceChangeReason(36, new object[]{buffId});
        }
        
        /// <summary>
        /// The argument is an InviteRewardType case; InviteReward(InviteRewardType.Level) gives
        /// index 37 with params {Level}.
        /// </summary>
        public static ResourceChangeReason InviteReward(InviteRewardType type)
        {
            return new ResourceChangeReason(37, new object[]{type});
        }
        
        public static readonly ResourceChangeReason FacebookReward = new ResourceChangeReason(38, null);
        
        /// <summary>
        /// Both ints are boxed into params, so Tournament(2, 5) yields index 39 with params {2, 5}.
        /// </summary>
        public static ResourceChangeReason Tournament(int league, int position)
        {
            return new ResourceChangeReason(39, new object[]{league, position});
        }
        
        public static readonly ResourceChangeReason Tutorial = new ResourceChangeReason(40, null);
        
        public static readonly ResourceChangeReason VideoOfferReward = new ResourceChangeReason(41, null);
        
        public static readonly ResourceChangeReason ClanCreate = new ResourceChangeReason(42, null);
        
        public static readonly ResourceChangeReason ClanDonate = new ResourceChangeReason(43, null);
        
        public static ResourceChangeReason ClanSquadRecruit(string unitId)
        {
            return new ResourceChangeReason(44, new object[]{unitId});
        }
        
        /// <summary>
        /// Takes a unitId like ClanSquadRecruit; the two differ only in their index, 45 versus 44.
        /// </summary>
        public static ResourceChangeReason ClanWarReward(string unitId)
        {
            return new ResourceChangeReason(45, new object[]{unitId});
        }
        
        public static readonly ResourceChangeReason ClanPerkResearchSpeedup = new ResourceChangeReason(46, null);
        
        public static readonly ResourceChangeReason ClanFactorySpeedup = new ResourceChangeReason(47, null);
        
        /// <summary>
        /// The clan build and upgrade speedups take a defId, while ClanPerkResearchSpeedup and
        /// ClanFactorySpeedup above take nothing.
        /// </summary>
        public static ResourceChangeReason ClanMapItemBuildSpeedup(string defId)
        {
            return new ResourceChangeReason(48, new object[]{defId});
        }
        
        public static ResourceChangeReason ClanMapItemUpgradeSpeedup(string defId)
        {
            return new ResourceChangeReason(49, new object[]{defId});
        }
        
        /// <summary>
        /// The last case, at index 50, matches the final name in __hx_constructs.
        /// </summary>
        public static readonly ResourceChangeReason InboxReward = new ResourceChangeReason(50, null);
        
        /// <summary>
        /// Looks up the case name by index, so InboxReward returns "InboxReward" and HeroBoost(x)
        /// returns "HeroBoost" whatever x is; the arguments never affect the tag.
        /// </summary>
        public override string getTag()
        {
            return __hx_constructs[index];
        }
    }
    
    
    /// <summary>
    /// Plain enum without arguments: each case is a single shared instance identified only by its
    /// index.
    /// </summary>
    public class InviteRewardType : haxe.lang.Enum
    {
        public InviteRewardType(int index) : base(index){}
        
        /// <summary>
        /// Register is index 0 and Level is index 1, matching the instances below.
        /// </summary>
        public static readonly string[] __hx_constructs = new string[]{"Register", "Level"};
        
        public static readonly InviteRewardType Register = new InviteRewardType(0);
        
        public static readonly InviteRewardType Level = new InviteRewardType(1);
        
        public override string getTag()
        {
            return __hx_constructs[index];
        }
    }
    
    
    /// <summary>
    /// Victory kinds passed as the second argument of ResourceChangeReason.BattleVictory.
    /// </summary>
    public class BattleVictoryType : haxe.lang.Enum
    {
        public BattleVictoryType(int index) : base(index){}
        
        /// <summary>
        /// Six names for indices 0 through 5, in the same order as the instances that follow.
        /// </summary>
        public static readonly string[] __hx_constructs = new string[]{"Zone", "City", "Mine", "Key", "Revenge", "Carrier"};
        
        public static readonly BattleVictoryType Zone = new BattleVictoryType(0);
        
        public static readonly BattleVictoryType City = new BattleVictoryType(1);
        
        public static readonly BattleVictoryType Mine = new BattleVictoryType(2);
        
        public static readonly BattleVictoryType Key = new BattleVictoryType(3);
        
        public static readonly BattleVictoryType Revenge = new BattleVictoryType(4);
        
        public static readonly BattleVictoryType Carrier = new BattleVictoryType(5);
        
        /// <summary>
        /// Returns the case name, for example "Carrier" for index 5.
        /// </summary>
        public override string getTag()
        {
            return __hx_constructs[index];
        }
    }
}
