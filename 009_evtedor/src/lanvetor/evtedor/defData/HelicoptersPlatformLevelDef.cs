/*
 * Level entry for the helicopter platform. All of its data is read by the MapItemLevelDef
 * constructor.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HelicoptersPlatformLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef
    {
        public HelicoptersPlatformLevelDef(object value) : base(((object) (value) )) {
        }
        
        
    }
}
