/*
 * Keeps one hero's state as typed fields, filled once from a dynamic object and later changed one
 * field at a time by Dispatch. The constructor always reads exp, heroId and level. It reads the
 * other six fields only when the source object has them, so those stay null otherwise. Dispatch
 * takes a path of field names with the target on top, writes the converted value into the matching
 * field and then raises that field's Changed event with the stored value. Each property only
 * returns its backing field, so the events are the way to learn of a change.
 */
namespace evtedor.lanvetor.stateTypes {
	public class Hero : elravan.clientapi.IDispatcher {
		public Hero(object value) {
			// The unchecked block matters for the double-to-int casts of exp and level: a double
			// outside the int range gives an unspecified result here instead of an
			// OverflowException.
			unchecked {
				// Optional fields are read only behind hasField, so a missing key leaves the field
				// null.
				if(haxe.root.Reflect.hasField(value, "deathEndTime")) {
					this._deathEndTime = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "deathEndTime", 823340212, true));
				}
				// exp and level are read as doubles and cast, which truncates toward zero: 12.9 is
				// stored as 12 and -1.5 as -1.
				this._exp = ((int) (haxe.lang.Runtime.getField_f(value, "exp", 5049501, true)) );
				if(haxe.root.Reflect.hasField(value, "fusionCounter")) {
					this._fusionCounter = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "fusionCounter", 245947224, true));
				}
				if(haxe.root.Reflect.hasField(value, "fusionCritCounter")) {
					this._fusionCritCounter = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "fusionCritCounter", 820642846, true));
				}
				// heroId, exp and level have no hasField check, so the source object is expected
				// to carry them.
				this._heroId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "heroId", 138734197, true));
				this._level = ((int) (haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
				if(haxe.root.Reflect.hasField(value, "mapId")) {
					this._mapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "mapId", 52439447, true));
				}
				if(haxe.root.Reflect.hasField(value, "mapItemId")) {
					this._mapItemId = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "mapItemId", 1810434954, true));
				}
				if(haxe.root.Reflect.hasField(value, "placeTime")) {
					this._placeTime = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "placeTime", 556489844, true));
				}
			}
			
		}
		
		#region placeTime
		/// <summary>
		/// placeTime
		/// </summary>
		public event System.Action<System.Nullable<double>> placeTimeChanged;
		protected System.Nullable<double> _placeTime;
		public System.Nullable<double> placeTime => _get_placeTime();
		protected System.Nullable<double> _get_placeTime( ) {
			return this._placeTime;
		}
		
		
		#endregion
		
		#region mapItemId
		/// <summary>
		/// mapItemId
		/// </summary>
		public event System.Action<System.Nullable<int>> mapItemIdChanged;
		protected System.Nullable<int> _mapItemId;
		public System.Nullable<int> mapItemId => _get_mapItemId();
		protected System.Nullable<int> _get_mapItemId( ) {
			return this._mapItemId;
		}
		
		
		#endregion
		
		#region mapId
		/// <summary>
		/// mapId
		/// </summary>
		public event System.Action<string> mapIdChanged;
		protected string _mapId;
		public string mapId => _get_mapId();
		protected string _get_mapId( ) {
			return this._mapId;
		}
		
		
		#endregion
		
		#region level
		/// <summary>
		/// level
		/// </summary>
		public event System.Action<int> levelChanged;
		protected int _level;
		public int level => _get_level();
		protected int _get_level( ) {
			return this._level;
		}
		
		
		#endregion
		
		#region heroId
		/// <summary>
		/// heroId
		/// </summary>
		public event System.Action<string> heroIdChanged;
		protected string _heroId;
		public string heroId => _get_heroId();
		protected string _get_heroId( ) {
			return this._heroId;
		}
		
		
		#endregion
		
		#region fusionCritCounter
		/// <summary>
		/// fusionCritCounter
		/// </summary>
		public event System.Action<System.Nullable<int>> fusionCritCounterChanged;
		protected System.Nullable<int> _fusionCritCounter;
		public System.Nullable<int> fusionCritCounter => _get_fusionCritCounter();
		protected System.Nullable<int> _get_fusionCritCounter( ) {
			return this._fusionCritCounter;
		}
		
		
		#endregion
		
		#region fusionCounter
		/// <summary>
		/// fusionCounter
		/// </summary>
		public event System.Action<System.Nullable<int>> fusionCounterChanged;
		protected System.Nullable<int> _fusionCounter;
		public System.Nullable<int> fusionCounter => _get_fusionCounter();
		protected System.Nullable<int> _get_fusionCounter( ) {
			return this._fusionCounter;
		}
		
		
		#endregion
		
		#region exp
		/// <summary>
		/// exp
		/// </summary>
		public event System.Action<int> expChanged;
		protected int _exp;
		public int exp => _get_exp();
		protected int _get_exp( ) {
			return this._exp;
		}
		
		
		#endregion
		
		#region deathEndTime
		/// <summary>
		/// deathEndTime
		/// </summary>
		public event System.Action<System.Nullable<double>> deathEndTimeChanged;
		protected System.Nullable<double> _deathEndTime;
		public System.Nullable<double> deathEndTime => _get_deathEndTime();
		protected System.Nullable<double> _get_deathEndTime( ) {
			return this._deathEndTime;
		}
		
		
		#endregion
		
		/// <summary>
		/// Applies one change addressed by path, whose top entry names a field of this hero.
		/// Returns true when the key was handled. When no field matches it returns false with the
		/// key pushed back, so the path is as it came in and a caller or subclass can try it
		/// elsewhere. An empty path makes Pop throw InvalidOperationException.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string key = path.Pop();
			// Entries left after the pop mean the change targets something inside the field. Every
			// field here is a leaf, so each case throws in that situation.
			bool nested = ( path.Count > 0 );
			switch (((string) (key) )) {
				case "deathEndTime":
				{
					if (!nested) {
						// Null clears an optional field to no value instead of being converted,
						// and any other value is converted to double; a null value sets
						// deathEndTime to no value and raises the event with null.
						this._deathEndTime = ( (( value == null )) ? (default(System.Nullable<double>)) : (new System.Nullable<double>(haxe.lang.Runtime.toDouble(value))) );
						// The event fires after the assignment, so a handler reading deathEndTime
						// sees the new value. It fires on every dispatch, even when the value did
						// not change.
						if ((this.deathEndTimeChanged != null)) {
							this.deathEndTimeChanged(this._deathEndTime);
						}
						
					}
					else {
						// A path with deathEndTime on top of further names ends here, because a
						// nullable double has no sub-fields to route to.
						throw new global::System.Exception(("Invalid change dispatch: " + "deathEndTime"));
					}
					
					break;
				}
				
				
				case "exp":
				{
					if (!nested) {
						// Required fields skip the null check and pass the value straight to the
						// converter.
						this._exp = haxe.lang.Runtime.toInt(value);
						if ((this.expChanged != null)) {
							this.expChanged(this._exp);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "exp"));
					}
					
					break;
				}
				
				
				case "fusionCounter":
				{
					if (!nested) {
						this._fusionCounter = ( (( value == null )) ? (default(System.Nullable<int>)) : (new System.Nullable<int>(haxe.lang.Runtime.toInt(value))) );
						if ((this.fusionCounterChanged != null)) {
							this.fusionCounterChanged(this._fusionCounter);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "fusionCounter"));
					}
					
					break;
				}
				
				
				case "fusionCritCounter":
				{
					if (!nested) {
						this._fusionCritCounter = ( (( value == null )) ? (default(System.Nullable<int>)) : (new System.Nullable<int>(haxe.lang.Runtime.toInt(value))) );
						if ((this.fusionCritCounterChanged != null)) {
							this.fusionCritCounterChanged(this._fusionCritCounter);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "fusionCritCounter"));
					}
					
					break;
				}
				
				
				case "heroId":
				{
					if (!nested) {
						this._heroId = haxe.lang.Runtime.toString(value);
						if ((this.heroIdChanged != null)) {
							this.heroIdChanged(this._heroId);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "heroId"));
					}
					
					break;
				}
				
				
				case "level":
				{
					if (!nested) {
						this._level = haxe.lang.Runtime.toInt(value);
						if ((this.levelChanged != null)) {
							this.levelChanged(this._level);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "level"));
					}
					
					break;
				}
				
				
				case "mapId":
				{
					if (!nested) {
						// mapId is optional, so null is kept as a null string instead of being
						// passed to toString.
						this._mapId = ( (( value == null )) ? (default(string)) : (haxe.lang.Runtime.toString(value)) );
						if ((this.mapIdChanged != null)) {
							this.mapIdChanged(this._mapId);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "mapId"));
					}
					
					break;
				}
				
				
				case "mapItemId":
				{
					if (!nested) {
						this._mapItemId = ( (( value == null )) ? (default(System.Nullable<int>)) : (new System.Nullable<int>(haxe.lang.Runtime.toInt(value))) );
						if ((this.mapItemIdChanged != null)) {
							this.mapItemIdChanged(this._mapItemId);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "mapItemId"));
					}
					
					break;
				}
				
				
				case "placeTime":
				{
					if (!nested) {
						this._placeTime = ( (( value == null )) ? (default(System.Nullable<double>)) : (new System.Nullable<double>(haxe.lang.Runtime.toDouble(value))) );
						if ((this.placeTimeChanged != null)) {
							this.placeTimeChanged(this._placeTime);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "placeTime"));
					}
					
					break;
				}
				
				
				default:
				{
					// Without this push, a caller retrying the path would be missing its first
					// name.
					path.Push(key);
					return false;
				}
				
			}
			// Reached only after a case assigned a value, because any nested path has thrown
			// before this point.
			return true;
		}
		
		
		private static global::System.Collections.Generic.Dictionary<string, int> fieldIds = null;
		
	}
}
