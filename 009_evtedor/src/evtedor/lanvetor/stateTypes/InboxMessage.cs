/*
 * Holds one inbox message as typed fields, built from a dynamic object and then updated field by
 * field through Dispatch. Six fields (description, duration, id, localeUrl, time, title) are read
 * unconditionally. The other five (iconUrl, showForced, type, typeValueId, viewed) are read only
 * when present and otherwise stay null. Dispatch pops the field name from the top of a path stack,
 * converts the value to that field's type, stores it and raises the matching Changed event.
 * Unknown names are pushed back and reported with false, and names followed by further path
 * entries throw.
 */
namespace evtedor.lanvetor.stateTypes {
	public class InboxMessage : elravan.clientapi.IDispatcher {
		public InboxMessage(object value) {
			unchecked {
				this._description = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "description", 1595738364, true));
				// duration and time are read through getField_f and stored as doubles with no
				// conversion or rounding.
				this._duration = haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
				// iconUrl and the other optional fields are read only behind hasField, so an
				// absent key leaves a null string or a null bool.
				if(haxe.root.Reflect.hasField(value, "iconUrl")) {
					this._iconUrl = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "iconUrl", 1444097398, true));
				}
				this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
				this._localeUrl = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "localeUrl", 443337461, true));
				// showForced and viewed are nullable bools, so each can be unset, true or false.
				if(haxe.root.Reflect.hasField(value, "showForced")) {
					this._showForced = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "showForced", 1727766774, true));
				}
				this._time = haxe.lang.Runtime.getField_f(value, "time", 1291635725, true);
				this._title = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "title", 272307608, true));
				if(haxe.root.Reflect.hasField(value, "type")) {
					this._type = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "type", 1292432058, true));
				}
				if(haxe.root.Reflect.hasField(value, "typeValueId")) {
					this._typeValueId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "typeValueId", 1614650898, true));
				}
				if(haxe.root.Reflect.hasField(value, "viewed")) {
					this._viewed = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "viewed", 1716301316, true));
				}
			}
			
		}
		
		#region viewed
		/// <summary>
		/// viewed
		/// </summary>
		public event System.Action<System.Nullable<bool>> viewedChanged;
		protected System.Nullable<bool> _viewed;
		/// <summary>
		/// Null means the source object had no viewed entry or a later dispatch sent null.
		/// </summary>
		public System.Nullable<bool> viewed => _get_viewed();
		protected System.Nullable<bool> _get_viewed( ) {
			return this._viewed;
		}
		
		
		#endregion
		
		#region typeValueId
		/// <summary>
		/// typeValueId
		/// </summary>
		public event System.Action<string> typeValueIdChanged;
		protected string _typeValueId;
		public string typeValueId => _get_typeValueId();
		protected string _get_typeValueId( ) {
			return this._typeValueId;
		}
		
		
		#endregion
		
		#region type
		/// <summary>
		/// type
		/// </summary>
		public event System.Action<string> typeChanged;
		protected string _type;
		public string type => _get_type();
		protected string _get_type( ) {
			return this._type;
		}
		
		
		#endregion
		
		#region title
		/// <summary>
		/// title
		/// </summary>
		public event System.Action<string> titleChanged;
		protected string _title;
		public string title => _get_title();
		protected string _get_title( ) {
			return this._title;
		}
		
		
		#endregion
		
		#region time
		/// <summary>
		/// time
		/// </summary>
		public event System.Action<double> timeChanged;
		protected double _time;
		public double time => _get_time();
		protected double _get_time( ) {
			return this._time;
		}
		
		
		#endregion
		
		#region showForced
		/// <summary>
		/// showForced
		/// </summary>
		public event System.Action<System.Nullable<bool>> showForcedChanged;
		protected System.Nullable<bool> _showForced;
		public System.Nullable<bool> showForced => _get_showForced();
		protected System.Nullable<bool> _get_showForced( ) {
			return this._showForced;
		}
		
		
		#endregion
		
		#region localeUrl
		/// <summary>
		/// localeUrl
		/// </summary>
		public event System.Action<string> localeUrlChanged;
		protected string _localeUrl;
		public string localeUrl => _get_localeUrl();
		protected string _get_localeUrl( ) {
			return this._localeUrl;
		}
		
		
		#endregion
		
		#region id
		/// <summary>
		/// id
		/// </summary>
		public event System.Action<string> idChanged;
		protected string _id;
		public string id => _get_id();
		protected string _get_id( ) {
			return this._id;
		}
		
		
		#endregion
		
		#region iconUrl
		/// <summary>
		/// iconUrl
		/// </summary>
		public event System.Action<string> iconUrlChanged;
		protected string _iconUrl;
		public string iconUrl => _get_iconUrl();
		protected string _get_iconUrl( ) {
			return this._iconUrl;
		}
		
		
		#endregion
		
		#region duration
		/// <summary>
		/// duration
		/// </summary>
		public event System.Action<double> durationChanged;
		protected double _duration;
		public double duration => _get_duration();
		protected double _get_duration( ) {
			return this._duration;
		}
		
		
		#endregion
		
		#region description
		/// <summary>
		/// description
		/// </summary>
		public event System.Action<string> descriptionChanged;
		protected string _description;
		public string description => _get_description();
		protected string _get_description( ) {
			return this._description;
		}
		
		
		#endregion
		
		/// <summary>
		/// Routes one change to a field of this message, keyed by the name on top of path. Handled
		/// keys return true. An unmatched key is put back and false is returned, so the caller can
		/// route the same path elsewhere. Calling with an empty stack throws from Pop before any
		/// field is touched.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string key = path.Pop();
			// Any entry still on the stack after the pop means the change is aimed below the
			// field. None of these scalar fields allow that, so every case throws then.
			bool nested = ( path.Count > 0 );
			switch (((string) (key) )) {
				case "description":
				{
					if (!nested) {
						// Required string fields are converted without a null check; only the
						// optional ones map null to null explicitly.
						this._description = haxe.lang.Runtime.toString(value);
						if ((this.descriptionChanged != null)) {
							this.descriptionChanged(this._description);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "description"));
					}
					
					break;
				}
				
				
				case "duration":
				{
					if (!nested) {
						this._duration = haxe.lang.Runtime.toDouble(value);
						if ((this.durationChanged != null)) {
							this.durationChanged(this._duration);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "duration"));
					}
					
					break;
				}
				
				
				case "iconUrl":
				{
					if (!nested) {
						// For iconUrl a null value stays null, and the handler is still called
						// with that null.
						this._iconUrl = ( (( value == null )) ? (default(string)) : (haxe.lang.Runtime.toString(value)) );
						// Handlers run after the field is written, so reading iconUrl inside one
						// gives the new value. The call happens even when the new value equals the
						// old one.
						if ((this.iconUrlChanged != null)) {
							this.iconUrlChanged(this._iconUrl);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "iconUrl"));
					}
					
					break;
				}
				
				
				case "id":
				{
					if (!nested) {
						this._id = haxe.lang.Runtime.toString(value);
						if ((this.idChanged != null)) {
							this.idChanged(this._id);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "id"));
					}
					
					break;
				}
				
				
				case "localeUrl":
				{
					if (!nested) {
						this._localeUrl = haxe.lang.Runtime.toString(value);
						if ((this.localeUrlChanged != null)) {
							this.localeUrlChanged(this._localeUrl);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "localeUrl"));
					}
					
					break;
				}
				
				
				case "showForced":
				{
					if (!nested) {
						// A null showForced clears the flag to no value, which is distinct from
						// false; any other value goes through toBool.
						this._showForced = ( (( value == null )) ? (default(System.Nullable<bool>)) : (new System.Nullable<bool>(haxe.lang.Runtime.toBool(value))) );
						if ((this.showForcedChanged != null)) {
							this.showForcedChanged(this._showForced);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "showForced"));
					}
					
					break;
				}
				
				
				case "time":
				{
					if (!nested) {
						this._time = haxe.lang.Runtime.toDouble(value);
						if ((this.timeChanged != null)) {
							this.timeChanged(this._time);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "time"));
					}
					
					break;
				}
				
				
				case "title":
				{
					if (!nested) {
						this._title = haxe.lang.Runtime.toString(value);
						if ((this.titleChanged != null)) {
							this.titleChanged(this._title);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "title"));
					}
					
					break;
				}
				
				
				case "type":
				{
					if (!nested) {
						// type follows the same null-preserving rule as the other optional
						// strings.
						this._type = ( (( value == null )) ? (default(string)) : (haxe.lang.Runtime.toString(value)) );
						if ((this.typeChanged != null)) {
							this.typeChanged(this._type);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "type"));
					}
					
					break;
				}
				
				
				case "typeValueId":
				{
					if (!nested) {
						this._typeValueId = ( (( value == null )) ? (default(string)) : (haxe.lang.Runtime.toString(value)) );
						if ((this.typeValueIdChanged != null)) {
							this.typeValueIdChanged(this._typeValueId);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "typeValueId"));
					}
					
					break;
				}
				
				
				case "viewed":
				{
					if (!nested) {
						// viewed is the last named case, and a key outside these eleven names
						// reaches the default.
						this._viewed = ( (( value == null )) ? (default(System.Nullable<bool>)) : (new System.Nullable<bool>(haxe.lang.Runtime.toBool(value))) );
						if ((this.viewedChanged != null)) {
							this.viewedChanged(this._viewed);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "viewed"));
					}
					
					break;
				}
				
				
				default:
				{
					// Restoring the popped key keeps the stack intact for whoever tries the path
					// next.
					path.Push(key);
					return false;
				}
				
			}
			// Only reached by a case that stored its value.
			return true;
		}
		
		
		private static global::System.Collections.Generic.Dictionary<string, int> fieldIds = null;
		
	}
}
