using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Data
{
	// The rest of InfoDialogEntry: the constructors of its action, mine and unit entries, which
	// take the name, description, prefab and next upgrade from the def at the given level.
	public abstract partial class InfoDialogEntry
	{
		/// <summary>
		/// Leaves the upgrade properties unset at the top level, where the level has no upgrade.
		/// </summary>
		void SetUpgrade(UpgradeDef upgrade)
		{
			if (upgrade != null)
			{
				UpgradeDuration = upgrade.duration;
				UpgradeCost = upgrade.cost;
				UpgradeRestriction = upgrade.restriction;
			}
		}

		partial class InfoDialogActionEntry
		{
			public InfoDialogActionEntry(ActionDef def, string defId, int level, Evtedor.SharedLogic.ISharedLogic logic)
				: base(defId, def.name, level, def.desc, def.prefabId)
			{
				_def = def;
				SetUpgrade(def.levels[level].upgrade);
				if (logic != null)
				{
					StartUpgradeFunc = logic.Commands.StartActionUpgrade;
				}
			}
		}

		partial class InfoDialogMineEntry
		{
			public InfoDialogMineEntry(MineDef def, string defId, int level, Evtedor.SharedLogic.ISharedLogic logic)
				: base(defId, def.name, level, def.desc, def.levels[level].states["idle"].prefabId)
			{
				_def = def;
				SetUpgrade(def.levels[level].upgrade);
				if (logic != null)
				{
					StartUpgradeFunc = logic.Commands.StartMineUpgrade;
				}
			}
		}

		partial class InfoDialogUnitEntry
		{
			public InfoDialogUnitEntry(UnitDef def, string defId, int level, int squadId, Evtedor.SharedLogic.ISharedLogic logic)
				: base(defId, def.name, level, def.desc, def.prefabId)
			{
				_def = def;
				_logic = logic;
				_skillDamageIncreases = GetSkillStatIncrease(logic, "damage", squadId);
				_skillHealthIncreases = GetSkillStatIncrease(logic, "health", squadId);
				SetUpgrade(def.levels[level].upgrade);
				if (logic != null)
				{
					StartUpgradeFunc = logic.Commands.StartUnitUpgrade;
				}
			}
		}
	}
}
