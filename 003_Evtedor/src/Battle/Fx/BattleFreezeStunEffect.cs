using Evtedor.Battle.View;

namespace Evtedor.Battle.Fx
{
	/// <summary>
	/// Freezes a unit or a building in place, and thaws it.
	/// </summary>
	public class BattleFreezeStunEffect : BattleSizeEffect
	{
		protected override EffectHandler GetUnitHandler(UnitView unit)
		{
			return unit.Freeze;
		}

		protected override EffectHandler GetMapItemHandler(MapItem mapItem)
		{
			return mapItem.Freeze;
		}
	}
}
