/*
 * Reads one capture reward level with two optional parts: a resources map from string to int and a
 * rewardPack string. A key missing from value leaves its field null, so a level can carry
 * resources, a pack, both or neither.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class CaptureRewardLevel : object {
		public    CaptureRewardLevel(object value){
			unchecked {
								// The resources sub-object is walked with Reflect.fields only when
								// the key exists. Each value goes through toInt, so {a: 3} yields
								// a→3, and Add would throw if a name repeated.
								if (global::haxe.root.Reflect.hasField(value, ((string)("resources")))){
					object _this = haxe.lang.Runtime.getField(value, ((string)("resources")), 967890917, true);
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
					
					this._resources = outMap;
				}
				
				// rewardPack is checked independently of resources. If it is absent the field
				// stays null, not an empty string.
				if (global::haxe.root.Reflect.hasField(value, ((string)("rewardPack")))){
					this._rewardPack = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("rewardPack")), 275317224, true));
				}
				
			}
		}
		
		
		public   string rewardPack{
			get {
				return this._get_rewardPack();
			}
		}
		
		
		public   global::System.Collections.Generic.Dictionary<string, int> resources{
			get {
				return this._get_resources();
			}
		}
		
		
		protected    global::System.Collections.Generic.Dictionary<string, int> _get_resources(){
			unchecked {
				return this._resources;
			}
		}
		
		
		protected    string _get_rewardPack(){
			unchecked {
				return this._rewardPack;
			}
		}
		
		
		protected   global::System.Collections.Generic.Dictionary<string, int> _resources;
		
		protected   string _rewardPack;
	}
}
