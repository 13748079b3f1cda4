/*
 * Fills the report panel for a finished repair of a global map key cell. Init looks up the cell's
 * definition by the report's target cell id. It builds the localized title from the cell's name,
 * adds the reward elements and shows the arrow that matches the game state.
 */
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using lanvetor.evtedor.defData;
using Evtedor.SharedLogic;
using Elravan.Gui;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class BattleReportInfoRepair : BattleReportInfoBase
    {
        [SerializeField]
        private Text _title;

        [SerializeField]
        private GameObject _arrowLeft;

        [SerializeField]
        private GameObject _arrowDown;

        [SerializeField]
        private GameObject _rewardPrefab;

        [SerializeField]
        private GameObject _rewardsContainer;

        private GlobalMapCellKeyDef _cellDef;


        public override void Init(GuiManager guiManager, lanvetor.evtedor.gameData.BattleReport battleReport, ISharedLogic sharedLogic,
            DataCenter dataCenter, Views.Behaviours.TouchOutsideHandler touchOutsideHandler)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler);
            // The explicit cast throws InvalidCastException if the definition at targetCellId is
            // not a GlobalMapCellKeyDef.
            _cellDef = (GlobalMapCellKeyDef)_sharedLogic.Defs.globalMap.cells[_battleReport.targetCellId];

            // The title key is "repair_finished_" followed by the cell definition's name.
            _title.text = Locale.TryGet("repair_finished_" + _cellDef.name);
            SetupRewards();

            if (GameStateManager.GameState == GameState.GlobalMap)
            {
                _arrowDown.SetActive(true);
            }
            else
            {
                _arrowLeft.SetActive(true);
            }
        }

        /// <summary>
        /// Adds at most two reward elements, in this order: one for an ability and one for a deploy
        /// type, each only when its key is non-null. If both keys are null, the container stays
        /// empty.
        /// </summary>
        private void SetupRewards()
        {
            if (_cellDef.repairReward.ability != null)
            {
                ActionDef abilityDef = _dataCenter.Defs.actions[_cellDef.repairReward.ability];
                Sprite icon = ResourceStorage.Instance.Get<Sprite>(abilityDef.icon).Asset;
                var view = _rewardPrefab.InstantiateInParent<KeyGlobalItemRewardElement>(_rewardsContainer.transform);
                // Only the ability element gets a click callback. It opens a modal info dialog
                // showing the ability at the player's current research level for that key.
                view.Init(icon, abilityDef.name, () =>
                {
                    var dialog = _guiManager.Show<ResearchItemInfoDialog>(DisplayMode.Modal);
                    string key = _cellDef.repairReward.ability;
                    dialog.Init(InfoDialogEntry.Create(abilityDef, key, _dataCenter.ResearchModel.GetActionLevel(key), null));
                });
            }
            if (_cellDef.repairReward.deployType != null)
            {
                string key = _cellDef.repairReward.deployType;
                DeployTypeDef deployTypeDef = _dataCenter.Defs.deploy[key];
                var view = _rewardPrefab.InstantiateInParent<KeyGlobalItemRewardElement>(_rewardsContainer.transform);
                // The deploy definition's icon is passed straight to the element, while the
                // ability icon above is first loaded through ResourceStorage.
                view.Init(deployTypeDef.icon, deployTypeDef.name);
            }
        }
    }
}
