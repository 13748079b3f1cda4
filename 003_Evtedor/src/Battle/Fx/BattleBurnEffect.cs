using Evtedor.Battle.View;

namespace Evtedor.Battle.Fx
{
	/// <summary>
	/// Sets a unit or a building on fire, and puts it out.
	/// </summary>
	public class BattleBurnEffect : BattleSizeEffect
	{
		protected override EffectHandler GetUnitHandler(UnitView unit)
		{
			return unit.Burn;
		}

		protected override EffectHandler GetMapItemHandler(MapItem mapItem)
		{
			return mapItem.Burn;
		}
	}
}
