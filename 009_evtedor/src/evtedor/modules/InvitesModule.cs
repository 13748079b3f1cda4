/*
 * Tracks friend invites and pays the two kinds of invite reward. Register rewards unlock by how
 * many invited users are known in self.invites.users, in any state, and each index is paid once
 * and recorded in claimedRewards. Level rewards are paid per user in state 1, which then moves to
 * state 2. The count methods give the number of rewards waiting of each kind.
 */
using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// Rewards for inviting friends (defs invites: byCount = [{userCount, reward}], byLevel =
	/// the reward for each invited player reaching rewardLevel). The state is self.invites: requests
	/// (requestId to user ids), users (user id to 0 registered, 1 reached the level, 2 rewarded),
	/// claimedRewards (indexes of the byCount rewards taken).
	/// </summary>
	public class InvitesModule : global::haxe.lang.HxObject {
		public InvitesModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		public virtual void inviteFbFriends(string requestId, global::haxe.root.Array userIds) {
			// A repeated requestId replaces the earlier list of user ids.
			this.context.storage._set(path("self", "invites", "requests", requestId), userIds);
		}
		
		
		public virtual void claimRegisterReward(int rewardIdx) {
			global::haxe.root.Array byCount = (global::haxe.root.Array) this.context.defs._get(path("invites", "byCount"));
			// The index is checked against byCount here because isRegisterRewardAvailable reads
			// byCount[rewardIdx] without a bounds check.
			if (byCount == null || rewardIdx < 0 || rewardIdx >= byCount.length) {
				throw error("Нет награды за приглашения " + rewardIdx);
			}
			
			if (!this.isRegisterRewardAvailable(rewardIdx)) {
				throw error("Награда за приглашения " + rewardIdx + " недоступна");
			}
			
			this.context.modules.prizes.grantReward(field(byCount.__get(rewardIdx), "reward"), global::evtedor.ResourceChangeReason.InviteReward(global::evtedor.InviteRewardType.Register), global::evtedor.ChestAddReason.Invite);
			global::haxe.root.Array claimed = (global::haxe.root.Array) this.context.storage._get(path("self", "invites", "claimedRewards"));
			// The stored list goes through copyObjectDynamic before the push, and the result is
			// written back instead of pushing onto the list read from storage.
			claimed = claimed == null ? new global::haxe.root.Array<object>(new object[]{}) : (global::haxe.root.Array) global::elravan.core.CopyObject.copyObjectDynamic(claimed);
			claimed.push(rewardIdx);
			this.context.storage._set(path("self", "invites", "claimedRewards"), claimed);
		}
		
		
		public virtual void claimLevelReward(string userId) {
			// A missing user reads as -1, so only users in state 1 pass and those in states 0 and
			// 2 are refused.
			if (toInt(this.context.storage._get(path("self", "invites", "users", userId)), -1) != 1) {
				throw error("Награда за игрока " + userId + " недоступна");
			}
			
			object byLevel = this.context.defs._get(path("invites", "byLevel"));
			if (byLevel != null) {
				this.context.modules.prizes.grantReward(byLevel, global::evtedor.ResourceChangeReason.InviteReward(global::evtedor.InviteRewardType.Level), global::evtedor.ChestAddReason.Invite);
			}
			
			// The state becomes 2 even when no byLevel reward is defined, so the same user can't
			// be claimed again.
			this.context.storage._set(path("self", "invites", "users", userId), 2);
		}
		
		
		public virtual int getRegisterRewardCount() {
			global::haxe.root.Array byCount = (global::haxe.root.Array) this.context.defs._get(path("invites", "byCount"));
			int count = 0;
			for (int i = 0; byCount != null && i < byCount.length; i++) {
				count += this.isRegisterRewardAvailable(i) ? 1 : 0;
			}
			
			return count;
		}
		
		
		public virtual int getLevelRewardCount() {
			return this.countUsers(1);
		}
		
		
		public virtual bool isRegisterRewardAvailable(int rewardIdx) {
			object reward = ((global::haxe.root.Array) this.context.defs._get(path("invites", "byCount"))).__get(rewardIdx);
			object users = this.context.storage._get(path("self", "invites", "users"));
			// Every known user counts, whatever their state. Example: with byCount entries needing
			// 1 and 5 users and three users known, index 0 is available until claimed and index 1
			// is not.
			int registered = users == null ? 0 : global::haxe.root.Reflect.fields(users).length;
			return registered >= toInt(field(reward, "userCount")) && !this.isClaimed(rewardIdx);
		}
		
		
		public virtual bool isClaimed(int rewardIdx) {
			global::haxe.root.Array claimed = (global::haxe.root.Array) this.context.storage._get(path("self", "invites", "claimedRewards"));
			for (int i = 0; claimed != null && i < claimed.length; i++) {
				if (toInt(claimed.__get(i)) == rewardIdx) {
					return true;
				}
			}
			
			return false;
		}
		
		
		public virtual int countUsers(int userState) {
			object users = this.context.storage._get(path("self", "invites", "users"));
			global::haxe.root.Array ids = users == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(users);
			int count = 0;
			for (int i = 0; i < ids.length; i++) {
				count += toInt(field(users, global::haxe.lang.Runtime.toString(ids.__get(i)))) == userState ? 1 : 0;
			}
			
			return count;
		}
	}
}
