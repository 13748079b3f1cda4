/*
 * Describes an achievement unlock, serialized with the JsonName keys for the tracking request.
 * When converted for DeltaDNA, it adds the reward under "rewardAmount" itself and then calls the
 * shared AddAllParameters helper, passing it a set that holds "reward".
 */
using Elravan.Locale;
using Elravan.Utils;
using Evtedor.SharedLogic;
using JsonFx.Json;
using evtedor.battle;

namespace Evtedor.Mellano.Events
{
	[TalbenoEventType(MellanoEventType.AchievementUnlocked)]
	public class AchievementUnlockedEvent : TrackEventRequest
	{
		[JsonName("achievement_name")]
		public string AchievementId { get; set; }

		[JsonName("rank")]
		public int Level { get; set; }

		[JsonName("bucks_gained")]
		public int Reward { get; set; }

		public override void AddDDnaParams(DeltaDNA.GameEvent gameEvent, ISharedLogic logic, System.Collections.Generic.Dictionary<string, string> extraParams)
		{
			gameEvent.AddParam("rewardAmount", Reward);
			AddAllParameters(gameEvent, new System.Collections.Generic.HashSet<string> { "reward" });
		}
	}
}
