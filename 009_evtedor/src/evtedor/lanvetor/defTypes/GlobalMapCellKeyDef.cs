/*
 * Extends the story cell with repair data: a name, a repairCost table of integer amounts, a
 * repairReward wrapped in GlobalMapCellKeyReward, and a repairTime number. The
 * GlobalMapCellStoryDef and GlobalMapCellDef constructors read their fields from the same object
 * first. None of the four fields here is guarded by hasField.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class GlobalMapCellKeyDef : global::evtedor.lanvetor.defTypes.GlobalMapCellStoryDef {
		
		public GlobalMapCellKeyDef(object value) : base(value) {
			unchecked {
				{
					this._name = Runtime.toString(Runtime.getField(value, "name", 1224700491, true));
				}
			}
			unchecked {
				{
					  System.Collections.Generic.Dictionary<string,int> f = null;
					  // Each field of repairCost becomes one entry; for { wood: 20 } the table
					  // holds wood → 20. An empty object gives an empty table.
					  object o = Runtime.getField(value, "repairCost", 1843440186, true);
					  {
						  System.Collections.Generic.Dictionary<string,int> temp_hash13 = new System.Collections.Generic.Dictionary<string,int>();
						   int _g_counter_63 = 0;
						   haxe.root.Array fields = haxe.root.Reflect.fields(o);
						  while (( _g_counter_63 < fields.length )) {
							   int temp_expr20 = _g_counter_63++;
							   string field =  (( string )(((object) (fields[temp_expr20]) )) );
							  temp_hash13.Add(field, Runtime.toInt(haxe.root.Reflect.field(o, field)));
						  }
						  f = temp_hash13;
					  }
					  this._repairCost = f;
				}
			}
			unchecked {
				{
					// repairReward is passed whole to GlobalMapCellKeyReward, whose three string
					// fields are each optional.
					this._repairReward = new global::evtedor.lanvetor.defTypes.GlobalMapCellKeyReward(Runtime.getField(value, "repairReward", 1727700124, true));
				}
			}
			unchecked {
				{
					// repairTime is stored as a non-nullable double, so it has no missing state
					// once the constructor succeeds.
					this._repairTime = Runtime.toDouble(Runtime.getField(value, "repairTime", 2031663098, true));
				}
			}
		}
		
		
		protected double _repairTime;
		
		public double repairTime {
			get {
				return this._get_repairTime();
			}
		}
		
		
		protected GlobalMapCellKeyReward _repairReward;
		
		public GlobalMapCellKeyReward repairReward {
			get {
				return this._get_repairReward();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _repairCost;
		
		public System.Collections.Generic.Dictionary<string,int> repairCost {
			get {
				return this._get_repairCost();
			}
		}
		
		
		protected string _name;
		
		public string name {
			get {
				return this._get_name();
			}
		}
		
		
		protected string _get_name(){
			unchecked {
				return this._name;
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_repairCost(){
			unchecked {
				return this._repairCost;
			}
		}
		
		
		protected GlobalMapCellKeyReward _get_repairReward(){
			unchecked {
				return this._repairReward;
			}
		}
		
		
		protected double _get_repairTime(){
			unchecked {
				return this._repairTime;
			}
		}
	}
}
