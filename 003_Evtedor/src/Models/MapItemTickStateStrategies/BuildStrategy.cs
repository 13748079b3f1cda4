/*
 * Drives the construction phase of a map item. Tick, called by the base class, finishes the build
 * on the model. Speed-up, clan speed-up and abort each carry out their action and then send an
 * analytics event, with durations converted from milliseconds to whole seconds. The dialog entries
 * are built once in the constructor. The add-builders button is offered only when a builders base
 * exists and can be upgraded.
 */
using System.Linq;
using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.Gui.Data;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
	public class BuildStrategy : TickingStateStrategyBase
	{
		private readonly StringsEntry _speedupEntry;
		private readonly StringsEntry _abortEntry;
		private readonly ButtonEntry _buttonEntry;
		
		public BuildStrategy(IMapItemModel model, ISharedLogic logic, DataCenter dataCenter, ITickScheduler scheduler, int duration)
			: base(model, logic, dataCenter, scheduler, duration)
		{
			_speedupEntry = new StringsEntry("speed_up_dialog_label",
				"build_speed_up_dialog_question",
				_model.MapItemDef.name);

			_abortEntry = new StringsEntry("abort_build_label",
				"abort_build_question", _model.MapItemDef.name);

			// Only the first builders base on the map is checked. If there is none, or it cannot
			// be upgraded, _buttonEntry stays null and ExtraButtonEntry returns null.
			var builderBase = dataCenter.MapModel.GetMapItems<BuildersBaseModel>().FirstOrDefault();
			if(builderBase != null && builderBase.IsUpgradable)
				_buttonEntry = new ButtonEntry("add_builders_button", "builder");
		}

		public override StringsEntry SpeedUpEntry
		{
			get { return _speedupEntry; }
		}

		public override void SpeedUp()
		{
			base.SpeedUp();

			// Remaining time and cost are read before the speed-up command is sent, so the event
			// reports the values from before the command runs. Integer division truncates, for
			// example 90500 ms gives 90 s.
			var time = GetRemainingTime() / 1000;
			var speedupCost = GetSpeedUpCost();
			
			_logic.Commands.SpeedUpMapItemBuilding(_model.ItemId);

			BuildingSpeedUpEvent evt = MellanoStats.CreateEvent<BuildingSpeedUpEvent>();
			evt.BuildingName = _model.DefId;
			evt.MarketType = _model.MapItemDef.marketType;
			evt.BuildTime = _duration / 1000;
			evt.RemainingBuildTime = (int) time;
			// Only the "real" resource of the speed-up cost is recorded in the event.
			evt.SpeedUpCost = speedupCost.GetResource("real");
			MellanoStats.SendEvent(evt);
		}
		
		public override void SpeedUpClanMapItem(int time)
		{
			base.SpeedUpClanMapItem(time);

			long remainngTime = GetRemainingTime() / 1000;
			
			// The clan variant prices the given time rather than the full remaining time, and
			// hands the speed-up to the clan manager instead of sending a command.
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
			get { return _abortEntry; }
		}

		public override void Abort()
		{
			// Remaining time is captured before the model aborts the build, for the same reason as
			// in SpeedUp.
			var time = GetRemainingTime() / 1000;
			
			_model.AbortMapItemBuilding();
			
			BuildingAbortEvent evt = MellanoStats.CreateEvent<BuildingAbortEvent>();
			evt.BuildingName = _model.DefId; ;
			evt.MarketType = _model.MapItemDef.marketType;
			evt.BuildTime = _duration / 1000;
			evt.RemainingBuildTime = (int) time;
			MellanoStats.SendEvent(evt);
			
		}

		public override ButtonEntry ExtraButtonEntry
		{
			get { return _buttonEntry; }
		}

		protected override void Tick()
		{
            _model.FinishMapItemBuilding();
		}

		protected override int GetTotalStateDuration()
		{
			// A missing buildDuration gives 0 here.
			return _model.MapItemDef.buildDuration.GetValueOrDefault();
		}
	}
}
