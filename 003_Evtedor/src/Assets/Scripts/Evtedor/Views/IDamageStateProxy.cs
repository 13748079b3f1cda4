namespace Assets.Scripts.Evtedor.Views
{
    /// <summary>
    /// Where a view reads its item's damage from (the battle's state, or the model itself).
    /// </summary>
    public interface IDamageStateProxy
    {
        bool IsDestroyed { get; }
        bool IsDamaged { get; }
        float HealthPercent { get; }
    }
}
