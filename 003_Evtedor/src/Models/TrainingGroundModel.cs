/*
 * Models a training ground that holds one squad and shows its units as they are trained. The squad
 * is read from SquadsModel at construction and again on each SquadChanged for this item. Each
 * change updates the training strategy's duration and reschedules a tick for the next unit to
 * finish, and every change or tick raises UnitsChanged. Capacity, unit counts, free space and
 * speed-up cost come from the level definition, perks, the unit definition at its researched
 * level, and the current state's start and end times. Cost queries and recruiting are passed to
 * the shared logic.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Gui.Data;
using Evtedor.Models.MapItemTickStateStrategies;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using evtedor.battle.skills;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using evtedor.battle;
using Elravan.Server;
using UnitDef = lanvetor.evtedor.defData.UnitDef;

namespace Evtedor.Models
{
	public class TrainingGroundModel : MapItemModel<TrainingGroundDef, TrainingGroundLevelDef>
	{
		private SquadModel _squad;
		private ITickEvent _nextUnitTick;

		public event Action UnitsChanged;

		public TrainingGroundModel(TrainingGround item, TrainingGroundDef def, ISharedLogic sharedLogic,
		                           ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter) :
			base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
		{
			// Loads the current squad before subscribing, so the model has its state from the
			// start; this also schedules the first unit tick.
			OnUnitsChanged(ItemId, dataCenter.SquadsModel.GetSquadByTrainingGround(ItemId));
			dataCenter.SquadsModel.SquadChanged += OnUnitsChanged;
		}

		public override bool IsBeyondMap
		{
			get { return true; }
		}

		public string UnitDefId
		{
			get { return _squad != null ? _squad.defId : null; }
		}

		public int UnitLevel
		{
			get { return _dataCenter.ResearchModel.GetUnitLevel(UnitDefId); }
		}

		/// <summary>
		/// Building boosts give this item no stats.
		/// </summary>
		public override MapObjectStats ApplySkill(BuildingBoost skill, int power)
		{
			return null;
		}

		public HeroModel Hero
		{
			get
			{
				if (_squad == null || _squad.heroId == null)
				{
					return null;
				}
				return _dataCenter.HeroesModel.Heroes[_squad.heroId];
			}
		}

		public string HeroId
		{
			get { return _squad == null ? null : _squad.heroId; }
		}

		public string IconName
		{
			get { return UnitDefId == null ? null : _sharedLogic.Defs.units[UnitDefId].icon; }
		}

		public int CalculateCapacity()
		{
			// The perk bonus adds to level capacity, but while the state is "building" capacity is
			// zero.
			var perkCapacity = (int) _mapItemLocation.GetPerksValue("TrainingGroundCapacity", (string) null);
			return State.stateId == "building" ? 0 : LevelDef.capacity + perkCapacity;
		}

		public int CalculateNextLevelCapacity()
		{
			// Reads the level at index Level+1, so a next level must exist.
			return ((TrainingGroundLevelDef)Def.levels[Level+1]).capacity;
		}

		public int CalculateUnitCapacity()
		{
			if (_squad == null)
			{
				return 0;
			}

			UnitDef unitDef = _sharedLogic.Defs.units[UnitDefId];
			// Capacity is measured in space. Integer division gives whole units, so capacity 25
			// with requiredSpace 3 holds 8.
			return CalculateCapacity() / unitDef.requiredSpace;
		}

		public int CalculateUnitCount()
		{
			if (_squad == null)
			{
				return 0;
			}

			// Adds a share of the training batch in proportion to elapsed time, truncated. For
			// example, 10 in training with 30 of 60 seconds elapsed adds 5.
			int result = _squad.count;
			if (State.stateId == "training" && _squad.trainingCount != null)
			{
				double totalTrainingTime = State.endTime - State.startTime;
				double currentTrainingTime = _sharedLogic.TimeProvider.GetTime() - State.startTime;
				var trainingUnitsCount = (int)(_squad.trainingCount.Value * (currentTrainingTime / totalTrainingTime));
				result += trainingUnitsCount;
			}
			return result;
		}

		public int EmptyUnitFreeSpace()
		{
			if (_squad == null)
				return 0;
			// Free slots are unit capacity minus counted units, and that count includes units that
			// are partly trained.
			int result = CalculateUnitCapacity();
			result -= CalculateUnitCount();
			return result;
		}

		
		/// <summary>
		/// Only the "training" state gets a special strategy, sized to the time needed to fill the
		/// remaining capacity.
		/// </summary>
		protected override void InitSpecialStateStrategy(MapItemState state)
		{
			if (state.stateId == "training")
			{
				_tickingStateStrategy = new TrainingStrategy(this, _sharedLogic, _dataCenter, _tickScheduler, GetTrainingDuration());
			}
		}

		public int GetTrainingDuration()
		{
			if (UnitDefId != null)
			{
				// Units left to train are unit capacity minus units already in the squad. For
				// example, capacity 8, 3 present and 20 seconds each gives 100.
				int unitTrainingCount = CalculateUnitCapacity() - _squad.count;
				return _dataCenter.Defs.units[UnitDefId].levels[UnitLevel].trainDuration * unitTrainingCount;
			}
			return 0;
		}

		private void OnUnitsChanged(int groundId, SquadModel value)
		{
			// SquadChanged fires for every ground, so changes for other items are ignored.
			if (groundId != ItemId)
			{
				return;
			}

			_squad = value;

			// The strategy was built with a duration based on the old squad, so it is updated for
			// the new one.
			if (_tickingStateStrategy is TrainingStrategy)
			{
				((ITickingStateInfo) _tickingStateStrategy).SetDuration(GetTrainingDuration());
			}

			UpdateNextUnitTick();
			
			if (UnitsChanged != null)
			{
				UnitsChanged();
			}
		}

		/// <summary>
		/// Notifies listeners and then reschedules, so each finished unit gets its own tick.
		/// </summary>
		private void OnNextUnitTick()
		{
			if (UnitsChanged != null)
			{
				UnitsChanged();
			}

			UpdateNextUnitTick();
		}

		public PlayerResources CalculateUnitRecruitCost(string unitDefId, bool instant)
		{
			return PlayerResources.Create(_sharedLogic.Queries.CalculateUnitRecruitCost(ItemId, unitDefId, instant));
		}

		public PlayerResources CalculateUnitRecruitCost(bool instant)
		{
			return CalculateUnitRecruitCost(UnitDefId, instant);
		}

		public void RecruitUnits(string unitDefId, bool spendReal, bool instant)
		{
			_sharedLogic.Commands.RecruitUnits(ItemId, unitDefId, spendReal, instant);
		}

		private void UpdateNextUnitTick()
		{
			DisposeNextUnitTick();
			// Ticks only while training with a known unit type. Any earlier tick is disposed
			// first, so at most one is pending.
			if (_squad != null && _squad.defId != null && State.stateId == "training")
			{
				long currentTime = _sharedLogic.TimeProvider.GetTime();
				var trainingTime = currentTime - State.startTime;
				int trainDuration = _sharedLogic.Defs.units[_squad.defId].levels[UnitLevel].trainDuration;
				// Finds the next whole-unit boundary. With start 100, now 130 and duration 20,
				// elapsed is 30, 30 % 20 is 10, and the next tick is 130 - 10 + 20 = 140.
				double nextTickTime = currentTime - trainingTime % trainDuration + trainDuration;
				_nextUnitTick = _tickScheduler.AddAt(nextTickTime);
				_nextUnitTick.Complete += OnNextUnitTick;
			}
		}

		private void DisposeNextUnitTick()
		{
			if (_nextUnitTick != null)
			{
				_nextUnitTick.Dispose();
				_nextUnitTick = null;
			}
		}

		public override void Dispose()
		{
			// Detaches from squad changes and cancels the pending tick before the base class
			// cleans up.
			_dataCenter.SquadsModel.SquadChanged -= OnUnitsChanged;
			DisposeNextUnitTick();
			base.Dispose();
		}

		protected override void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
		{
			base.AddUpgradeDetailsItems(list, nextLevelDef);

			// The upgrade row shows a capacity increase only when it is positive. Perks are left
			// out of both values.
			int increase = CalculateNextLevelCapacity() - LevelDef.capacity;
			list.Add(new ItemDetailsEntry(Locale.TryGet("units_capacity"), "units", LevelDef.capacity.ToString(),
				Locale.TryGet("tooltip_unit_capacity"), increase <= 0 ? null : increase.ToString()));
		}

		protected override void AddInfoDetailsItems(List<ItemDetailsEntry> list,
		                                            List<KeyValuePair<string, MapObjectStats>> affectingHeroStats, MapObjectStats clanStats)
		{
			// The info row shows base level capacity, and any perk bonus appears as a separate
			// increase with an empty per-hero breakdown.
			var perkCapacity = (int) _mapItemLocation.GetPerksValue("TrainingGroundCapacity", (string) null);
			InfoDetailsIncreaseData increase = null;
			if (perkCapacity > 0)
			{
				increase = new SkillIncreaseData(Formatter.SmartRound(perkCapacity), perkCapacity, new Dictionary<string, float>(),
				                                 Formatter.SmartRound);
			}
			list.Add(new ItemDetailsEntry(Locale.TryGet("units_capacity"), "units", LevelDef.capacity.ToString(),
				Locale.TryGet("tooltip_unit_capacity"), increase));
		}

		public PlayerResources GetTrainingSpeedUpCost()
		{
			// With no batch in training the cost is zero "real". The same holds once elapsed time
			// reaches the total.
			if (_squad.trainingCount == null)
			{
				return PlayerResources.Create(new Dictionary<string, int>() { {"real", 0}});
			}

			var currentTimer = _sharedLogic.TimeProvider.GetTime();

			var currentTrainingTime = currentTimer - State.startTime;
			double totalTrainingTime = State.endTime - State.startTime;

			if (currentTrainingTime >= totalTrainingTime)
				return PlayerResources.Create(new Dictionary<string, int>() { {"real", 0}});

			var trainingCount = _squad.trainingCount.Value;
			// Untrained units are those not yet counted by the same proportional formula that
			// CalculateUnitCount uses.
			var trainedUnits = (int)(trainingCount * (currentTrainingTime / totalTrainingTime));
			var untrainedUnits = trainingCount - trainedUnits;

			var unitTrainDuration = _dataCenter.Defs.units[UnitDefId].levels[UnitLevel].trainDuration;
			int remainTime = (int)(State.endTime - currentTimer);

			// The cost query gets the state's remaining time and the full per-unit time of
			// untrained units; for example, 4 untrained at 20 seconds each passes 80.
			return PlayerResources.Create(_sharedLogic.Queries.GetSpeedUpCost(remainTime, untrainedUnits * unitTrainDuration));
		}
	}
}
