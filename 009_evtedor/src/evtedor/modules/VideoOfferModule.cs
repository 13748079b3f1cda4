using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// Rewarded video ads (defs ads.adContentOptions.id: rewardType, rewardResource, rewardCount,
	/// minUserLevel, minHeadquartersLevel, minSessionNumber, parameters.cooldown) and the video
	/// offer's surprise prize packs (defs videoOfferPrizePacks, one a view). The state is
	/// self.videoOffers (watching, lastWatch.id) and self.videoOffersViewCount.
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
		/// The reward of a watched ad: rewardCount of rewardResource, or for the prize pack kind
		/// the pack the view count points at.
		/// </summary>
		public virtual void rewardAdReward(double time, string adContentOption, object args) {
			if (global::haxe.lang.Runtime.toString(this.context.storage._get(path("self", "videoOffers", "watching", "id"))) != adContentOption) {
				throw error("Видео " + adContentOption + " не просмотрено");
			}
			
			object def = this.context.defs._get(path("ads", "adContentOptions", adContentOption));
			this.context.storage._delete(path("self", "videoOffers", "watching"));
			this.context.storage._set(path("self", "videoOffers", "lastWatch", adContentOption), time);
			if (global::haxe.lang.Runtime.toString(field(def, "rewardType")) == "prizePack") {
				this.collectCurrentPack();
			}
			else {
				this.context.modules.player.addResource(global::haxe.lang.Runtime.toString(field(def, "rewardResource")), toInt(field(def, "rewardCount")), global::evtedor.ResourceChangeReason.VideoOfferReward);
			}
		}
		
		
		public virtual void receiveSurpriseReward(string adContentId, double time) {
			if (time < toDouble(this.context.storage._get(path("self", "videoOffers", "nextSpawnTime")))) {
				throw error("Видео-предложение ещё не появилось");
			}
			
			this.collectCurrentPack();
			this.context.storage._set(path("self", "videoOffers", "lastWatch", adContentId), time);
		}
		
		
		public virtual void collectCurrentPack() {
			global::haxe.root.Array packs = (global::haxe.root.Array) this.context.defs._get(path("videoOfferPrizePacks"));
			int views = toInt(this.context.storage._get(path("self", "videoOffersViewCount")));
			if (packs == null || packs.length == 0) {
				throw error("Нет наборов призов для видео");
			}
			
			this.context.modules.prizes.collectPrizePack(global::haxe.lang.Runtime.toString(packs.__get(global::System.Math.Min(views, packs.length - 1))), global::evtedor.ResourceChangeReason.VideoOfferReward, global::evtedor.ChestAddReason.VideoOffer);
			this.context.storage._set(path("self", "videoOffersViewCount"), views + 1);
		}
		
		
		public virtual bool isVideoOfferAvailable(string adContentId, double time) {
			object def = this.context.defs._get(path("ads", "adContentOptions", adContentId));
			if (def == null) {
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
			
			double cooldown = toDouble(field(this.context.defs._get(path("ads", "adContentOptions", adContentId, "parameters")), "cooldown"));
			return global::System.Math.Max(0.0, toDouble(last) + cooldown - time);
		}
		
		
		public virtual void test_test_test_SpawnNow(double time) {
			this.context.storage._set(path("self", "videoOffers", "nextSpawnTime"), time);
		}
	}
}
