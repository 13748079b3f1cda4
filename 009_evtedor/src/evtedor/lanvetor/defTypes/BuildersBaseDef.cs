/*
 * Extends MapItemDef with three market strings (title, image and description) and builds its
 * levels as BuildersBaseLevelDef objects. The base constructor runs on the same value before the
 * market strings are read.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class BuildersBaseDef : global::lanvetor.evtedor.defData.MapItemDef {
		public    BuildersBaseDef(object value) : base(((object) (value) )){
			unchecked {
				this._marketDescription = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("marketDescription")), 76401824, true));
				this._marketImage = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("marketImage")), 745918463, true));
				this._marketTitle = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("marketTitle")), 2135410236, true));
			}
		}
		
		
		public   string marketTitle{
			get {
				return this._get_marketTitle();
			}
		}
		
		
		public   string marketImage{
			get {
				return this._get_marketImage();
			}
		}
		
		
		public   string marketDescription{
			get {
				return this._get_marketDescription();
			}
		}
		
		
		/// <summary>
		/// Overrides the base level builder. Each element of the array value becomes a
		/// BuildersBaseLevelDef at the same index, and an empty array yields an empty result.
		/// </summary>
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			unchecked {
				// The array is created as BuildersBaseLevelDef[] and returned as MapItemLevelDef[]
				// through array covariance. Storing any other MapItemLevelDef subtype into the
				// returned array would throw ArrayTypeMismatchException.
				global::lanvetor.evtedor.defData.BuildersBaseLevelDef[] _g = new global::lanvetor.evtedor.defData.BuildersBaseLevelDef[((global::haxe.root.Array) (value) ).length];
				int _g1 = 0;
				int _g2 = ((global::haxe.root.Array) (value) ).length;
				while (_g1 < _g2){
					int i = _g1++;
					global::lanvetor.evtedor.defData.BuildersBaseLevelDef o = new global::lanvetor.evtedor.defData.BuildersBaseLevelDef(((global::haxe.root.Array) (value) ).__get(i));
					_g[i] = o;
				}
				
				return _g;
			}
		}
		
		
		protected    string _get_marketDescription(){
			unchecked {
				return this._marketDescription;
			}
		}
		
		
		protected    string _get_marketImage(){
			unchecked {
				return this._marketImage;
			}
		}
		
		
		protected    string _get_marketTitle(){
			unchecked {
				return this._marketTitle;
			}
		}
		
		
		protected   string _marketDescription;
		
		protected   string _marketImage;
		
		protected   string _marketTitle;
	}
}
