/*
 * Reads one settings object through haxe.lang.Runtime field lookups and copies its values into
 * typed fields in a single constructor pass: a name-to-int map, a double, a double array, two ints
 * and a string array. Each public property forwards to a protected getter that returns the stored
 * field. The arrays and dictionary handed out are therefore the same instances the constructor
 * built, so a caller's edits show up in every later read. No member in this class writes the
 * fields again after construction.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;

	public class LocalOfferSettingsDef {
		public LocalOfferSettingsDef(object value) {
			unchecked {
				global::System.Collections.Generic.Dictionary<string, int> tmp;
				// algorithmWeight is read as a plain object whose own field names become
				// dictionary keys. Reflect.fields supplies the names and each value goes through
				// Runtime.toInt, so an object such as {a: 3, b: 1} yields a mapped to 3 and b
				// mapped to 1. An object with no fields gives an empty map, not null.
				object tmp1 = global::haxe.lang.Runtime.getField(value, "algorithmWeight", ((int) (625020743)), true);
				global::System.Collections.Generic.Dictionary<string, int> tmp2 = new global::System.Collections.Generic.Dictionary<string, int>();
				int tmp3 = 0;
				haxe.root.Array tmp4 = global::haxe.root.Reflect.fields(tmp1);
				while (tmp3 < tmp4.length) {
					string tmp5 = global::haxe.lang.Runtime.toString(tmp4.__get(tmp3));
					tmp3++;
					// Dictionary.Add throws ArgumentException on a key that is already present, so
					// each field name may appear only once.
					tmp2.Add(tmp5, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(tmp1, tmp5)));
				}
				
				tmp = tmp2;
				this._algorithmWeight = tmp;
				// cooldown keeps the double that getField_f returns, unlike the int fields below,
				// which are truncated.
				this._cooldown = global::haxe.lang.Runtime.getField_f(value, "cooldown", ((int) (2040679339)), true);
				double[] tmp6;
				// The cast requires durations to hold a haxe.root.Array. The copy loop walks from
				// length-1 down to 0, so for three entries it writes slots 2, 1, then 0, and an
				// empty list gives an empty array.
				haxe.root.Array tmp7 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "durations", ((int) (1740593823)), true)) );
				int tmp8 = tmp7.length;
				double[] tmp9 = new double[tmp8];
				while (tmp8-- > 0) {
					tmp9[tmp8] = global::haxe.lang.Runtime.toDouble(tmp7.__get(tmp8));
				}
				
				tmp6 = tmp9;
				this._durations = tmp6;
				// The (int) cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
				// Inside this unchecked block, a value outside the int range produces no
				// exception.
				this._forceShowAtSession = ((int) (global::haxe.lang.Runtime.getField_f(value, "forceShowAtSession", ((int) (737691899)), true)) );
				this._localPackMaxCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "localPackMaxCount", ((int) (552416655)), true)) );
				string[] tmp10;
				// starterPacks is copied with the same backward loop, with each element converted
				// by Runtime.toString.
				haxe.root.Array tmp11 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "starterPacks", ((int) (1903775659)), true)) );
				int tmp12 = tmp11.length;
				string[] tmp13 = new string[tmp12];
				while (tmp12-- > 0) {
					tmp13[tmp12] = global::haxe.lang.Runtime.toString(tmp11.__get(tmp12));
				}
				
				tmp10 = tmp13;
				this._starterPacks = tmp10;
			}
		}
		
		/// <summary>
		/// Built once in the constructor; the algorithmWeight property returns this same instance.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, int> _algorithmWeight;
		
		protected double _cooldown;
		
		protected double[] _durations;
		
		protected int _forceShowAtSession;
		
		protected int _localPackMaxCount;
		
		protected string[] _starterPacks;
		
		public string[] starterPacks {
			get {
				return this._get_starterPacks();
			}
		}
		
		public int localPackMaxCount {
			get {
				return this._get_localPackMaxCount();
			}
		}
		
		public int forceShowAtSession {
			get {
				return this._get_forceShowAtSession();
			}
		}
		
		public double[] durations {
			get {
				return this._get_durations();
			}
		}
		
		public double cooldown {
			get {
				return this._get_cooldown();
			}
		}
		
		public global::System.Collections.Generic.Dictionary<string, int> algorithmWeight {
			get {
				return this._get_algorithmWeight();
			}
		}
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_algorithmWeight() {
			unchecked {
				return this._algorithmWeight;
			}
		}
		
		
		protected double _get_cooldown() {
			unchecked {
				return this._cooldown;
			}
		}
		
		
		protected double[] _get_durations() {
			unchecked {
				return ((double[]) (this._durations) );
			}
		}
		
		
		protected int _get_forceShowAtSession() {
			unchecked {
				return this._forceShowAtSession;
			}
		}
		
		
		protected int _get_localPackMaxCount() {
			unchecked {
				return this._localPackMaxCount;
			}
		}
		
		
		protected string[] _get_starterPacks() {
			unchecked {
				return ((string[]) (this._starterPacks) );
			}
		}
		
	}
}
