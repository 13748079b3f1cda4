/*
 * Declares getPack, which takes a tier string and an array of hero exceptions and returns an
 * untyped pack.
 */
using haxe.lang;
using System;

namespace evtedor.modules.algorithms {
public interface ILocalOfferAlgorithm : global::haxe.lang.IHxObject {
	object getPack(string tier, global::haxe.root.Array heroExceptions);
}
}
