/*
 * Wraps another edit restriction and narrows its carrier permissions by war state: each check
 * passes only when the wrapped restriction allows it and NoWarOrScout also holds.
 */
using Evtedor.Utils;
using lanvetor.evtedor.clanData;

namespace Evtedor.Clan
{
	public class WarMapRestriction : IMapEditableRestriction
	{
		private readonly IMapEditableRestriction _role;
		private readonly ClanWarData _war;

		public WarMapRestriction(IMapEditableRestriction role, ClanWarData war)
		{
			_role = role;
			_war = war;
		}

		public bool CanEditCarrierItems()
		{
			return _role.CanEditCarrierItems() && NoWarOrScout();
		}

		public bool CanMoveCarrierHeroes(bool isOwnHero)
		{
			return _role.CanMoveCarrierHeroes(isOwnHero) && NoWarOrScout();
		}

		public bool CanRemoveCarrierHeroes(bool isOwnHero)
		{
			return _role.CanRemoveCarrierHeroes(isOwnHero) && NoWarOrScout();
		}

		/// <summary>
		/// True when there is no war, the war is a scout, or the clan's own carrier has been
		/// destroyed.
		/// </summary>
		private bool NoWarOrScout()
		{
			return _war == null || _war.IsScout() || _war.ownCarrierDestroyed;
		}
	}
}
