/*
 * Reports the time figures of a carrier's damage state without scheduling anything. Ticking is
 * false, the speed-up and abort actions do nothing, and their entries and costs are null. The
 * duration starts as the length of the damage window and can be replaced through SetDuration.
 */
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
	public class CarrierDamageStrategy : ITickingStateStrategy
	{
		protected readonly IMapItemModel _model;
		protected readonly ISharedLogic _logic;
		
		protected int _duration;

		public CarrierDamageStrategy(IMapItemModel model, ISharedLogic logic)
		{
			_model = model;
			_logic = logic;
			// Start and end are read once at construction, and later changes to the damage state
			// do not update _duration.
			_duration = (int)(_model.DamageState.endTime - _model.DamageState.startTime);
		}

		#region Implementation of ITickingStateInfo

		public StringsEntry SpeedUpEntry
		{
			get { return null; }
		}

		public ButtonEntry ExtraButtonEntry
		{
			get { return null; }
		}

		public StringsEntry AbortEntry
		{
			get { return null; }
		}

		public void SpeedUp()
		{
		}
		
		public void SpeedUpClanMapItem(int time)
		{
		}

		public void Abort()
		{
		}

		public PlayerResources GetSpeedUpCost()
		{
			return null;
		}

		public virtual PlayerResources GetSpeedUpCostByTime(int speedupTime)
		{
			return null;
		}

		public bool Ticking
		{
			get { return false; }
		}

		public void SetDuration(int duration)
		{
			_duration = duration;
		}

		public int GetElapsedTime()
		{
			// Start is taken as endTime minus the duration. For example, endTime 10000, duration
			// 4000 and now 7000 give a start of 6000 and an elapsed time of 1000.
			return (int)(_logic.TimeProvider.GetTime() - (_model.DamageState.endTime - _duration));
		}

		public int GetRemainingTime()
		{
			// Remaining time goes negative once the current time passes endTime.
			return (int)(_model.DamageState.endTime - _logic.TimeProvider.GetTime());
		}

		public int GetDuration()
		{
			return _duration;
		}

		#endregion

		#region Implementation of IDisposable

		public void Dispose()
		{
		}

		#endregion
	}
}
