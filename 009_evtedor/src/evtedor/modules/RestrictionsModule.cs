/*
 * Checks a restriction object against the current game state reached through the Context. Each
 * optional field (playerLevel, headquarterLevel, academyLevel, openCell,
 * moreExpensiveIapNotBought, moreExpensiveIapBought, tutorialStageDone) has its own is...Met
 * method, which returns true when that field is absent. areRestrictionsMet joins all seven with
 * short-circuit AND. ensureRestrictionsMet runs the same checks in the same order and throws on
 * the first one that fails. The checks read context.storage and hand off to the player, map,
 * globalMap, offers and tutorial modules. The context set at construction is the only state.
 */
namespace evtedor.modules {
	public class RestrictionsModule : haxe.lang.HxObject {
		public RestrictionsModule(haxe.lang.EmptyObject empty) {
		}
		
		
		public RestrictionsModule(evtedor.Context context) {
			evtedor.modules.RestrictionsModule.__hx_ctor_evtedor_modules_RestrictionsModule(this, context);
		}
		
		
		public static void __hx_ctor_evtedor_modules_RestrictionsModule(evtedor.modules.RestrictionsModule __hx_this, evtedor.Context context) {
			__hx_this.context = context;
		}
		
		
		/// <summary>
		/// An empty restriction object yields true. Because of short-circuiting, checks after the
		/// first false one are never run, including the headquarters check that can throw on
		/// missing storage data.
		/// </summary>
		public virtual bool areRestrictionsMet(object r) {
			if (( ( ( ( ( this.isPlayerLevelRestrictionMet(r) && this.isHeadquarterLevelRestrictionMet(r) ) && this.isAcademyLevelRestrictionMet(r) ) && this.isOpenCellRestrictionMet(r) ) && this.isMoreExpensiveIapNotBoughtRestrictionMet(r) ) && this.isMoreExpensiveIapBoughtRestrictionMet(r) )) {
				return this.isTutorialStageDoneRestrictionMet(r);
			}
			else {
				return false;
			}
			
		}
		
		
		/// <summary>
		/// Returns normally when all checks pass. Otherwise it throws a wrapped HaxeException
		/// carrying a message for the first failing check, in the same order as areRestrictionsMet.
		/// </summary>
		public virtual void ensureRestrictionsMet(object r) {
			if (( ! (this.isPlayerLevelRestrictionMet(r)) )) {
				throw haxe.lang.HaxeException.wrap("Недостаточный уровень игрока");
			}
			
			if (( ! (this.isHeadquarterLevelRestrictionMet(r)) )) {
				throw haxe.lang.HaxeException.wrap("Недостаточный уровень штаба");
			}
			
			if (( ! (this.isAcademyLevelRestrictionMet(r)) )) {
				throw haxe.lang.HaxeException.wrap("Недостаточный уровень академии");
			}
			
			if (( ! (this.isOpenCellRestrictionMet(r)) )) {
				throw haxe.lang.HaxeException.wrap("Необходимая ячейка еще не открыта или не в нужном стейте");
			}
			
			if (( ! (this.isMoreExpensiveIapNotBoughtRestrictionMet(r)) )) {
				throw haxe.lang.HaxeException.wrap("Куплен более дорогой инапп");
			}
			
			if (( ! (this.isMoreExpensiveIapBoughtRestrictionMet(r)) )) {
				throw haxe.lang.HaxeException.wrap("Не куплен более дорогой инапп");
			}
			
			if (( ! (this.isTutorialStageDoneRestrictionMet(r)) )) {
				throw haxe.lang.HaxeException.wrap("Не выполнен необходимый туториала");
			}
			
		}
		
		
		/// <summary>
		/// Experience is read from storage at self.player.exp through the player module's own
		/// context, and a missing value counts as 0. The level comes from PlayerModule.getLevel and
		/// passes when it is equal to or above the required level.
		/// </summary>
		public virtual bool isPlayerLevelRestrictionMet(object r) {
			bool result = true;
			if (global::haxe.root.Reflect.hasField(r, "playerLevel")) {
				int requiredLevel = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(r, "playerLevel", 2034350691, true))) );
				evtedor.modules.PlayerModule pm = this.context.modules.player;
				object expObj = pm.context.storage._get(new haxe.root.Array<object>(new object[]{"self", "player", "exp"}));
				int playerLevel = pm.getLevel(( (expObj != null) ? global::haxe.lang.Runtime.toInt(expObj) : 0 ));
				if (( playerLevel < requiredLevel )) {
					result = false;
				}
				
			}
			
			return result;
		}
		
		
		/// <summary>
		/// The storage key is self.headquartersLevel, not the restriction's field name. A missing
		/// stored level throws, but only when the restriction asks for a headquarters level.
		/// </summary>
		public virtual bool isHeadquarterLevelRestrictionMet(object r) {
			bool result = true;
			if (global::haxe.root.Reflect.hasField(r, "headquarterLevel")) {
				int requiredLevel = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(r, "headquarterLevel", 1504061144, true))) );
				object levelObj = this.context.storage._get(new haxe.root.Array<object>(new object[]{"self", "headquartersLevel"}));
				int headquarterLevel = ((int) (0) );
				if (( levelObj != null )) {
					headquarterLevel = ((int) (haxe.lang.Runtime.toInt(levelObj)) );
				}
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/RestrictionsModule.hx:56: characters 16-66)");
				}
				
				if (( headquarterLevel < requiredLevel )) {
					result = false;
				}
				
			}
			
			return result;
		}
		
		
		/// <summary>
		/// The academy comes from the map module. If there is none, the check fails; otherwise its
		/// level must be at least the required one.
		/// </summary>
		public virtual bool isAcademyLevelRestrictionMet(object r) {
			bool result = true;
			if (global::haxe.root.Reflect.hasField(r, "academyLevel")) {
				int requiredLevel = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(r, "academyLevel", 777664504, true))) );
				object academy = this.context.modules.map.getAcademy();
				if (( ( academy == null ) || ( global::haxe.lang.Runtime.compare(((int) (global::haxe.lang.Runtime.getField_f(academy, "level", 1919096196, true)) ), ((int) (requiredLevel) )) < 0 ) )) {
					result = false;
				}
				
			}
			
			return result;
		}
		
		
		/// <summary>
		/// The openCell value is passed unchanged to globalMap.isCellRestrictionMet, which decides
		/// the result.
		/// </summary>
		public virtual bool isOpenCellRestrictionMet(object r) {
			bool result = true;
			if (global::haxe.root.Reflect.hasField(r, "openCell")) {
				result = this.context.modules.globalMap.isCellRestrictionMet(global::haxe.lang.Runtime.getField(r, "openCell", 1660485260, true));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Reads the stored self.maxIapPurchased. If nothing is stored, the check passes. Otherwise
		/// a positive compareIapPrice(stored, required) fails it, so an equal result (0) still
		/// passes.
		/// </summary>
		public virtual bool isMoreExpensiveIapNotBoughtRestrictionMet(object r) {
			evtedor.modules.RestrictionsModule _gthis = this;
			bool result = true;
			if (global::haxe.root.Reflect.hasField(r, "moreExpensiveIapNotBought")) {
				string iapPurchased = global::haxe.lang.Runtime.toString(this.context.storage._get(new haxe.root.Array<object>(new object[]{"self", "maxIapPurchased"})));
				string iapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(r, "moreExpensiveIapNotBought", 1043754044, true));
				bool alreadyBought = false;
				if (( ! ((global::haxe.lang.Runtime.eq(iapPurchased, default(string))) ) )) {
					string iid = null;
					if (( ! ((global::haxe.lang.Runtime.eq(iapPurchased, default(string))) ) )) {
						iid = iapPurchased;
					}
					else {
						throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/RestrictionsModule.hx:84: characters 75-88)");
					}
					
					alreadyBought = _gthis.context.modules.offers.compareIapPrice(iid, iapId) > 0;
				}
				else {
					alreadyBought = false;
				}
				
				if (alreadyBought) {
					result = false;
				}
				
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Here alreadyBought ends up true exactly when the check fails.
		/// </summary>
		public virtual bool isMoreExpensiveIapBoughtRestrictionMet(object r) {
			evtedor.modules.RestrictionsModule _gthis = this;
			bool result = true;
			if (global::haxe.root.Reflect.hasField(r, "moreExpensiveIapBought")) {
				string iapPurchased = global::haxe.lang.Runtime.toString(this.context.storage._get(new haxe.root.Array<object>(new object[]{"self", "maxIapPurchased"})));
				string iapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(r, "moreExpensiveIapBought", 1335162573, true));
				bool alreadyBought = false;
				if (( ! ((global::haxe.lang.Runtime.eq(iapPurchased, default(string))) ) )) {
					string iid = null;
					if (( ! ((global::haxe.lang.Runtime.eq(iapPurchased, default(string))) ) )) {
						iid = iapPurchased;
					}
					else {
						throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/RestrictionsModule.hx:94: characters 76-89)");
					}
					
					// The check passes only when compareIapPrice(stored, required) is positive.
					alreadyBought = _gthis.context.modules.offers.compareIapPrice(iid, iapId) <= 0;
				}
				else {
					// With nothing stored in maxIapPurchased, this check always fails.
					alreadyBought = true;
				}
				
				if (alreadyBought) {
					result = false;
				}
				
			}
			
			return result;
		}
		
		
		/// <summary>
		/// The field is converted to a string and passed to tutorial.isTutorDone as a stage id.
		/// </summary>
		public virtual bool isTutorialStageDoneRestrictionMet(object r) {
			bool result = true;
			if (global::haxe.root.Reflect.hasField(r, "tutorialStageDone")) {
				result = this.context.modules.tutorial.isTutorDone(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(r, "tutorialStageDone", 1507535586, true)));
			}
			
			return result;
		}
		
		
		public evtedor.Context context;
		
		/// <summary>
		/// Only context is handled here by its hash; other names go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 427267567:
				{
					this.context = ((evtedor.Context) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1138200594:
				{
					return new haxe.lang.Closure(this, "isAcademyLevelRestrictionMet", 1138200594);
				}
				
				
				case 607808855:
				{
					return new haxe.lang.Closure(this, "ensureRestrictionsMet", 607808855);
				}
				
				
				case 1470987649:
				{
					return new haxe.lang.Closure(this, "areRestrictionsMet", 1470987649);
				}
				
				
				case 65399810:
				{
					return new haxe.lang.Closure(this, "isMoreExpensiveIapNotBoughtRestrictionMet", 65399810);
				}
				
				
				case 549311474:
				{
					return new haxe.lang.Closure(this, "isHeadquarterLevelRestrictionMet", 549311474);
				}
				
				
				case 537918953:
				{
					return new haxe.lang.Closure(this, "isPlayerLevelRestrictionMet", 537918953);
				}
				
				
				case 427267567:
				{
					return this.context;
				}
				
				
				case 295543974:
				{
					return new haxe.lang.Closure(this, "isOpenCellRestrictionMet", 295543974);
				}
				
				
				case 1416596007:
				{
					return new haxe.lang.Closure(this, "isMoreExpensiveIapBoughtRestrictionMet", 1416596007);
				}
				
				
				case 659659560:
				{
					return new haxe.lang.Closure(this, "isTutorialStageDoneRestrictionMet", 659659560);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// ensureRestrictionsMet returns nothing, so its case breaks out and the call yields null;
		/// the other cases return the boolean from their check.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, haxe.root.Array dynargs) {
			switch (hash) {
				case 1138200594:
				{
					return this.isAcademyLevelRestrictionMet(dynargs.__get(0));
				}
				
				
				case 607808855:
				{
					this.ensureRestrictionsMet(dynargs.__get(0));
					break;
				}
				
				
				case 1470987649:
				{
					return this.areRestrictionsMet(dynargs.__get(0));
				}
				
				
				case 65399810:
				{
					return this.isMoreExpensiveIapNotBoughtRestrictionMet(dynargs.__get(0));
				}
				
				
				case 549311474:
				{
					return this.isHeadquarterLevelRestrictionMet(dynargs.__get(0));
				}
				
				
				case 537918953:
				{
					return this.isPlayerLevelRestrictionMet(dynargs.__get(0));
				}
				
				
				case 295543974:
				{
					return this.isOpenCellRestrictionMet(dynargs.__get(0));
				}
				
				
				case 1416596007:
				{
					return this.isMoreExpensiveIapBoughtRestrictionMet(dynargs.__get(0));
				}
				
				
				case 659659560:
				{
					return this.isTutorialStageDoneRestrictionMet(dynargs.__get(0));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return null;
		}
		
		
		/// <summary>
		/// context is this class's only data field and is added before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(haxe.root.Array baseArr) {
			baseArr.push("context");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
	}
}
