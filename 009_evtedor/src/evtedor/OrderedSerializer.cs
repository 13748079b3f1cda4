namespace evtedor {
	/// <summary>
	/// A serializer that writes the fields of anonymous objects in ordinal key order, so the same
	/// battle replay always gives the same text whatever order its objects were built in.
	/// </summary>
	public class OrderedSerializer : global::haxe.Serializer {
		public override void serialize(object v) {
			if (v is global::haxe.lang.DynamicObject) {
				this._buf.Append('o');
				global::haxe.root.Array<string> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(v);
				for (int i = 0; i < keys.length; i++) {
					this.serializeString(keys[i]);
					this.serialize(global::haxe.root.Reflect.field(v, keys[i]));
				}
				this._buf.Append('g');
				return;
			}
			
			base.serialize(v);
		}
	}
}
