/*
 * Times the repair of a key map item on the global map. The constructor schedules a tick at the
 * repair state's end time, and when it fires the finish-repair command is sent for the item's
 * cell. Elapsed and remaining times are derived from that end time and the stored duration.
 * SpeedUp cancels the tick and sends the speed-up command. Abort throws NotSupportedException, and
 * SpeedUpClanMapItem does nothing.
 */
using System;
using Elravan.Common;
using Evtedor.GlobalMap;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
	public class RepairStrategy : ITickingStateStrategy
	{
		private readonly KeyMapItem _model;
		private readonly ISharedLogic _logic;
		private readonly ITickEvent _tick;

		private int _duration;
		
		public RepairStrategy(KeyMapItem model, ISharedLogic logic, ITickScheduler scheduler, int duration)
		{
			_logic = logic;
			_model = model;
			_duration = duration;
			
			// endTime.Value throws if the state has no end time, so a repair state must carry one
			// when this is built.
			_tick = scheduler.AddAt(_model.State.endTime.Value);
			_tick.Complete += OnTickComplete;
		}
		
		public PlayerResources GetSpeedUpCost()
		{
			// Prices the item's own RemainingRepairTime, not GetRemainingTime from this strategy.
			return GetSpeedUpCostByTime(_model.RemainingRepairTime());
		}

		public virtual PlayerResources GetSpeedUpCostByTime(int speedupTime)
		{
			
			// The cost depends on both the time being sped up and the full repair duration.
			var costMap = _logic.Queries.GetSpeedUpCost(speedupTime, _duration);
			return PlayerResources.Create(costMap);
		
		}

		public int GetElapsedTime()
		{
			var currentServerTime = _logic.TimeProvider.GetTime();
			// For example, endTime 50000 and duration 20000 give a start of 30000, so at 35000 the
			// elapsed time is 5000.
			var startTime = _model.State.endTime.Value - _duration;
			return (int)(currentServerTime - startTime);
		}

		public int GetRemainingTime()
		{
			return (int)(_model.State.endTime.Value - _logic.TimeProvider.GetTime());
		}

		public int GetDuration()
		{
			return _duration;
		}

		private void OnTickComplete()
		{
			_logic.Commands.FinishKeyMapItemRepair(_model.CellId);
		}

		
		public bool Ticking
		{
			get { return true;}
		}

		public void SetDuration(int duration)
		{
			_duration = duration;
		}

		public StringsEntry SpeedUpEntry
		{
			get { return new StringsEntry("speed_up_dialog_label", "build_speed_up_dialog_question", _model.Name); }
		}

		public void SpeedUp()
		{
			// The tick is cancelled first so the finish command does not also fire for a repair
			// that has been sped up.
			_tick.Dispose();
			_logic.Commands.SpeedUpKeyMapItemRepair(_model.CellId);
		}
		
		public void SpeedUpClanMapItem(int time)
		{
		}

		public StringsEntry AbortEntry
		{
			get { return new StringsEntry("abort_build_label", "abort_build_question", string.Empty); }
		}

		public ButtonEntry ExtraButtonEntry
		{
			get { return null; }
		}

		public void Abort()
		{
			throw new NotSupportedException();
		}

		public void Dispose()
		{
			_tick.Dispose();
		}
	}
}
