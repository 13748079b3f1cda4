using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// Prize packs (defs prizePacks: guaranteed prizes plus one drawn by randomWeight) and the
	/// granting of reward records that quests, achievements, invites, offers and services hand out.
	/// </summary>
	public class PrizesModule : global::haxe.lang.HxObject {
		public PrizesModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// Draws the pack's prizes once and keeps them under self.preprocessedPrizes.name, so the
		/// client can show what the pack will give before it is collected.
		/// </summary>
		public virtual void preprocessPrizePack(string name) {
			object pack = this.context.defs._get(path("prizePacks", name));
			if (pack == null) {
				throw error("Нет набора призов " + name);
			}
			
			global::haxe.root.Array prizes = (global::haxe.root.Array) field(pack, "prizes");
			global::haxe.root.Array chosen = new global::haxe.root.Array<object>(new object[]{});
			global::haxe.root.Array drawable = new global::haxe.root.Array<object>(new object[]{});
			for (int i = 0; i < prizes.length; i++) {
				object prize = prizes.__get(i);
				if (global::haxe.lang.Runtime.toBool(field(prize, "isGuaranteed") ?? false)) {
					chosen.push(field(prize, "reward"));
				}
				else {
					drawable.push(prize);
				}
			}
			
			if (drawable.length > 0) {
				chosen.push(field(this.context.modules.random.weightedRandom(drawable, new global::evtedor.modules.PrizesModule_PrizePackRewards_89__Fun()), "reward"));
			}
			
			this.context.storage._set(path("self", "preprocessedPrizes", name), chosen);
		}
		
		
		/// <summary>
		/// The pack's prizes, drawn before or now; the draw is used up.
		/// </summary>
		public virtual global::haxe.root.Array takePrizePack(string name) {
			if (this.context.storage._get(path("self", "preprocessedPrizes", name)) == null) {
				this.preprocessPrizePack(name);
			}
			
			global::haxe.root.Array rewards = (global::haxe.root.Array) this.context.storage._get(path("self", "preprocessedPrizes", name));
			this.context.storage._delete(path("self", "preprocessedPrizes", name));
			return rewards;
		}
		
		
		/// <summary>
		/// Grants one reward record. Its field names say what it is: resource ({type, amount},
		/// {id, count} or a name-to-amount map), resources, real, chest, hero, heroPart(s),
		/// heroPartsByRarity, heroBoostConsumable; a prize's reward wraps these in choice.
		/// </summary>
		public virtual void grantReward(object reward, global::evtedor.ResourceChangeReason reason, global::evtedor.ChestAddReason chestReason) {
			global::haxe.root.Array kinds = global::haxe.root.Reflect.fields(reward);
			for (int k = 0; k < kinds.length; k++) {
				string kind = global::haxe.lang.Runtime.toString(kinds.__get(k));
				object r = field(reward, kind);
				switch (kind) {
					case "choice":
						this.grantReward(r, reason, chestReason);
						break;
					case "resource":
						if (field(r, "type") != null) {
							this.context.modules.player.addResource(global::haxe.lang.Runtime.toString(field(r, "type")), toInt(field(r, "amount")), reason);
						}
						else if (field(r, "id") != null) {
							this.context.modules.player.addResource(global::haxe.lang.Runtime.toString(field(r, "id")), toInt(field(r, "count")), reason);
						}
						else {
							this.context.modules.player.addResources(r, reason);
						}
						
						break;
					case "resources":
						this.context.modules.player.addResources(r, reason);
						break;
					case "real":
						this.context.modules.player.addResource("real", toInt(r), reason);
						break;
					case "chest":
						this.context.modules.chests.addChests(r is string ? (string) r : global::haxe.lang.Runtime.toString(field(r, "id")), r is string ? 1 : toInt(field(r, "count"), 1), chestReason);
						break;
					case "hero":
						this.context.modules.heroes.addHero(r is string ? (string) r : global::haxe.lang.Runtime.toString(field(r, "heroId") ?? field(r, "id")), r is string ? null : field(r, "boost"), global::evtedor.modules.heroModule.AddHeroDuplicateMode.Normal);
						break;
					case "heroPart":
					case "heroParts":
					{
						string heroId = global::haxe.lang.Runtime.toString(field(r, "heroId") ?? field(r, "id"));
						int count = field(r, "count") != null ? toInt(field(r, "count")) : toInt(field(r, "min")) + (int) (this.context.modules.random.random() * (toInt(field(r, "max")) - toInt(field(r, "min")) + 1));
						this.context.modules.heroes.addHeroParts(heroId, count);
						break;
					}
					
					case "heroPartsByRarity":
					{
						global::haxe.root.Array heroes = this.context.modules.heroes.getHeroesByRarity(global::haxe.lang.Runtime.toString(field(r, "id")));
						if (heroes.length > 0) {
							object hero = heroes.__get((int) (this.context.modules.random.random() * heroes.length));
							this.context.modules.heroes.addHeroParts(hero is string ? (string) hero : global::haxe.lang.Runtime.toString(field(hero, "heroId") ?? field(hero, "id")), toInt(field(r, "count")));
						}
						
						break;
					}
					
					case "heroBoostConsumable":
						this.context.modules.heroes.addHeroBoostConsumables(r is string ? (string) r : global::haxe.lang.Runtime.toString(field(r, "id")), r is string ? 1 : toInt(field(r, "count"), 1));
						break;
					default:
						throw error("Неизвестная награда " + kind);
				}
			}
		}
	}
}
