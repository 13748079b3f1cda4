using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// A reward pack: its reward groups; a group without a reward marks the pack as chance-based.
	/// </summary>
	public class RewardPackDef
	{
		public RewardPackDef(object value) {
			haxe.root.Array rewardsSource = (haxe.root.Array) Runtime.getField(value, "rewards", 733865508, true);
			RewardPackGroupDef[] rewardsArray = new RewardPackGroupDef[rewardsSource.length];
			for (int i = 0; i < rewardsSource.length; i++) {
				rewardsArray[i] = new RewardPackGroupDef(rewardsSource.__get(i));
			}
			this._rewards = rewardsArray;
		}

		public RewardPackGroupDef[] rewards
		{
			get { return this._get_rewards(); }
		}

		/// <summary>
		/// The pack's groups of weighted entries, as the preview screens walk them: its one group,
		/// rewards.
		/// </summary>
		public System.Collections.Generic.IEnumerable<RewardPackGroupDef[]> Values
		{
			get { return new RewardPackGroupDef[][] { this._rewards }; }
		}

		protected RewardPackGroupDef[] _get_rewards() {
			return this._rewards;
		}

		protected RewardPackGroupDef[] _rewards;
	}
}
