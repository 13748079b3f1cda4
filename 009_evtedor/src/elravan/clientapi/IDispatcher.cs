/*
 * Declares Dispatch, which takes a stack of path segments and a value and returns a bool.
 */
namespace elravan.clientapi {
using System.Collections.Generic;
public interface IDispatcher {
	bool Dispatch(Stack<string> path, object @object);
}
}
