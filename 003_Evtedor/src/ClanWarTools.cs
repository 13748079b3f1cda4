using Evtedor.Models;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;

/// <summary>
/// Where a clan war stands. A war goes through the stages of ClanManager.WAR_STAGES in order
/// (scout, firstPeriod, secondPeriod), each lasting its duration in the war def.
/// </summary>
public static class ClanWarTools {
	public static bool IsScout(this ClanWarData war) {
		return war.stage == ClanManager.WAR_STAGES[0];
	}

	public static bool IsFirstPeriod(this ClanWarData war) {
		return war.stage == ClanManager.WAR_STAGES[1];
	}

	public static bool IsSecondPeriod(this ClanWarData war) {
		return war.stage == ClanManager.WAR_STAGES[2];
	}

	/// <summary>
	/// When the war ends: the end of its current stage plus the whole of every later stage.
	/// </summary>
	public static long GetWarEndTime(this ClanWarData war, ClanWarDef def) {
		long endTime = (long)war.stageEndTime;
		for (int i = ClanManager.WAR_STAGES.IndexOf(war.stage) + 1; i < ClanManager.WAR_STAGES.Count; i++) {
			endTime += (long)def.stages[ClanManager.WAR_STAGES[i]].duration;
		}
		return endTime;
	}

	public static long GetWarTotalDuration(this ClanWarDef def) {
		long duration = 0;
		foreach (string stage in ClanManager.WAR_STAGES) {
			duration += (long)def.stages[stage].duration;
		}
		return duration;
	}
}
