using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using Evtedor.Models;
using evtedor.lanvetor;
using Evtedor.SharedLogic;

public static class GameDataTools {
	/// <summary>
	/// Looks up the reward by reward id, then level index, then difficulty; any missing key or
	/// index out of range throws.
	/// </summary>
	public static DailyQuestRewardLevelData GetQuestReward(this DailyQuestState quest, DefData defs) {
		return defs.dailyQuestRewards[quest.rewardId].levels[quest.rewardLevelIndex].rewards[quest.difficulty];
	}
}
