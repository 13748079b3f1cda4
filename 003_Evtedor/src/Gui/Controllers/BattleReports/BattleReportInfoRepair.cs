/*
 * Fills the popup shown when a repair of a key global map cell completes. Init looks up the target
 * cell's definition and titles the popup from the cell's name. It then adds up to two reward
 * elements: an ability reward whose click opens a modal research info dialog, and a deploy type
 * reward with no click action. All posting flags are false.
 */
using Elravan.Gui;
using Elravan.Resources;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Elravan.Locale;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public sealed class BattleReportInfoRepair : BattleReportInfoBase
    {
        [SerializeField] private Text _title;
        
        [SerializeField] private GameObject _arrowLeft;
        [SerializeField] private GameObject _arrowDown;
        
        [SerializeField] private GameObject _rewardPrefab;
        [SerializeField] private GameObject _rewardsContainer;
        
        /// <summary>
        /// Set in Init and read by SetupRewards and the ability click callback, so Init must run
        /// first.
        /// </summary>
        private GlobalMapCellKeyDef _cellDef;
        
        public override void Init(GuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, DataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, mode);
            
            // The cell definition must be a GlobalMapCellKeyDef; any other type makes the cast
            // throw InvalidCastException.
            _cellDef = (GlobalMapCellKeyDef)_sharedLogic.Defs.globalMap.cells[_battleReport.targetCellId];
            // The title key is "repair_finished_" followed by the cell definition's name.
            _title.text = Locale.TryGet("repair_finished_" + _cellDef.name);

            SetupRewards();

            if (_mode == BattleReportCell.CreateInfoMode.PointAtMapItem)
            {
                _arrowDown.SetActive(true);
            }
            else
            {
                _arrowLeft.SetActive(true);
            }
        }

        protected override void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine)
        {
            isNpc = isAttack = isRevenge = isMine = false;
        }
        
        private void SetupRewards()
        {
            // Each reward kind is added on its own when its key is non-null, so a cell can show
            // zero, one or two rewards.
            if (_cellDef.repairReward.ability != null)
            {
                ActionDef abilityDef = _dataCenter.Defs.actions[_cellDef.repairReward.ability];
                Sprite icon = ResourceStorage.Instance.Get<Sprite>(abilityDef.icon).Asset;

                _rewardPrefab.InstantiateInParent<KeyGlobalItemRewardElement>(_rewardsContainer.transform).Init(
                    icon, abilityDef.name,
                    () =>
                    {
                        // The dialog is built on click, so it reads the ability's level from the
                        // research model at that moment.
                        _guiManager.Show<ResearchItemInfoDialog>(DisplayMode.Modal).Init(InfoDialogEntry.Create(
                                    abilityDef, _cellDef.repairReward.ability,
                                    _dataCenter.ResearchModel.GetActionLevel(_cellDef.repairReward.ability), -1,
                                    _dataCenter.Defs), null, false);
                    });
            }
            if (_cellDef.repairReward.deployType != null)
            {
                var deployType = _cellDef.repairReward.deployType;
                // Unlike the ability reward, this element takes its icon straight from the
                // definition and gets no click callback.
                DeployTypeDef deployTypeDef = _dataCenter.Defs.deploy[deployType];

                _rewardPrefab.InstantiateInParent<KeyGlobalItemRewardElement>(_rewardsContainer.transform).Init(
                    deployTypeDef.icon, deployTypeDef.name);
            }
        }
    }
}
