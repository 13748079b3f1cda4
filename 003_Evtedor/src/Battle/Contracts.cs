/*
 * Shared battle contracts: a listener told 2D click coordinates, the result codes of a click
 * action, and the kinds of damage target and projectile.
 */
namespace Evtedor.Battle
{
	public interface IClickEventListener
	{
		void OnClick(UnityEngine.Vector2 coords);
	}

	public enum BattleActionClickResult
	{
		Success = 0,
		InvalidContour = 1,
		InvalidDeploy = 2,
		NotEnoughEnergy = 3,
		Unknown = 4
	}

	public enum BattleEffectDamageType
	{
		Ground,
		Building,
		Unit
	}

	public enum BattleProjectileType
	{
		/// <summary>
		/// None is 0, the default value of an unset field of this type.
		/// </summary>
		None,
		SimpleBullet,
		SimpleRocket,
		ArtilleryRocket,
		CannonBullet,
		HeroRocket,
		Shotgun,
		BazookaRocket,
		MortarProjectile,
		Missile,
		Lightning,
		Molotov,
		Arrow,
		Grenade,
		IceInstallation
	}
}
