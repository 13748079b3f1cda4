/*
 * Runs a training ground's unit training timer. Tick asks for the item's units to update, and
 * speed-up and abort send their commands for the item. The dialog names come from the definition
 * of the unit being trained. The speed-up cost comes from the training ground model.
 */
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
	public class TrainingStrategy : TickingStateStrategyBase
	{
		public TrainingStrategy(IMapItemModel model, ISharedLogic logic, DataCenter dataCenter, ITickScheduler scheduler, int duration)
			: base(model, logic, dataCenter, scheduler, duration)
		{
		}

		public override StringsEntry SpeedUpEntry
		{
			get { return new StringsEntry("speed_up_dialog_label", "training_speed_up_dialog_question", GetObjectName()); }
		}

		public override void SpeedUp()
		{
			base.SpeedUp();
			
			_logic.Commands.SpeedUpTraining(_model.ItemId);
		}

		public override StringsEntry AbortEntry
		{
			get { return new StringsEntry("abort_training_label", "abort_training_question", GetObjectName()); }
		}

		public override void Abort()
		{
			_logic.Commands.AbortTraining(_model.ItemId);
		}

		public override ButtonEntry ExtraButtonEntry
		{
			get { return null; }
		}

		protected override void Tick()
		{
			_logic.Commands.UpdateUnits(_model.ItemId);
		}
		
		private string GetObjectName()
		{
			var trainingModel = _model as TrainingGroundModel;
			// Falls back to an empty name when the model is not a TrainingGroundModel or its unit
			// definition id is not in the unit definitions.
			if (trainingModel != null && _logic.Defs.units.ContainsKey(trainingModel.UnitDefId))
			{
				var unitDef = _logic.Defs.units[trainingModel.UnitDefId];
				return unitDef.name;
			}

			return string.Empty;
		}

		public override PlayerResources GetSpeedUpCost()
		{
			// Requires the model to be a TrainingGroundModel; otherwise the as cast yields null
			// and the call throws.
			return (_model as TrainingGroundModel).GetTrainingSpeedUpCost();
		}
	}
}
