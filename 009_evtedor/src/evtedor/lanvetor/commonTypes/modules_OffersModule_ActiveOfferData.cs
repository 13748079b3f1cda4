/*
 * Wraps loosely typed objects as typed records: each constructor pulls named fields out of a
 * dynamic value through the Haxe runtime into protected fields, and the public properties return
 * them through protected getters. The active-offer and offer-settings records expose no setters,
 * while the global-offer record can be updated later through Dispatch, which applies one change
 * addressed by a field path and then raises the matching event.
 */
using elravan.clientapi;

namespace evtedor.lanvetor.commonTypes {
	
	public class modules_OffersModule_ActiveOfferData
	{
		
		public double endTime {
			get { return this._get_endTime(); }
		}
		
		public string id {
			get { return this._get_id(); }
		}
		
		public int[] indices {
			get { return this._get_indices(); }
		}
		
		public int startSession {
			get { return this._get_startSession(); }
		}
		
		public double startTime {
			get { return this._get_startTime(); }
		}
		
		public modules_OffersModule_ActiveOfferData(object value) {
			this._endTime = global::haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
			this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			int[] arr_indices = default(int[]);
			// The raw array holds untyped elements, so it is copied into a fresh int array rather
			// than used as is.
			global::haxe.root.Array<object> rawIndices = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "indices", 1666467623, true)) );
			int count = rawIndices.length;
			int[] dest = new int[count];
			// Pre-decrement walks indices from last to first: with count 3 the body runs for 2, 1
			// and 0, and an empty source leaves an empty array. Each element is converted with
			// toInt.
			while (( (--count) > -1 )) {
				dest[count] = global::haxe.lang.Runtime.toInt(rawIndices.__get(count));
			}
			
			arr_indices = dest;
			this._indices = arr_indices;
			// startSession is read as a floating-point field and truncated to int by the cast.
			this._startSession = ((int) (global::haxe.lang.Runtime.getField_f(value, "startSession", 88341268, true)) );
			this._startTime = global::haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
		}
		
		
		protected double _endTime;
		
		protected string _id;
		
		protected int[] _indices;
		
		protected int _startSession;
		
		protected double _startTime;
		
		protected double _get_endTime() {
			return this._endTime;
		}
		
		
		protected string _get_id() {
			return this._id;
		}
		
		
		protected int[] _get_indices() {
			return this._indices;
		}
		
		
		protected int _get_startSession() {
			return this._startSession;
		}
		
		
		protected double _get_startTime() {
			return this._startTime;
		}
		
		
	}
	
}


namespace evtedor.lanvetor.defTypes {
	
	public class CommonOfferSettingsDef
	{
		
		public double duration {
			get { return this._get_duration(); }
		}
		
		public string id {
			get { return this._get_id(); }
		}
		
		public System.Nullable<bool> singlePurchase {
			get { return this._get_singlePurchase(); }
		}
		
		public CommonOfferSettingsDef(object value) {
			this._duration = global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
			this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			// When the field is absent, _singlePurchase stays null, so callers can tell a missing
			// setting apart from an explicit false.
			if (( global::haxe.root.Reflect.hasField(value, "singlePurchase") )) {
				this._singlePurchase = ((System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "singlePurchase", 1034739305, true))) );
			}
			
		}
		
		
		protected double _duration;
		
		protected string _id;
		
		protected System.Nullable<bool> _singlePurchase;
		
		protected double _get_duration() {
			return this._duration;
		}
		
		
		protected string _get_id() {
			return this._id;
		}
		
		
		protected System.Nullable<bool> _get_singlePurchase() {
			return this._singlePurchase;
		}
		
		
	}
	
}


namespace evtedor.lanvetor.stateTypes {
	
	public class GlobalOfferData : elravan.clientapi.IDispatcher
	{
		
		public event System.Action<int> startSessionChanged;
		
		public event System.Action<string> idChanged;
		
		public int startSession {
			get { return this._get_startSession(); }
		}
		
		public string id {
			get { return this._get_id(); }
		}
		
		public GlobalOfferData(object value) {
			this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			this._startSession = ((int) (global::haxe.lang.Runtime.getField_f(value, "startSession", 88341268, true)) );
		}
		
		
		protected string _id;
		
		protected int _startSession;
		
		protected string _get_id() {
			return this._id;
		}
		
		
		protected int _get_startSession() {
			return this._startSession;
		}
		
		
		/// <summary>
		/// The top of path names the field at this level. Both known fields are leaves, so a path
		/// that goes on past them throws. An unknown name is pushed back so the stack is unchanged,
		/// and false tells the caller nothing was applied. On success the field is stored before
		/// its event fires, so a handler reading the property sees the new value. For example, a
		/// path holding only "id" sets _id, raises idChanged and returns true.
		/// </summary>
		public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
			string field = path.Pop();
			bool @continue = ( path.Count > 0 );
			switch (field){
				case "id":
				{
					if (( ! (@continue) )) {
						this._id = global::haxe.lang.Runtime.toString(value);
						if (( this.idChanged != null )) {
							this.idChanged(this._id);
						}
						
					}
					else {
						throw new System.Exception("Invalid change dispatch: id");
					}
					
					break;
				}
				
				
				case "startSession":
				{
					if (( ! (@continue) )) {
						this._startSession = global::haxe.lang.Runtime.toInt(value);
						if (( this.startSessionChanged != null )) {
							this.startSessionChanged(this._startSession);
						}
						
					}
					else {
						throw new System.Exception("Invalid change dispatch: startSession");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(field);
					return false;
				}
				
			}
			
			return true;
		}
		
		
	}
	
}
