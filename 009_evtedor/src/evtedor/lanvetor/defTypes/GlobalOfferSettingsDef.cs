/*
 * Reads a global offer's time window and pack list from a dynamic object: endTime and startTime as
 * doubles and packs as a string array. All three are read without a presence check.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class GlobalOfferSettingsDef {
		
		public GlobalOfferSettingsDef(object value){
			unchecked {
				{
					this._endTime = Runtime.toDouble(Runtime.getField(value, "endTime", 790726024, true));
				}
			}
			unchecked {
				{
					  string[] f = null;
					  // packs must be an array, because the cast to haxe.root.Array throws for any
					  // other type.
					  haxe.root.Array o = (( haxe.root.Array )(Runtime.getField(value, "packs", 1028269946, true)) );
					   int i = ( o.length );
					   string[] ret = new string[i];
					  // Fills from the last slot down. Since ret.Length equals o.length, the index
					  // equals i, so two packs are written at 1 then 0 and keep their order.
					  while (( i-- > 0 )) {
						   int temp_expr5 = ( ( i - ( o.length ) ) + ret.Length );
						  ret[temp_expr5] = Runtime.toString(o[i]);
					  }
					  f = ret;
					  this._packs = f;
				}
			}
			unchecked {
				{
					this._startTime = Runtime.toDouble(Runtime.getField(value, "startTime", 99632527, true));
				}
			}
		}
		
		
		protected double _startTime;
		
		public double startTime {
			get {
				return this._get_startTime();
			}
		}
		
		
		protected string[] _packs;
		
		public string[] packs {
			get {
				return this._get_packs();
			}
		}
		
		
		protected double _endTime;
		
		public double endTime {
			get {
				return this._get_endTime();
			}
		}
		
		
		protected double _get_endTime(){
			unchecked {
				return this._endTime;
			}
		}
		
		
		protected string[] _get_packs(){
			unchecked {
				return this._packs;
			}
		}
		
		
		protected double _get_startTime(){
			unchecked {
				return this._startTime;
			}
		}
	}
}
