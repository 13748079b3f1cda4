using Evtedor.Battle.View;

namespace Evtedor.Battle.Fx
{
	/// <summary>
	/// Shows a unit being healed; buildings get no handler.
	/// </summary>
	public class BattleHealingEffect : BattleSizeEffect
	{
		protected override EffectHandler GetUnitHandler(UnitView unit)
		{
			return unit.Heal;
		}

		protected override EffectHandler GetMapItemHandler(MapItem mapItem)
		{
			return null;
		}
	}
}
