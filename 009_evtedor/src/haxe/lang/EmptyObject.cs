/*
 * Int-backed enumeration holding a single member, EMPTY, with value 0.
 */
namespace haxe.lang {
public enum EmptyObject : int {
	EMPTY = 0,
}
}
