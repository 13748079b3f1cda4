/*
 * A size effect that shocks units through their Shock handler and does nothing for map items.
 */
using Evtedor.Battle.View;
using Evtedor.Battle.Fx;

namespace Evtedor.Battle.Fx
{
	public class BattleShockEffect : BattleSizeEffect
	{
		protected override EffectHandler GetUnitHandler(UnitView unit)
		{
			return unit.Shock;
		}

		protected override EffectHandler GetMapItemHandler(MapItem mapItem)
		{
			return null;
		}
	}
}
