/*
 * Rarity is a shared instance without data, while MercenaryCenter creates a new instance holding
 * requiredLevel as its only parameter. getTag returns the name from __hx_constructs at the value's
 * index, 0 or 1.
 */
using haxe.lang;
namespace evtedor.modules.heroModule{
	public class MaxHeroLevelReason : haxe.lang.ParamEnum {
		    public MaxHeroLevelReason(int index, object[] @params) : base(index, @params) {
		    }
		    
		    public static readonly string[] __hx_constructs = new string[]{"Rarity", "MercenaryCenter"};
		    
		    public static readonly global::evtedor.modules.heroModule.MaxHeroLevelReason Rarity = new global::evtedor.modules.heroModule.MaxHeroLevelReason(0, null);
		    
		    public static global::evtedor.modules.heroModule.MaxHeroLevelReason MercenaryCenter(int requiredLevel){
		        return new global::evtedor.modules.heroModule.MaxHeroLevelReason(1, new object[]{ requiredLevel});
		    }

		    public override string getTag() {
		    	return __hx_constructs[index];
		    }
	}
}
