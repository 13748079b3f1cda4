using evtedor.lanvetor.stateTypes;
using lanvetor.evtedor.defData;
using Evtedor.MiniLogic;
using Evtedor.Models;
using Evtedor.Network;
using evtedor.lanvetor;
using Evtedor.SharedLogic;
using Evtedor.Constants;

public static class GameDataTools {
	/// <summary>
	/// Looks up the reward by reward id, then level index, then difficulty; any missing key or
	/// index out of range throws.
	/// </summary>
	public static DailyQuestRewardLevelDef_rewards_value GetQuestReward(this DailyQuestState quest, DefData defs) {
		return defs.dailyQuestRewards[quest.rewardId].levels[quest.rewardLevelIndex].rewards[quest.difficulty];
	}
}
