using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// Rewarded video ads (defs ads.adContentOptions: id, rewardResource, rewardCount,
	/// minUserLevel, minHeadquartersLevel, minSessionNumber, parameters.cooldown). An ad that gives
	/// no resource gives the video offer's prize pack (defs videoOfferPrizePacks, one a view): its
	/// prizes wait in self.videoOfferRewards until the player takes them. The watch state is
	/// self.videoOffers (watching, lastWatch.id, nextSpawnTime), the views self.videoOffersViewCount.
	/// </summary>
	public class VideoOfferModule : global::haxe.lang.HxObject {
		public VideoOfferModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		public virtual void startWatchAd(double time, string adContentOption) {
			if (!this.isVideoOfferAvailable(adContentOption, time)) {
				throw error("Видео " + adContentOption + " недоступно");
			}
			
			this.context.storage._set(path("self", "videoOffers", "watching"), obj("id", adContentOption, "time", time));
		}
		
		
		/// <summary>
		/// The reward of a watched ad: rewardCount of rewardResource, or the prizes of the pack
		/// the view count points at, kept for the player to take.
		/// </summary>
		public virtual void rewardAdReward(double time, string adContentOption, object args) {
			if (global::haxe.lang.Runtime.toString(this.context.storage._get(path("self", "videoOffers", "watching", "id"))) != adContentOption) {
				throw error("Видео " + adContentOption + " не просмотрено");
			}
			
			object def = this.adContentOption(adContentOption);
			this.context.storage._delete(path("self", "videoOffers", "watching"));
			this.context.storage._set(path("self", "videoOffers", "lastWatch", adContentOption), time);
			string resource = global::haxe.lang.Runtime.toString(field(def, "rewardResource"));
			if (!string.IsNullOrEmpty(resource)) {
				this.context.modules.player.addResource(resource, toInt(field(def, "rewardCount")), global::evtedor.ResourceChangeReason.VideoOfferReward);
				return;
			}
			
			global::haxe.root.Array packs = (global::haxe.root.Array) this.context.defs._get(path("videoOfferPrizePacks"));
			int views = toInt(this.context.storage._get(path("self", "videoOffersViewCount")));
			if (packs == null || packs.length == 0) {
				throw error("Нет наборов призов для видео");
			}
			
			this.context.storage._set(path("self", "videoOfferRewards"), this.context.modules.prizes.takePrizePack(global::haxe.lang.Runtime.toString(packs.__get(global::System.Math.Min(views, packs.length - 1)))));
			this.context.storage._set(path("self", "videoOffersViewCount"), views + 1);
		}
		
		
		/// <summary>
		/// The player takes the prizes the last video offer gave.
		/// </summary>
		public virtual void receiveSurpriseReward(string adContentId, double time) {
			global::haxe.root.Array rewards = (global::haxe.root.Array) this.context.storage._get(path("self", "videoOfferRewards"));
			if (rewards == null) {
				throw error("Нет наград видео-предложения");
			}
			
			this.context.storage._delete(path("self", "videoOfferRewards"));
			for (int i = 0; i < rewards.length; i++) {
				this.context.modules.prizes.grantReward(rewards.__get(i), global::evtedor.ResourceChangeReason.VideoOfferReward, global::evtedor.ChestAddReason.VideoOffer);
			}
		}
		
		
		public virtual object adContentOption(string id) {
			global::haxe.root.Array options = (global::haxe.root.Array) this.context.defs._get(path("ads", "adContentOptions"));
			for (int i = 0; options != null && i < options.length; i++) {
				if (global::haxe.lang.Runtime.toString(field(options.__get(i), "id")) == id) {
					return options.__get(i);
				}
			}
			
			return null;
		}
		
		
		/// <summary>
		/// The option exists, the player meets its level, headquarters and session minimums, the
		/// video offer has spawned and the option's cooldown has passed.
		/// </summary>
		public virtual bool isVideoOfferAvailable(string adContentId, double time) {
			object def = this.adContentOption(adContentId);
			if (def == null || time < toDouble(this.context.storage._get(path("self", "videoOffers", "nextSpawnTime")))) {
				return false;
			}
			
			int level = this.context.modules.player.getLevel(toInt(this.context.storage._get(path("self", "player", "exp"))));
			bool met = level >= toInt(field(def, "minUserLevel")) && toInt(this.context.storage._get(path("self", "headquartersLevel"))) >= toInt(field(def, "minHeadquartersLevel")) && toInt(this.context.storage._get(path("self", "sessionNumber"))) >= toInt(field(def, "minSessionNumber"));
			return met && this.videoAdWaitTimeLeft(adContentId, time) <= 0.0;
		}
		
		
		public virtual double videoAdWaitTimeLeft(string adContentId, double time) {
			object last = this.context.storage._get(path("self", "videoOffers", "lastWatch", adContentId));
			if (last == null) {
				return 0.0;
			}
			
			double cooldown = toDouble(field(field(this.adContentOption(adContentId), "parameters"), "cooldown"));
			return global::System.Math.Max(0.0, toDouble(last) + cooldown - time);
		}
		
		
		public virtual void test_test_test_SpawnNow(double time) {
			this.context.storage._set(path("self", "videoOffers", "nextSpawnTime"), time);
		}
	}
}
