/*
 * Clan map editing permissions: whether carrier items may be edited, and whether a carrier hero
 * may be moved or removed, given whether it is an own hero.
 */
using UnityEngine;
using Elravan.Server;
using Evtedor.Views.Common;
using Elravan.Common;
using Evtedor.Battle.Initialization;
using evtedor.battle;
using Evtedor.GlobalMap;
using Evtedor.Gui;
using lanvetor.evtedor.clanData;
using Elravan.Server;

namespace Evtedor.Clan
{
	public interface IMapEditableRestriction
	{
		bool CanEditCarrierItems ();
		bool CanMoveCarrierHeroes (bool isOwnHero);
		bool CanRemoveCarrierHeroes (bool isOwnHero);
	}
}
