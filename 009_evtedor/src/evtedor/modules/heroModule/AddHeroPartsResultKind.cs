/*
 * Result kinds where AddedParts and AddedHero are shared instances without data, while the other
 * three build a new instance on each call and store their arguments in params in parameter order.
 * getTag maps the index to the matching name in __hx_constructs, so indices 0 to 4 must keep the
 * array's order.
 */
using haxe.lang;
namespace evtedor.modules.heroModule{
	public class AddHeroPartsResultKind : haxe.lang.ParamEnum {
		    public AddHeroPartsResultKind(int index, object[] @params) : base(index, @params) {
		    }
		    
		    public static readonly string[] __hx_constructs = new string[]{"AddedParts", "AddedHero", "FusedHero", "Consumable", "FusedAndConsumable"};
		    
		    public static readonly global::evtedor.modules.heroModule.AddHeroPartsResultKind AddedParts = new global::evtedor.modules.heroModule.AddHeroPartsResultKind(0, null);
		    
		    public static readonly global::evtedor.modules.heroModule.AddHeroPartsResultKind AddedHero = new global::evtedor.modules.heroModule.AddHeroPartsResultKind(1, null);
		    
		    public static global::evtedor.modules.heroModule.AddHeroPartsResultKind FusedHero(int count){
		        return new global::evtedor.modules.heroModule.AddHeroPartsResultKind(2, new object[]{ count});
		    }
		    
		    public static global::evtedor.modules.heroModule.AddHeroPartsResultKind Consumable(string consumableId, int count){
		        return new global::evtedor.modules.heroModule.AddHeroPartsResultKind(3, new object[]{ consumableId, count});
		    }
		    
		    /// <summary>
		    /// params holds fuseCount, consumableId and consumableCount in that order, so readers
		    /// must index it by position.
		    /// </summary>
		    public static global::evtedor.modules.heroModule.AddHeroPartsResultKind FusedAndConsumable(int fuseCount, string consumableId, int consumableCount){
		        return new global::evtedor.modules.heroModule.AddHeroPartsResultKind(4, new object[]{ fuseCount, consumableId, consumableCount});
		    }

		    public override string getTag() {
		    	return __hx_constructs[index];
		    }
	}
}
