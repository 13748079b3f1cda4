/*
 * An enum with two values that carry no data, Normal and Fuse, each a single shared instance.
 * getTag returns the value's name from __hx_constructs by its index, so the array order must match
 * indices 0 and 1.
 */
using haxe.lang;
namespace evtedor.modules.heroModule{
	public class AddHeroDuplicateMode : haxe.lang.Enum {
		    public AddHeroDuplicateMode(int index) : base(index) {
		    }
		    
		    public static readonly string[] __hx_constructs = new string[]{"Normal", "Fuse"};
		    
		    public static readonly global::evtedor.modules.heroModule.AddHeroDuplicateMode Normal = new global::evtedor.modules.heroModule.AddHeroDuplicateMode(0);
		    
		    public static readonly global::evtedor.modules.heroModule.AddHeroDuplicateMode Fuse = new global::evtedor.modules.heroModule.AddHeroDuplicateMode(1);

		    public override string getTag() {
		    	return __hx_constructs[index];
		    }
	}
}
