/*
 * Connects a research building's timer to the data center's research model. Completing, speeding
 * up and aborting are forwarded as Try calls on that model. The dialog texts name whichever item
 * the research model reports as upgrading.
 */
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
	public class ResearchStrategy : TickingStateStrategyBase
	{
		public ResearchStrategy(IMapItemModel model, ISharedLogic logic, DataCenter dataCenter, ITickScheduler scheduler, int duration)
			: base(model, logic, dataCenter, scheduler, duration)
		{
		}

		public override StringsEntry SpeedUpEntry
		{
			// A new entry is built on every read, so the name follows the research in progress.
			get
			{
				return new StringsEntry("speed_up_dialog_label", "research_speed_up_dialog_question",
					GetObjectName());
			}
		}

		public override void SpeedUp()
		{
			// The base speed-up runs before the research model is asked to speed up the upgrade.
			base.SpeedUp();
			
			_dataCenter.ResearchModel.TrySpeedUpUpgrade();
		}

		public override StringsEntry AbortEntry
		{
			get
			{
				return new StringsEntry("abort_research_label",
					"abort_research_question", GetObjectName());
			}
		}

		public override ButtonEntry ExtraButtonEntry
		{
			get { return null; }
		}

		private string GetObjectName()
		{
			return _dataCenter.ResearchModel.GetUpgradingItemName();
		}

		public override void Abort()
		{
			_dataCenter.ResearchModel.TryAbortUpgrade();
		}

		protected override void Tick()
		{
			_dataCenter.ResearchModel.TryFinishUpgrade();
		}
	}
}
