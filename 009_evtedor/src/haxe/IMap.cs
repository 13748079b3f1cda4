/*
 * Declares untyped map access: get and exists by key, plus keys and iterator, both returning
 * untyped objects.
 */
namespace haxe {
public interface IMap : global::haxe.lang.IHxObject {
	object @get(object k);
	bool exists(object k);
	object keys();
	object iterator();
}
}
