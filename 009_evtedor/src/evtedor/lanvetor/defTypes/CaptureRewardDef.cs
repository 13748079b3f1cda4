namespace evtedor.lanvetor.defTypes {
	using haxe.lang;
	/// <summary>
	/// Capture reward table made of ordered levels and a random spread factor.
	/// </summary>
	public class CaptureRewardDef : object {
		public    CaptureRewardDef(object value){
			unchecked {
								// levels is looked up again on every use, inside the loop too. The
								// field must be a haxe Array, and element order is kept.
								global::evtedor.lanvetor.defTypes.CaptureRewardLevel[] _g = new global::evtedor.lanvetor.defTypes.CaptureRewardLevel[((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, ((string)("levels")), 609205871, true)) ).length];
				int _g1 = 0;
				int _g2 = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, ((string)("levels")), 609205871, true)) ).length;
				while (_g1 < _g2){
					int i = _g1++;
					global::evtedor.lanvetor.defTypes.CaptureRewardLevel o = new global::evtedor.lanvetor.defTypes.CaptureRewardLevel(((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, ((string)("levels")), 609205871, true)) ).__get(i));
					_g[i] = o;
				}
				
				this._levels = _g;
				// randomSpread is required and kept as a double, with no range check here.
				this._randomSpread = haxe.lang.Runtime.getField_f(value, ((string)("randomSpread")), 461126870, true);
			}
		}
		
		
		public   double randomSpread{
			get {
				return this._get_randomSpread();
			}
		}
		
		
		public   global::evtedor.lanvetor.defTypes.CaptureRewardLevel[] levels{
			get {
				return this._get_levels();
			}
		}
		
		
		protected    global::evtedor.lanvetor.defTypes.CaptureRewardLevel[] _get_levels(){
			unchecked {
				return this._levels;
			}
		}
		
		
		protected    double _get_randomSpread(){
			unchecked {
				return this._randomSpread;
			}
		}
		
		
		protected   global::evtedor.lanvetor.defTypes.CaptureRewardLevel[] _levels;
		
		protected   double _randomSpread;
	}
}
