/*
 * Reads an advice condition from a dynamic object into ten nullable fields and exposes each
 * through a read-only property. Six fields are booleans (buildMapItem, captureCity, enemyLimit,
 * openCell, repairKeyItem, upgradeHq) and four are doubles (recaptureMines, upgradeActions,
 * upgradeMapItem, upgradeUnits). Each property calls a protected getter that returns its backing
 * field unchanged. In the shown code the constructor is the only place that writes the fields, so
 * a caller sees either the value from the source object or null.
 */
namespace lanvetor.evtedor.defData {
	using haxe.root;
	public class AdviceConditionDef : object {
		/// <summary>
		/// Each key is tested with Reflect.hasField before it is read. A key missing from value
		/// leaves its field null rather than false or 0, so callers can tell an absent key from an
		/// explicit false or zero.
		/// </summary>
		public    AdviceConditionDef(object value){
			unchecked {
								// The ten checks are independent and run in a fixed order, and
								// whether one key is present has no effect on the others. Example:
								// {captureCity: true, upgradeUnits: 3} gives captureCity = true,
								// upgradeUnits = 3.0 and null for the other eight.
								if (Reflect.hasField(value,((string)("buildMapItem"))))
				{
					this._buildMapItem = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, ((string)("buildMapItem")), 1024698433, true))) );
				}
				if (Reflect.hasField(value,((string)("captureCity"))))
				{
					this._captureCity = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, ((string)("captureCity")), 1355082065, true))) );
				}
				if (Reflect.hasField(value,((string)("enemyLimit"))))
				{
					this._enemyLimit = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, ((string)("enemyLimit")), 805582803, true))) );
				}
				if (Reflect.hasField(value,((string)("openCell"))))
				{
					this._openCell = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, ((string)("openCell")), 1660485260, true))) );
				}
				if (Reflect.hasField(value,((string)("recaptureMines"))))
				{
					this._recaptureMines = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, ((string)("recaptureMines")), 1403326541, true))) );
				}
				if (Reflect.hasField(value,((string)("repairKeyItem"))))
				{
					this._repairKeyItem = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, ((string)("repairKeyItem")), 673823877, true))) );
				}
				if (Reflect.hasField(value,((string)("upgradeActions"))))
				{
					this._upgradeActions = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, ((string)("upgradeActions")), 1550418625, true))) );
				}
				if (Reflect.hasField(value,((string)("upgradeHq"))))
				{
					this._upgradeHq = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, ((string)("upgradeHq")), 1518162629, true))) );
				}
				if (Reflect.hasField(value,((string)("upgradeMapItem"))))
				{
					this._upgradeMapItem = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, ((string)("upgradeMapItem")), 536279187, true))) );
				}
				if (Reflect.hasField(value,((string)("upgradeUnits"))))
				{
					this._upgradeUnits = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, ((string)("upgradeUnits")), 1105391411, true))) );
				}
			}
		}
		
		
		/// <summary>
		/// None of the public properties has a setter. Each one returns the value of its protected
		/// getter, which is exactly what the constructor stored, or null.
		/// </summary>
		public   global::System.Nullable<double> upgradeUnits{
			get {
				return this._get_upgradeUnits();
			}
		}
		
		
		public   global::System.Nullable<double> upgradeMapItem{
			get {
				return this._get_upgradeMapItem();
			}
		}
		
		
		public   global::System.Nullable<bool> upgradeHq{
			get {
				return this._get_upgradeHq();
			}
		}
		
		
		public   global::System.Nullable<double> upgradeActions{
			get {
				return this._get_upgradeActions();
			}
		}
		
		
		public   global::System.Nullable<bool> repairKeyItem{
			get {
				return this._get_repairKeyItem();
			}
		}
		
		
		public   global::System.Nullable<double> recaptureMines{
			get {
				return this._get_recaptureMines();
			}
		}
		
		
		public   global::System.Nullable<bool> openCell{
			get {
				return this._get_openCell();
			}
		}
		
		
		public   global::System.Nullable<bool> enemyLimit{
			get {
				return this._get_enemyLimit();
			}
		}
		
		
		public   global::System.Nullable<bool> captureCity{
			get {
				return this._get_captureCity();
			}
		}
		
		
		public   global::System.Nullable<bool> buildMapItem{
			get {
				return this._get_buildMapItem();
			}
		}
		
		
		/// <summary>
		/// The protected getters are the single read path from the fields to the properties. They
		/// are not virtual, so a subclass can call them but cannot override them.
		/// </summary>
		protected    global::System.Nullable<bool> _get_buildMapItem(){
			unchecked {
				return this._buildMapItem;
			}
		}
		
		
		protected    global::System.Nullable<bool> _get_captureCity(){
			unchecked {
				return this._captureCity;
			}
		}
		
		
		protected    global::System.Nullable<bool> _get_enemyLimit(){
			unchecked {
				return this._enemyLimit;
			}
		}
		
		
		protected    global::System.Nullable<bool> _get_openCell(){
			unchecked {
				return this._openCell;
			}
		}
		
		
		protected    global::System.Nullable<double> _get_recaptureMines(){
			unchecked {
				return this._recaptureMines;
			}
		}
		
		
		protected    global::System.Nullable<bool> _get_repairKeyItem(){
			unchecked {
				return this._repairKeyItem;
			}
		}
		
		
		protected    global::System.Nullable<double> _get_upgradeActions(){
			unchecked {
				return this._upgradeActions;
			}
		}
		
		
		protected    global::System.Nullable<bool> _get_upgradeHq(){
			unchecked {
				return this._upgradeHq;
			}
		}
		
		
		protected    global::System.Nullable<double> _get_upgradeMapItem(){
			unchecked {
				return this._upgradeMapItem;
			}
		}
		
		
		protected    global::System.Nullable<double> _get_upgradeUnits(){
			unchecked {
				return this._upgradeUnits;
			}
		}
		
		
		/// <summary>
		/// Every backing field starts as null and is assigned only when its key exists in the
		/// source object.
		/// </summary>
		protected   global::System.Nullable<bool> _buildMapItem;
		
		protected   global::System.Nullable<bool> _captureCity;
		
		protected   global::System.Nullable<bool> _enemyLimit;
		
		protected   global::System.Nullable<bool> _openCell;
		
		protected   global::System.Nullable<double> _recaptureMines;
		
		protected   global::System.Nullable<bool> _repairKeyItem;
		
		protected   global::System.Nullable<double> _upgradeActions;
		
		protected   global::System.Nullable<bool> _upgradeHq;
		
		protected   global::System.Nullable<double> _upgradeMapItem;
		
		protected   global::System.Nullable<double> _upgradeUnits;
	}
}
