using Evtedor.Battle.View;

namespace Evtedor.Battle.Fx
{
	/// <summary>
	/// Covers a unit in acid; buildings get no handler.
	/// </summary>
	public class BattleAcidifyEffect : BattleSizeEffect
	{
		protected override EffectHandler GetUnitHandler(UnitView unit)
		{
			return unit.Acidify;
		}

		protected override EffectHandler GetMapItemHandler(MapItem mapItem)
		{
			return null;
		}
	}
}
