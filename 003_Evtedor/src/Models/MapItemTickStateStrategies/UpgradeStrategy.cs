/*
 * Drives the upgrade phase of a map item. Tick, called by the base class, finishes the upgrade on
 * the model. Speed-up, clan speed-up and abort carry out their action and then send analytics
 * events, with times converted from milliseconds to whole seconds. The total duration comes from
 * the current level definition's upgrade entry. The add-builders button appears only when an
 * upgradable builders base exists.
 */
using System.Linq;
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
	public class UpgradeStrategy : TickingStateStrategyBase
	{
		private ButtonEntry _buttonEntry;
		
		public UpgradeStrategy(IMapItemModel model, ISharedLogic logic, DataCenter dataCenter, ITickScheduler scheduler, int duration)
			: base(model, logic, dataCenter, scheduler, duration)
		{
			// Only the first builders base is checked. If there is none, or it cannot be upgraded,
			// no extra button is shown.
			var builderBase = dataCenter.MapModel.GetMapItems<BuildersBaseModel>().FirstOrDefault();
			if(builderBase != null && builderBase.IsUpgradable)
				_buttonEntry = new ButtonEntry("add_builders_button", "builder");
		}

		public override StringsEntry SpeedUpEntry
		{
			get { return new StringsEntry("speed_up_dialog_label", "upgrade_speed_up_dialog_question", _model.MapItemDef.name); }
		}
		
		public override void SpeedUp()
		{
			base.SpeedUp();

			// Read before the command so the event carries the values from before the speed-up.
			// For example, 125999 ms remaining gives 125 s.
			var time = GetRemainingTime() / 1000;
			var speedupCost = GetSpeedUpCost();
			
			_logic.Commands.SpeedUpMapItemUpgrade(_model.ItemId);
			
			UpgradeSpeedUpEvent evt = MellanoStats.CreateEvent<UpgradeSpeedUpEvent>();
			evt.BuildingName = _model.DefId; ;
			evt.MarketType = _model.MapItemDef.marketType;
			evt.UpgradeTime = _duration / 1000;
			evt.RemainingUpgradeTime = (int) time;
			evt.SpeedUpCost = speedupCost.GetResource("real");
			MellanoStats.SendEvent(evt);
		}
		
		public override void SpeedUpClanMapItem(int time)
		{
			base.SpeedUpClanMapItem(time);

			// The clan variant prices the given time and passes it to the clan manager. It reports
			// a BuildingSpeedUpEvent with build fields, not an UpgradeSpeedUpEvent.
			long remainngTime = GetRemainingTime() / 1000;
			
			var speedupCost = GetSpeedUpCostByTime(time);
			
			_dataCenter.ClanManager.SpeedupClanMapItemState(_model.ItemId, time);
			
			BuildingSpeedUpEvent evt = MellanoStats.CreateEvent<BuildingSpeedUpEvent>();
			evt.BuildingName = _model.DefId;
			evt.MarketType = _model.MapItemDef.marketType;
			evt.BuildTime = _duration / 1000;
			evt.RemainingBuildTime = (int) remainngTime;
			evt.SpeedUpCost = speedupCost.GetResource("real");
			MellanoStats.SendEvent(evt);
		}
		
		public override StringsEntry AbortEntry
		{
			get { return new StringsEntry("abort_upgrade_label", "abort_upgrade_question", _model.MapItemDef.name); }
		}

		public override void Abort()
		{
			// Remaining time is taken before the abort command is sent.
			var time = GetRemainingTime() / 1000;
			
			_logic.Commands.AbortMapItemUpgrade(_model.ItemId);
			
			UpgradeAbortEvent evt = MellanoStats.CreateEvent<UpgradeAbortEvent>();
			evt.BuildingName = _model.DefId; ;
			evt.MarketType = _model.MapItemDef.marketType;
			evt.UpgradeTime = _duration / 1000;
			evt.RemainingUpgradeTime = (int) time;
			MellanoStats.SendEvent(evt);
		}

		public override ButtonEntry ExtraButtonEntry
		{
			get { return _buttonEntry; }
		}

		protected override void Tick()
		{
			_model.FinishMapItemUpgrade();
		}

		protected override int GetTotalStateDuration()
		{
			// Comes from the level definition's upgrade entry rather than from the item definition
			// as a build does.
			return _model.MapItemLevelDef.upgrade.duration;
		}
	}
}
