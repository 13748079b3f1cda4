/*
 * Damage state that never changes: never destroyed or damaged, always at full health.
 */
namespace Assets.Scripts.Evtedor.Views
{
	public class NoDamageProxy : IDamageStateProxy
	{
		public bool IsDestroyed { get { return false; } }
		public bool IsDamaged { get { return false; } }
		public float HealthPercent { get { return 1; } }
	}
}
