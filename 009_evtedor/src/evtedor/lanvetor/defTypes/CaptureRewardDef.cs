/*
 * Parses a capture reward. The levels array becomes CaptureRewardLevel objects in source order,
 * and randomSpread is kept as a double. Both keys are read without a presence check and both
 * values are exposed read-only.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class CaptureRewardDef : object {
		public    CaptureRewardDef(object value){
			unchecked {
								// levels is fetched from value separately for the array size, the
								// loop bound and each element. Index i of the result always holds
								// source element i, and an empty source array gives an empty
								// result.
								global::lanvetor.evtedor.defData.CaptureRewardLevel[] _g = new global::lanvetor.evtedor.defData.CaptureRewardLevel[((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, ((string)("levels")), 609205871, true)) ).length];
				int _g1 = 0;
				int _g2 = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, ((string)("levels")), 609205871, true)) ).length;
				while (_g1 < _g2){
					int i = _g1++;
					global::lanvetor.evtedor.defData.CaptureRewardLevel o = new global::lanvetor.evtedor.defData.CaptureRewardLevel(((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, ((string)("levels")), 609205871, true)) ).__get(i));
					_g[i] = o;
				}
				
				this._levels = _g;
				this._randomSpread = haxe.lang.Runtime.getField_f(value, ((string)("randomSpread")), 461126870, true);
			}
		}
		
		
		public   double randomSpread{
			get {
				return this._get_randomSpread();
			}
		}
		
		
		public   global::lanvetor.evtedor.defData.CaptureRewardLevel[] levels{
			get {
				return this._get_levels();
			}
		}
		
		
		protected    global::lanvetor.evtedor.defData.CaptureRewardLevel[] _get_levels(){
			unchecked {
				return this._levels;
			}
		}
		
		
		protected    double _get_randomSpread(){
			unchecked {
				return this._randomSpread;
			}
		}
		
		
		protected   global::lanvetor.evtedor.defData.CaptureRewardLevel[] _levels;
		
		protected   double _randomSpread;
	}
}
