/*
 * Holds one instance of each game module and creates them all from a single context in init.
 * Neither constructor assigns any module field, so each stays null until init runs. The remaining
 * overrides expose the module fields to the Haxe reflection layer: reading, writing and listing
 * them by name hash, plus invoking init dynamically.
 */
using System;
using haxe.root;

namespace evtedor.modules {
	public class Modules : global::haxe.lang.HxObject {
		/// <summary>
		/// Reflection-path constructor that leaves every module field null, like the plain
		/// constructor, whose helper body is empty.
		/// </summary>
		public    Modules(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public    Modules() {
			global::evtedor.modules.Modules.__hx_ctor_evtedor_modules_Modules(this);
		}
		
		
		/// <summary>
		/// Empty body: construction creates no modules, so init must be called with a context
		/// before any module field is used.
		/// </summary>
		public static   void __hx_ctor_evtedor_modules_Modules(global::evtedor.modules.Modules __hx_this) {
		}
		
		
		/// <summary>
		/// Each module field is filled by init, and being public, can be replaced later either
		/// directly or through __hx_setField.
		/// </summary>
		public    global::evtedor.modules.RandomModule random = default(global::evtedor.modules.RandomModule);
		
		public    global::evtedor.modules.MapModule map = default(global::evtedor.modules.MapModule);
		
		public    global::evtedor.modules.PlayerModule player = default(global::evtedor.modules.PlayerModule);
		
		public    global::evtedor.modules.BattleModule battle = default(global::evtedor.modules.BattleModule);
		
		public    global::evtedor.modules.UnitsModule units = default(global::evtedor.modules.UnitsModule);
		
		public    global::evtedor.modules.ResourceExchangeModule resourceExchange = default(global::evtedor.modules.ResourceExchangeModule);
		
		public    global::evtedor.modules.GlobalMapModule globalMap = default(global::evtedor.modules.GlobalMapModule);
		
		public    global::evtedor.modules.HeroesModule heroes = default(global::evtedor.modules.HeroesModule);
		
		public    global::evtedor.modules.OffersModule offers = default(global::evtedor.modules.OffersModule);
		
		public    global::evtedor.modules.SalesModule sales = default(global::evtedor.modules.SalesModule);
		
		public    global::evtedor.modules.InvitesModule invites = default(global::evtedor.modules.InvitesModule);
		
		public    global::evtedor.modules.ObstaclesModule obstacles = default(global::evtedor.modules.ObstaclesModule);
		
		public    global::evtedor.modules.ChestsModule chests = default(global::evtedor.modules.ChestsModule);
		
		public    global::evtedor.modules.ResearchModule research = default(global::evtedor.modules.ResearchModule);
		
		public    global::evtedor.modules.RestrictionsModule restrictions = default(global::evtedor.modules.RestrictionsModule);
		
		public    global::evtedor.modules.BuffsModule buffs = default(global::evtedor.modules.BuffsModule);
		
		public    global::evtedor.modules.BattleReportsModule battleReports = default(global::evtedor.modules.BattleReportsModule);
		
		public    global::evtedor.modules.DailyQuestsModule dailyQuests = default(global::evtedor.modules.DailyQuestsModule);
		
		public    global::evtedor.modules.AchievementsModule achievements = default(global::evtedor.modules.AchievementsModule);
		
		public    global::evtedor.modules.TimeZoneModule timeZone = default(global::evtedor.modules.TimeZoneModule);
		
		public    global::evtedor.modules.TutorialModule tutorial = default(global::evtedor.modules.TutorialModule);
		
		public    global::evtedor.modules.AdvicesModule advices = default(global::evtedor.modules.AdvicesModule);
		
		public    global::evtedor.modules.PrizesModule prizes = default(global::evtedor.modules.PrizesModule);
		
		public    global::evtedor.modules.VideoOfferModule videoOffers = default(global::evtedor.modules.VideoOfferModule);
		
		public    global::evtedor.modules.TournamentModule tournament = default(global::evtedor.modules.TournamentModule);
		
		public    global::evtedor.modules.ClanModule clan = default(global::evtedor.modules.ClanModule);
		
		public    global::evtedor.modules.PerksModule perks = default(global::evtedor.modules.PerksModule);
		
		public    global::evtedor.modules.ClanPerksModule clanPerks = default(global::evtedor.modules.ClanPerksModule);
		
		public    global::evtedor.modules.ChatModule chat = default(global::evtedor.modules.ChatModule);
		
		/// <summary>
		/// Creates every module in the listed order, passing each the same context, except
		/// resourceExchange, which receives only context.defs. Calling init again assigns a new
		/// instance to every field.
		/// </summary>
		public virtual   void init(global::evtedor.Context context) {
			this.random = new global::evtedor.modules.RandomModule(context);
			this.map = new global::evtedor.modules.MapModule(context);
			this.player = new global::evtedor.modules.PlayerModule(context);
			this.battle = new global::evtedor.modules.BattleModule(context);
			this.units = new global::evtedor.modules.UnitsModule(context);
			// Only the definitions are passed here, so this module is built without access to the
			// rest of the context.
			this.resourceExchange = new global::evtedor.modules.ResourceExchangeModule(context.defs);
			this.globalMap = new global::evtedor.modules.GlobalMapModule(context);
			this.heroes = new global::evtedor.modules.HeroesModule(context);
			this.obstacles = new global::evtedor.modules.ObstaclesModule(context);
			this.chests = new global::evtedor.modules.ChestsModule(context);
			this.research = new global::evtedor.modules.ResearchModule(context);
			this.restrictions = new global::evtedor.modules.RestrictionsModule(context);
			this.offers = new global::evtedor.modules.OffersModule(context);
			this.sales = new global::evtedor.modules.SalesModule(context);
			this.invites = new global::evtedor.modules.InvitesModule(context);
			this.buffs = new global::evtedor.modules.BuffsModule(context);
			this.battleReports = new global::evtedor.modules.BattleReportsModule(context);
			// A single ConditionProcessor is built here and handed to both dailyQuests and
			// achievements, so the two modules share one processor.
			global::evtedor.ConditionProcessor condProcessor = new global::evtedor.ConditionProcessor(context);
			this.dailyQuests = new global::evtedor.modules.DailyQuestsModule(context, condProcessor);
			this.achievements = new global::evtedor.modules.AchievementsModule(context, condProcessor);
			this.timeZone = new global::evtedor.modules.TimeZoneModule(context);
			this.tutorial = new global::evtedor.modules.TutorialModule(context);
			this.advices = new global::evtedor.modules.AdvicesModule(context);
			this.prizes = new global::evtedor.modules.PrizesModule(context);
			this.videoOffers = new global::evtedor.modules.VideoOfferModule(context);
			this.tournament = new global::evtedor.modules.TournamentModule(context);
			this.clan = new global::evtedor.modules.ClanModule(context);
			this.perks = new global::evtedor.modules.PerksModule(context);
			this.clanPerks = new global::evtedor.modules.ClanPerksModule(context);
			this.chat = new global::evtedor.modules.ChatModule(context);
		}
		
		
		/// <summary>
		/// Matches the name hash against each module field and casts the value to that field's
		/// module type. A value of another type throws InvalidCastException, null is accepted and
		/// clears the field, and unknown hashes fall through to the base class.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1103060696:
					{
						this.chat = ((global::evtedor.modules.ChatModule) (@value) );
						return @value;
					}
					
					
					case 1152336911:
					{
						this.clanPerks = ((global::evtedor.modules.ClanPerksModule) (@value) );
						return @value;
					}
					
					
					case 1073374149:
					{
						this.perks = ((global::evtedor.modules.PerksModule) (@value) );
						return @value;
					}
					
					
					case 1103259606:
					{
						this.clan = ((global::evtedor.modules.ClanModule) (@value) );
						return @value;
					}
					
					
					case 1585520105:
					{
						this.tournament = ((global::evtedor.modules.TournamentModule) (@value) );
						return @value;
					}
					
					
					case 1490852402:
					{
						this.videoOffers = ((global::evtedor.modules.VideoOfferModule) (@value) );
						return @value;
					}
					
					
					case 829087137:
					{
						this.prizes = ((global::evtedor.modules.PrizesModule) (@value) );
						return @value;
					}
					
					
					case 1951229563:
					{
						this.advices = ((global::evtedor.modules.AdvicesModule) (@value) );
						return @value;
					}
					
					
					case 45453214:
					{
						this.tutorial = ((global::evtedor.modules.TutorialModule) (@value) );
						return @value;
					}
					
					
					case 1901733081:
					{
						this.timeZone = ((global::evtedor.modules.TimeZoneModule) (@value) );
						return @value;
					}
					
					
					case 107716900:
					{
						this.achievements = ((global::evtedor.modules.AchievementsModule) (@value) );
						return @value;
					}
					
					
					case 82769674:
					{
						this.dailyQuests = ((global::evtedor.modules.DailyQuestsModule) (@value) );
						return @value;
					}
					
					
					case 755030759:
					{
						this.battleReports = ((global::evtedor.modules.BattleReportsModule) (@value) );
						return @value;
					}
					
					
					case 988319552:
					{
						this.buffs = ((global::evtedor.modules.BuffsModule) (@value) );
						return @value;
					}
					
					
					case 1109859047:
					{
						this.restrictions = ((global::evtedor.modules.RestrictionsModule) (@value) );
						return @value;
					}
					
					
					case 1130777435:
					{
						this.research = ((global::evtedor.modules.ResearchModule) (@value) );
						return @value;
					}
					
					
					case 974865042:
					{
						this.chests = ((global::evtedor.modules.ChestsModule) (@value) );
						return @value;
					}
					
					
					case 120003396:
					{
						this.obstacles = ((global::evtedor.modules.ObstaclesModule) (@value) );
						return @value;
					}
					
					
					case 1083678346:
					{
						this.invites = ((global::evtedor.modules.InvitesModule) (@value) );
						return @value;
					}
					
					
					case 2005185548:
					{
						this.sales = ((global::evtedor.modules.SalesModule) (@value) );
						return @value;
					}
					
					
					case 1614086999:
					{
						this.offers = ((global::evtedor.modules.OffersModule) (@value) );
						return @value;
					}
					
					
					case 138740456:
					{
						this.heroes = ((global::evtedor.modules.HeroesModule) (@value) );
						return @value;
					}
					
					
					case 1487753465:
					{
						this.globalMap = ((global::evtedor.modules.GlobalMapModule) (@value) );
						return @value;
					}
					
					
					case 1387911441:
					{
						this.resourceExchange = ((global::evtedor.modules.ResourceExchangeModule) (@value) );
						return @value;
					}
					
					
					case 652700015:
					{
						this.units = ((global::evtedor.modules.UnitsModule) (@value) );
						return @value;
					}
					
					
					case 1440531768:
					{
						this.battle = ((global::evtedor.modules.BattleModule) (@value) );
						return @value;
					}
					
					
					case 934865761:
					{
						this.player = ((global::evtedor.modules.PlayerModule) (@value) );
						return @value;
					}
					
					
					case 5442204:
					{
						this.map = ((global::evtedor.modules.MapModule) (@value) );
						return @value;
					}
					
					
					case 932127235:
					{
						this.random = ((global::evtedor.modules.RandomModule) (@value) );
						return @value;
					}
					
					
					default:
					{
						return base.__hx_setField(field, hash, @value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// The init hash returns a new Closure bound to this instance on each read. Module hashes
		/// return the field's current value, which is null before init.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					// Same hash as the init case in __hx_invokeField, so reading init and invoking
					// it resolve to the same method.
					case 1169898256:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "init", 1169898256)) );
					}
					
					
					case 1103060696:
					{
						return this.chat;
					}
					
					
					case 1152336911:
					{
						return this.clanPerks;
					}
					
					
					case 1073374149:
					{
						return this.perks;
					}
					
					
					case 1103259606:
					{
						return this.clan;
					}
					
					
					case 1585520105:
					{
						return this.tournament;
					}
					
					
					case 1490852402:
					{
						return this.videoOffers;
					}
					
					
					case 829087137:
					{
						return this.prizes;
					}
					
					
					case 1951229563:
					{
						return this.advices;
					}
					
					
					case 45453214:
					{
						return this.tutorial;
					}
					
					
					case 1901733081:
					{
						return this.timeZone;
					}
					
					
					case 107716900:
					{
						return this.achievements;
					}
					
					
					case 82769674:
					{
						return this.dailyQuests;
					}
					
					
					case 755030759:
					{
						return this.battleReports;
					}
					
					
					case 988319552:
					{
						return this.buffs;
					}
					
					
					case 1109859047:
					{
						return this.restrictions;
					}
					
					
					case 1130777435:
					{
						return this.research;
					}
					
					
					case 974865042:
					{
						return this.chests;
					}
					
					
					case 120003396:
					{
						return this.obstacles;
					}
					
					
					case 1083678346:
					{
						return this.invites;
					}
					
					
					case 2005185548:
					{
						return this.sales;
					}
					
					
					case 1614086999:
					{
						return this.offers;
					}
					
					
					case 138740456:
					{
						return this.heroes;
					}
					
					
					case 1487753465:
					{
						return this.globalMap;
					}
					
					
					case 1387911441:
					{
						return this.resourceExchange;
					}
					
					
					case 652700015:
					{
						return this.units;
					}
					
					
					case 1440531768:
					{
						return this.battle;
					}
					
					
					case 934865761:
					{
						return this.player;
					}
					
					
					case 5442204:
					{
						return this.map;
					}
					
					
					case 932127235:
					{
						return this.random;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Only init is dispatched here; its single argument is cast to Context, and the call
		/// returns null after breaking out of the switch.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs) {
			unchecked {
				switch (hash) {
					case 1169898256:
					{
						this.init(((global::evtedor.Context) (dynargs.__get(0)) ));
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				return default(object);
			}
		}
		
		
		/// <summary>
		/// Pushes the module field names, in reverse of their declaration order, before the base
		/// class appends its own; init is not listed.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				baseArr.push("chat");
				baseArr.push("clanPerks");
				baseArr.push("perks");
				baseArr.push("clan");
				baseArr.push("tournament");
				baseArr.push("videoOffers");
				baseArr.push("prizes");
				baseArr.push("advices");
				baseArr.push("tutorial");
				baseArr.push("timeZone");
				baseArr.push("achievements");
				baseArr.push("dailyQuests");
				baseArr.push("battleReports");
				baseArr.push("buffs");
				baseArr.push("restrictions");
				baseArr.push("research");
				baseArr.push("chests");
				baseArr.push("obstacles");
				baseArr.push("invites");
				baseArr.push("sales");
				baseArr.push("offers");
				baseArr.push("heroes");
				baseArr.push("globalMap");
				baseArr.push("resourceExchange");
				baseArr.push("units");
				baseArr.push("battle");
				baseArr.push("player");
				baseArr.push("map");
				baseArr.push("random");
				base.__hx_getFields(baseArr);
			}
		}
		
	}
}
