/*
 * Runs a clan perk-grade research timer on the shared tick base class with no dialog support. The
 * entries are null, and Abort and Tick do nothing. Speed-up is left to the base class because it
 * is not overridden here.
 */
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
    public class PerkResearchStrategy : TickingStateStrategyBase
    {
        public PerkResearchStrategy(IMapItemModel model, ISharedLogic logic, DataCenter dataCenter, ITickScheduler scheduler, int duration)
            : base(model, logic, dataCenter, scheduler, duration)
        {
        }

        public override StringsEntry SpeedUpEntry
        {
            get
            {
                return null;
            }
        }

        public override StringsEntry AbortEntry
        {
            get
            {
                return null;
            }
        }

        public override ButtonEntry ExtraButtonEntry
        {
            get
            {
                return null;
            }
        }

        public override void Abort()
        {
        }

        protected override void Tick()
        {
        }

        /// <summary>
        /// The end time comes from the clan's perk-grade research record, cast to long.
        /// </summary>
        public override long GetEndTime()
        {
            return (long)_logic.Clan.perkGradeResearch.endTime;
        }
    }
}
