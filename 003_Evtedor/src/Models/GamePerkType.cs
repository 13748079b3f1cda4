namespace Evtedor.Models
{
    /// <summary>
    /// Perk types the shared logic's perk queries take, by name (GamePerkType.UnitHealth gives
    /// "UnitHealth").
    /// </summary>
    public enum GamePerkType
    {
        UnitDamage,
        UnitHealth
    }
}
