/*
 * Decides what a research element shows for one action, mine or unit definition, and reports the
 * result through events instead of touching the UI. The static factories pick a private subclass,
 * and each subclass reads its definition and current level and supplies restrictions, cost and
 * icon. Init checks the base restriction, then upgradability, the upgrade restriction, the
 * upgrading state and finally the price; it raises at most one of Disable or PriceSet, then
 * LoadIcon. A model change either disables the item or refreshes the level and raises Initialize,
 * so the listener resets its view and calls Init again.
 */
using System;
using System.Collections.Generic;
using Elravan.Resources;
using Elravan.SharedLogic;
using Evtedor.Models;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;


namespace Evtedor.Gui.Controllers.Elements.Upgrade 
{
	public abstract class ResearchItemHandler : IDisposable 
	{
		/// <summary>
		/// Shared with the subclasses and cleared by Dispose.
		/// </summary>
		protected DataCenter _dataCenter;
		protected ISharedLogic _logic;

		public abstract Data.InfoDialogEntry Entry { get; }

		protected abstract string Icon { get; }
		protected abstract string Back { get; }

		/// <summary>
		/// Restriction gates the item as a whole. UpgradeRestriction gates only the next level and
		/// is read only after IsUpgradable is true.
		/// </summary>
		protected abstract RestrictionsDef Restriction { get; }
		protected abstract RestrictionsDef UpgradeRestriction { get; }
		protected abstract PlayerResources UpgradeCost { get; }
		protected abstract bool IsUpgradable { get; }
		protected abstract bool IsUpgrading { get; }

		public ResearchItemHandler(
			string defId, DataCenter dataCenter, ISharedLogic logic)
		{
			DefId = defId;
			_dataCenter = dataCenter;
			_logic = logic;
		}
		
		/// <summary>
		/// Initialize asks the listener to restart from a clean view; the other events carry the
		/// outcome of Init.
		/// </summary>
		public event Action Initialize;
		public event Action<int> LevelSet;
		public event Action<string, string> LoadIcon;
		public event Action<string> Disable;
		public event Action<PlayerResources, bool> PriceSet;

		public static ResearchItemHandler CreateUnitItemHandler(string defId, DataCenter dataCenter, ISharedLogic logic)
		{
			return new UnitResearchItemHandler (defId, dataCenter, logic);
		}

		public static ResearchItemHandler CreateActionItemHandler(string defId, DataCenter dataCenter, ISharedLogic logic)
		{
			return new ActionResearchItemHandler (defId, dataCenter, logic);
		}

		public static ResearchItemHandler CreateMineItemHandler(string defId, DataCenter dataCenter, ISharedLogic logic)
		{
			return new MineResearchItemHandler (defId, dataCenter, logic);
		}

		public string DefId { get; private set; }
		/// <summary>
		/// Zero-based index into the definition's levels list, set by each subclass in UpdateLevel.
		/// </summary>
		public int Level { get; protected set; }

		public virtual void Init()
		{
			RestrictionFlags flags;
			// When the base restriction fails, only a headquarters shortfall produces a message;
			// with other flags only the icon is sent and no level is shown. A headquarterLevel of
			// 4 is formatted into the message as 5.
			if (!_dataCenter.RestrictionManager.IsRestrictionSatisfied(Restriction, out flags))
			{
				if ((flags & RestrictionFlags.HeadquartersLevel) == RestrictionFlags.HeadquartersLevel)
				{
					SetDisabled(Elravan.Locale.Locale.TryGet("need_to_upgrade_headquarters", Restriction.headquarterLevel + 1));
				}
			}
			else
			{
				if (LevelSet != null)
				{
					// The displayed level is one-based, so Level 0 is shown as 1.
					LevelSet(Level + 1);
				}

				if (IsUpgradable)
				{
					// Academy is checked before headquarters, so when both fail only the academy
					// message is shown.
					if (!_dataCenter.RestrictionManager.IsRestrictionSatisfied(UpgradeRestriction, out flags))
					{
						if ((flags & RestrictionFlags.AcademyLevel) == RestrictionFlags.AcademyLevel)
						{
							SetDisabled(Elravan.Locale.Locale.TryGet("need_to_upgrade_academy", UpgradeRestriction.academyLevel + 1));
						}
						else if ((flags & RestrictionFlags.HeadquartersLevel) == RestrictionFlags.HeadquartersLevel)
						{
							SetDisabled(Elravan.Locale.Locale.TryGet("need_to_upgrade_headquarters", UpgradeRestriction.headquarterLevel + 1));
						}
					}
					else if (IsUpgrading)
					{
						SetDisabled(Elravan.Locale.Locale.TryGet("research_unit_upgrading"));
					}
					else
					{
						// The cost is read once, so the same instance is both displayed and
						// checked against the player's resources.
						var upgradeCost = UpgradeCost;
						SetPrice(upgradeCost, _dataCenter.PlayerModel.IsResourcesEnough(upgradeCost));
					}
				}
				else
				{
					SetDisabled(Elravan.Locale.Locale.TryGet("research_top_level"));
				}
			}

			// Runs on every path, including the disabled ones, so the icon is always loaded.
			if (LoadIcon != null)
			{
				LoadIcon(Icon, Back);
			}
		}

		/// <summary>
		/// Lets subclasses restart the whole cycle. The listener resets and calls Init again, and
		/// Init also registers the model subscription again.
		/// </summary>
		protected void Reinit()
		{
			if (Initialize != null)
			{
				Initialize();
			}
		}

		private void SetDisabled(string message)
		{
			if (Disable != null)
			{
				Disable(message);
			}
		}

		protected void SetPrice(PlayerResources price, bool isEnough)
		{
			if (PriceSet != null)
			{
				PriceSet(price, isEnough);
			}
		}

		/// <summary>
		/// Subclasses unsubscribe from the research model before calling this, because it clears
		/// _dataCenter.
		/// </summary>
		public virtual void Dispose()
		{
			_dataCenter = null;
			_logic = null;

			LevelSet = null;
			Disable = null;
			LoadIcon = null;
		}

		/// <summary>
		/// Handles ability research, whose Init can also be blocked by the state of a key cell on
		/// the global map.
		/// </summary>
		private class ActionResearchItemHandler : ResearchItemHandler 
		{
			private readonly string _actionId;
			private readonly ActionDef _actionDef;
			private ActionLevelDef _actionLevelDef;

			public ActionResearchItemHandler (
				string defId, DataCenter dataCenter, ISharedLogic logic) : base (defId, dataCenter, logic)
			{
				_actionId = defId;
				_actionDef = dataCenter.Defs.actions [defId];
				
				UpdateLevel();
			}

			/// <summary>
			/// Level must be a valid index into _actionDef.levels. The level def is refreshed with
			/// it, so IsUpgradable, the restriction and the cost follow the new level.
			/// </summary>
			private void UpdateLevel ()
			{
				Level = _dataCenter.ResearchModel.GetActionLevel(DefId);
				_actionLevelDef = _actionDef.levels [Level];
			}

			public override void Init()
			{
                // проверка на запрет улучшения при повторном выполнении способности
                string actionName = null;
			    bool possible = true;
			    // Finds the first key cell whose repair reward is this action. If the open cell at
			    // its coordinates is missing, is not a key item, or is not in the idle state,
			    // research is blocked. With no matching cell, research stays possible.
			    foreach (KeyValuePair<string, GlobalMapCellDef> keyValue in _dataCenter.Defs.globalMap.cells)
			    {
			        if (keyValue.Value is GlobalMapCellKeyDef)
			        {
			            GlobalMapCellKeyDef key = keyValue.Value as GlobalMapCellKeyDef;
			            if (!string.IsNullOrEmpty(key.repairReward.ability))
			            {
			                if (key.repairReward.ability == this._actionId)
			                {
                                actionName = key.name;
			                    GlobalMap.KeyMapItem item = _dataCenter.GlobalMapModel.GetOpenCell(key.coords.x, key.coords.y) as GlobalMap.KeyMapItem;
			                    if (item == null || item.State.id != "idle")
			                    {
                                    possible = false;
			                    }

                                break;
			                }
			            }
			        }
			    }

                if (possible)
                {
                    base.Init();
                }
                else
                {
                    // The key cell's name is put into its accusative form for the message. Neither
                    // level nor price is sent in this case, only the message and the icon.
                    SetDisabled(Elravan.Locale.Locale.TryGet("research_action_restricted", Elravan.Locale.Locale.GetPluralForm(actionName, "_accusative", 1)));
                    if (LoadIcon != null)
                    {
                        LoadIcon(Icon, Back);
                    }
                }
				
				// Removing before adding keeps exactly one subscription, even though Init runs
				// again after every Reinit.
				_dataCenter.ResearchModel.ActionChanged -= OnActionChanged;
				_dataCenter.ResearchModel.ActionChanged += OnActionChanged;
			}

			protected override string Icon
			{
				get { return _actionDef.icon; }
			}

			protected override string Back 
			{
				get { return "ability"; }
			}

			public override Data.InfoDialogEntry Entry
            {
				get { return Data.InfoDialogEntry.Create (_actionDef, DefId, Level, -1, _logic == null ? null : _logic.Defs, _logic); }
			}

			protected override bool IsUpgradable
			{
				get {  return _actionLevelDef.upgrade != null; }
			}

			protected override bool IsUpgrading
			{
				get { return _dataCenter.ResearchModel.GetUpgradingAction() == DefId; }
			}

			protected override RestrictionsDef Restriction
			{
				get { return _actionDef.restriction; }
			}

			protected override RestrictionsDef UpgradeRestriction 
			{
				// Null when there is no next level; base Init reads it only after IsUpgradable.
				get { return IsUpgradable ? _actionLevelDef.upgrade.restriction : null; }
			}

			protected override PlayerResources UpgradeCost
			{
				get { return IsUpgradable ? PlayerResources.Create (_actionLevelDef.upgrade.cost) : null; }
			}
            
			private void OnActionChanged (string defId, ResearchItem action)
			{
				if (DefId != defId)
				{
					return;
				}

				// An upgrade in progress only switches the view to the upgrading message. Any
				// other state reloads the level and restarts the view, for example when an upgrade
				// finishes.
				if (action.stateId == "upgrade")
				{
				    SetDisabled(Elravan.Locale.Locale.TryGet("research_unit_upgrading"));
				}
				else
				{
                    UpdateLevel();
				    Reinit();
				}
			}

            public override void Dispose()
            {
                // Must run before base.Dispose clears _dataCenter.
                _dataCenter.ResearchModel.ActionChanged -= OnActionChanged;
                base.Dispose();
            }
		}
		
		private class MineResearchItemHandler : ResearchItemHandler 
		{
			private readonly MineDef _mineDef;
			private MineLevelDef _mineLevelDef;

			public MineResearchItemHandler (
				string defId, DataCenter dataCenter, ISharedLogic logic) : base (defId, dataCenter, logic)
			{
				// mapItems can hold other kinds of definition, so a non-mine id fails here at
				// construction.
				_mineDef = dataCenter.Defs.mapItems[defId] as MineDef;
				if (_mineDef == null)
				{
					throw new Exception ("Def " + defId + " is not a MineDef");
				}
				
				UpdateLevel();
			}

			private void UpdateLevel()
			{
				Level = _dataCenter.ResearchModel.GetMineLevel(DefId);
				// The level entry is cast; an entry of another type leaves _mineLevelDef null.
				_mineLevelDef = _mineDef.levels[Level] as MineLevelDef;
			}

			public override void Init()
			{
				base.Init();

				// Uses the same remove-then-add pattern, keeping one subscription across repeated
				// Init calls.
				_dataCenter.ResearchModel.MineChanged -= OnMineChanged;
				_dataCenter.ResearchModel.MineChanged += OnMineChanged;
			}

			protected override string Icon
			{
				get {  return _mineDef.icon;  }
			}

			protected override string Back
			{
				get { return "unit"; }
			}

			public override Data.InfoDialogEntry Entry
			{
				get { return Data.InfoDialogEntry.Create(_mineDef, DefId, Level, -1, _logic == null ? null : _logic.Defs, _logic); }
			}

			protected override bool IsUpgradable
			{
				get { return _mineLevelDef.upgrade != null; }
			}

			protected override bool IsUpgrading
			{
				get { return _dataCenter.ResearchModel.GetUpgradingMine() == DefId; }
			}

			protected override RestrictionsDef Restriction
			{
				get { return _mineDef.restriction; }
			}

			protected override RestrictionsDef UpgradeRestriction
			{
				get { return IsUpgradable ? _mineLevelDef.upgrade.restriction : null; }
			}

			protected override PlayerResources UpgradeCost
			{
				get	{ return IsUpgradable ? PlayerResources.Create(_mineLevelDef.upgrade.cost) : null; }
			}
			
			private void OnMineChanged (string defId, ResearchItem mine)
			{
				if (DefId != defId)
				{
					return;
				}

				// An upgrade in progress shows the upgrading message; any other state reloads the
				// level and restarts the view.
				if (mine.stateId == "upgrade")
				{
				    SetDisabled(Elravan.Locale.Locale.TryGet("research_unit_upgrading"));
				}
				else
				{
                    UpdateLevel();
				    Reinit ();
				}
			}

            public override void Dispose()
			{
				// Unsubscribes before base.Dispose clears _dataCenter.
				_dataCenter.ResearchModel.MineChanged -= OnMineChanged;
				base.Dispose();
			}
		}
		
		/// <summary>
		/// Units have no map-based block, so Init is the base flow plus the model subscription.
		/// </summary>
		private class UnitResearchItemHandler : ResearchItemHandler 
		{
			private readonly UnitDef _unitDef;
			private UnitLevelDef _unitLevelDef;

			public UnitResearchItemHandler (
				string defId, DataCenter dataCenter, ISharedLogic logic) : base (defId, dataCenter, logic)
			{
				_unitDef = _dataCenter.Defs.units [defId];
				
				UpdateLevel();
			}

			private void UpdateLevel()
			{
				Level = _dataCenter.ResearchModel.GetUnitLevel(DefId);
				// Level must be a valid index into the unit's levels; the level def drives
				// IsUpgradable, the upgrade restriction and the cost.
				_unitLevelDef = _unitDef.levels[Level];
			}

			public override void Init ()
			{
				base.Init();

				// Remove-then-add keeps a single subscription across the Init calls triggered by
				// Reinit.
				_dataCenter.ResearchModel.UnitChanged -= OnUnitChanged;
				_dataCenter.ResearchModel.UnitChanged += OnUnitChanged;
			}

			protected override string Icon
			{
				get {  return _unitDef.icon;  }
			}

			protected override string Back 
			{
				get { return "unit"; }
			}

			protected override RestrictionsDef Restriction
			{
				get { return _unitDef.restriction; }
			}

			protected override RestrictionsDef UpgradeRestriction 
			{
				get { return IsUpgradable ? _unitLevelDef.upgrade.restriction : null; }
			}

			protected override PlayerResources UpgradeCost
			{
				get { return IsUpgradable ? PlayerResources.Create (_unitLevelDef.upgrade.cost) : null; }
			}

			protected override bool IsUpgradable
			{
				get { return _unitLevelDef.upgrade != null; }
			}

			protected override bool IsUpgrading
			{
				get { return _dataCenter.ResearchModel.GetUpgradingUnit() == DefId; }
			}

			public override Data.InfoDialogEntry Entry
			{
				get { return Data.InfoDialogEntry.Create (_unitDef, DefId, Level, -1, _logic == null ? null : _logic.Defs, _logic); }
			}

			private void OnUnitChanged (string defId, ResearchItem unit)
			{
				if (DefId != defId)
				{
					return;
				}

				if (unit.stateId == "upgrade")
				{
				    SetDisabled(Elravan.Locale.Locale.TryGet("research_unit_upgrading"));
				}
				else
				{
                    UpdateLevel();
				    Reinit ();
				}
			}

			public override void Dispose()
			{
				_dataCenter.ResearchModel.UnitChanged -= OnUnitChanged;
				base.Dispose();
			}
		}
	}
}
