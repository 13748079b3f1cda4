/*
 * Kinds of battle visual effect; None is 0, so an unset field defaults to it.
 */
namespace Evtedor.Battle.Fx
{
	public enum BattleEffectType
	{
		None,
		Touch,
		MapItemExplosion,
		Retreat,
		StartRetreat,
		Deploy,
		DeployMark,
		Flare,
		Artillery,
		Medkit,
		Napalm,
		NapalmExplosion,
		Freeze,
		FreezeStun,
		Enrage,
		Smoke,
		Paratroops,
		Burn,
		Healing,
		Acidify,
		Shock
	}
}
