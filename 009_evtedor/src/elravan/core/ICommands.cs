/*
 * Declares execute, which takes a command name and an argument array and returns an untyped
 * object.
 */
using elravan.core;

namespace elravan.core {
public interface ICommands {
	object execute(string name, global::haxe.root.Array args);
}
}
