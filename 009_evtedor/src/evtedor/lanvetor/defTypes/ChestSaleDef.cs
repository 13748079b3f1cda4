/*
 * Reads the prices of a chest sale: a buyCost map, a packAmount and a packCost map. Both maps are
 * built by walking the fields of a sub-object and converting each value with toInt. All three keys
 * are read without a presence check.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class ChestSaleDef : object {
		public    ChestSaleDef(object value){
			unchecked {
								// For a buyCost of {a: 10} the loop adds a→10. An empty sub-object
								// gives an empty Dictionary, and Add would throw on a repeated
								// name.
								object _this = haxe.lang.Runtime.getField(value, ((string)("buyCost")), 185780403, true);
				global::System.Collections.Generic.Dictionary<string, int> outMap = new global::System.Collections.Generic.Dictionary<string, int>();
				{
					int _g = 0;
					global::haxe.root.Array @in = global::haxe.root.Reflect.fields(_this);
					while (_g < @in.length){
						string key = global::haxe.lang.Runtime.toString(@in.__get(_g));
						++_g;
						string key1 = ((string) (key) );
						int value1 = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(_this, key))) );
						outMap.Add(key1, value1);
					}
				}
				
				this._buyCost = outMap;
				// packAmount is truncated from double to int, so 2.9 becomes 2.
				this._packAmount = ((int) (haxe.lang.Runtime.getField_f(value, ((string)("packAmount")), 396330385, true)) );
				// packCost gets its own counter and Dictionary, separate from those used for
				// buyCost.
				object _this1 = haxe.lang.Runtime.getField(value, ((string)("packCost")), 629580230, true);
				global::System.Collections.Generic.Dictionary<string, int> outMap1 = new global::System.Collections.Generic.Dictionary<string, int>();
				{
					int _g1 = 0;
					global::haxe.root.Array in1 = global::haxe.root.Reflect.fields(_this1);
					while (_g1 < in1.length){
						string key2 = global::haxe.lang.Runtime.toString(in1.__get(_g1));
						++_g1;
						string key3 = ((string) (key2) );
						int value2 = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(_this1, key2))) );
						outMap1.Add(key3, value2);
					}
				}
				
				this._packCost = outMap1;
			}
		}
		
		
		/// <summary>
		/// The map properties return the stored Dictionary instances, so a caller that edits one
		/// changes it for every later reader.
		/// </summary>
		public   global::System.Collections.Generic.Dictionary<string, int> packCost{
			get {
				return this._get_packCost();
			}
		}
		
		
		public   int packAmount{
			get {
				return this._get_packAmount();
			}
		}
		
		
		public   global::System.Collections.Generic.Dictionary<string, int> buyCost{
			get {
				return this._get_buyCost();
			}
		}
		
		
		protected    global::System.Collections.Generic.Dictionary<string, int> _get_buyCost(){
			unchecked {
				return this._buyCost;
			}
		}
		
		
		protected    int _get_packAmount(){
			unchecked {
				return this._packAmount;
			}
		}
		
		
		protected    global::System.Collections.Generic.Dictionary<string, int> _get_packCost(){
			unchecked {
				return this._packCost;
			}
		}
		
		
		protected   global::System.Collections.Generic.Dictionary<string, int> _buyCost;
		
		protected   int _packAmount;
		
		protected   global::System.Collections.Generic.Dictionary<string, int> _packCost;
	}
}
