/*
 * Declares dynamic field access on an object by field name together with an integer hash: delete,
 * lookup, lookup-set, set, get and invoke. Lookup, lookup-set, set and get each come in an object
 * form and a double (_f) form, and a void method takes the caller's array for listing fields.
 */
namespace haxe.lang {
public interface IHxObject {
	bool __hx_deleteField(string @field, int hash);
	
	object __hx_lookupField(string @field, int hash, bool throwErrors, bool isCheck);
	
	double __hx_lookupField_f(string @field, int hash, bool throwErrors);
	
	object __hx_lookupSetField(string @field, int hash, object value);
	
	double __hx_lookupSetField_f(string @field, int hash, double value);
	
	double __hx_setField_f(string @field, int hash, double value, bool handleProperties);
	
	object __hx_setField(string @field, int hash, object value, bool handleProperties);
	
	object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties);
	
	double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties);
	
	object __hx_invokeField(string @field, int hash, global::haxe.root.Array dynargs);
	
	void __hx_getFields(global::haxe.root.Array baseArr);
}
}
