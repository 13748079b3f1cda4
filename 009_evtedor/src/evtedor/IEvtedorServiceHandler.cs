/*
 * Extends the service handler contract with storeResult, which takes one untyped result object.
 */
using elravan.core;
using evtedor;

namespace evtedor {
public interface IEvtedorServiceHandler : global::haxe.lang.IHxObject, elravan.core.IServiceHandler {
	void storeResult(object result);
}
}
