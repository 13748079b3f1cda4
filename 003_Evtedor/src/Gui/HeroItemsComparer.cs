/*
 * Orders hero ids for display by each hero's current state in the heroes model. Heroes acquired
 * this session come first. Next come heroes whose action is Free, rarest first, then heroes in a
 * squad by ascending squad id, then heroes at a base or mine, and all others last. Each step
 * returns as soon as either hero falls into its group, so later steps only see pairs where neither
 * did.
 */
using System.Collections.Generic;
using Evtedor.Gui.Controllers;
using Evtedor.Models;

namespace Evtedor.Gui
{
    public class HeroItemsComparer : IComparer<string>
    {
        private readonly DataCenter _dataCenter;

        public HeroItemsComparer(DataCenter dataCenter)
        {
            _dataCenter = dataCenter;
        }

        /// <summary>
        /// Ties within the acquired group and within the base-or-mine group return 0, with no
        /// further ordering.
        /// </summary>
        public int Compare(string a, string b)
        {
            var acquiredA = _dataCenter.HeroesModel.IsHeroAcquiredInCurrentSession(a);
            var acquiredB = _dataCenter.HeroesModel.IsHeroAcquiredInCurrentSession(b);
            if (acquiredA)
            {
                return acquiredB ? 0 : -1;
            }

            if (acquiredB)
            {
                return 1;
            }

            var actionA = _dataCenter.HeroesModel.GetHeroAction(a);
            var actionB = _dataCenter.HeroesModel.GetHeroAction(b);

            var freeA = actionA.Type == HeroActionType.Free;
            var freeB = actionB.Type == HeroActionType.Free;
            if (freeA)
            {
                if (freeB)
                {
                    var heroA = _dataCenter.HeroesModel.Heroes[a];
                    var heroB = _dataCenter.HeroesModel.Heroes[b];
                    // The arguments are swapped so that higher rarity sorts first: epic against
                    // common gives a negative result, which puts the epic hero ahead.
                    return RarityHelper.Compare(heroB.Def.rarity, heroA.Def.rarity);
                }
                return -1;
            }

            if (freeB)
            {
                return 1;
            }

            var squadA = actionA.Type == HeroActionType.Squad;
            var squadB = actionB.Type == HeroActionType.Squad;
            if (squadA)
            {
                if (squadB)
                {
                    // Every Squad action is expected to carry a SquadId, since Value is read
                    // without a check.
                    return actionA.SquadId.Value.CompareTo(actionB.SquadId.Value);
                }
                return -1;
            }

            if (squadB)
            {
                return 1;
            }

            var baseOrMineA = actionA.Type == HeroActionType.Base || actionA.Type == HeroActionType.Mine;
            var baseOrMineB = actionB.Type == HeroActionType.Base || actionB.Type == HeroActionType.Mine;

            if (baseOrMineA)
            {
                if (baseOrMineB)
                {
                    return 0;
                }
                return -1;
            }

            if (baseOrMineB)
            {
                return 1;
            }

            return 0;
        }
    }
}
