/*
 * Tab kinds for hero selection: Hero, Consumable and HeroPart, numbered 0 to 2.
 */
namespace Evtedor.Gui.Controllers.Elements
{
    public enum HeroSelectTabKind
    {
        Hero,
        Consumable,
        HeroPart
    }
}
