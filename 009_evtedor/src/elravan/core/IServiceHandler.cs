/*
 * Declares useResult with a string id and a double time, on an object with dynamic field access.
 */
using evtedor;
using elravan.core;

namespace elravan.core {
public interface IServiceHandler : global::haxe.lang.IHxObject {
	void useResult(string id, double time);
}
}
