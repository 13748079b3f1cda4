/*
 * A two-case result: AddedHero is one shared instance without data, while AddedParts wraps the
 * given parts object as its only parameter in a new instance. getTag returns the name at the
 * value's index.
 */
using haxe.lang;
namespace evtedor.modules.heroModule{
	public class AddHeroResult : haxe.lang.ParamEnum {
		    public AddHeroResult(int index, object[] @params) : base(index, @params) {
		    }
		    
		    public static readonly string[] __hx_constructs = new string[]{"AddedHero", "AddedParts"};
		    
		    public static readonly global::evtedor.modules.heroModule.AddHeroResult AddedHero = new global::evtedor.modules.heroModule.AddHeroResult(0, null);
		    
		    public static global::evtedor.modules.heroModule.AddHeroResult AddedParts(object parts){
		        return new global::evtedor.modules.heroModule.AddHeroResult(1, new object[]{ parts});
		    }

		    public override string getTag() {
		    	return __hx_constructs[index];
		    }
	}
}
