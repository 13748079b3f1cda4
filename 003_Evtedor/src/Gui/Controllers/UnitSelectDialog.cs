/*
 * Fills a grid with one selectable entry per sorted unit, plus placeholder tiles up to a fixed
 * count. Each entry is wired either to training-ground recruitment or to clan-war squad
 * assignment. Each Init method first stores the dialog to return to, then lets InitItems build the
 * entries. Picking a unit applies the choice and calls Back. Opening unit info closes this dialog
 * and gives the info dialog a callback that rebuilds it with the same arguments.
 */
using Evtedor.Gui.Data;
using Evtedor.Models;
using Elravan.Gui;
using Elravan.Locale;
using lanvetor.evtedor.defData;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class UnitSelectDialog : GuiController
    {
        /// <summary>
        /// Sets the grid capacity: with 5 unit definitions, InitItems adds 3 coming-soon tiles, and
        /// with 8 or more it adds none.
        /// </summary>
        private const int MaxUnitTypes = 8;

        [SerializeField]
        private Text _title;

        [SerializeField]
        private GridLayoutGroup _grid;

        [SerializeField]
        private GameObject _itemPrefab;

        [SerializeField]
        private GameObject _comingSoonPrefab;

        /// <summary>
        /// Set by whichever Init method ran; Back invokes it, so Back must not be called before an
        /// Init.
        /// </summary>
        private Action _backAction;

        public void InitRecruit(TrainingGroundModel trainingGround)
        {
            _backAction = () => _guiManager.Show<TrainingDialog>().Init(_dataCenter.MapModel.GetTrainingGrounds(), trainingGround.ItemId);
            InitItems(Locale.TryGet("training_ground_select_unit_title"), (defId, unitItem) =>
            {
                unitItem.InitSquad(_logic, _guiManager, _dataCenter, trainingGround, defId);
                unitItem.TrainingStarted += (unitDefId, enough) =>
                {
                    // While the ground is already training, switching to a different unit needs
                    // confirmation, and picking the same unit just returns without recruiting
                    // again.
                    if (trainingGround.State.stateId == "training")
                    {
                        if (trainingGround.UnitDefId != unitDefId)
                        {
                            var dialog = _guiManager.Show<SimpleDialog>();
                            dialog.InitYesNoDialog("training_change_label", "training_change_question", "continue_button", "cancel_button");
                            dialog.OnYesCallback += () =>
                            {
                                // Recruitment and Back run only inside the yes callback, so
                                // declining the dialog leaves the current training untouched.
                                trainingGround.RecruitUnits(unitDefId, !enough, false);
                                Back();
                            };
                        }
                        else
                        {
                            Back();
                        }
                    }
                    else
                    {
                        trainingGround.RecruitUnits(unitDefId, !enough, false);
                        Back();
                    }
                };
                unitItem.InfoClicked += (unitDefId) =>
                {
                    var def = _dataCenter.Defs.units[unitDefId];
                    var data =  InfoDialogEntry.Create(
                        def,
                        unitDefId,
                        _dataCenter.ResearchModel.GetUnitLevel(unitDefId),
                        trainingGround.ItemId,
                        _logic.Defs,
                        _logic);

                    // The info dialog gets a callback that reopens a new UnitSelectDialog for the
                    // same training ground, because this instance is closed right after.
                    _guiManager.Show<ResearchItemInfoDialog>().Init(data, () => _guiManager.Show<UnitSelectDialog>().InitRecruit(trainingGround), true);
                    _guiManager.Close(this);
                };
            });
        }

        public void InitClanWar(int squadId, int attackIndex)
        {
            _backAction = () => _guiManager.Show<ClanWarUnitsDialog>().Init(attackIndex);
            InitItems(Locale.TryGet("clan_war_units_choose_units_title"), (defId, unitItem) =>
            {
                unitItem.InitClanWar(_logic, _guiManager, _dataCenter, squadId, attackIndex, defId);
                unitItem.TrainingStarted += (unitDefId, enough) =>
                {
                    // Assigns the unit to the squad for this attack, passing !enough through the
                    // same way as recruitment does.
                    _logic.Commands.SetClanWarUnits(attackIndex, squadId, defId, !enough);
                    Back();
                };
                unitItem.InfoClicked += (unitDefId) =>
                {
                    var def = _dataCenter.Defs.units[unitDefId];
                    var data = InfoDialogEntry.Create(
                        def,
                        unitDefId,
                        _dataCenter.ResearchModel.GetUnitLevel(unitDefId),
                        squadId,
                        _logic.Defs,
                        _logic);

                    _guiManager.Show<ResearchItemInfoDialog>().Init(data, () => _guiManager.Show<UnitSelectDialog>().InitClanWar(squadId, attackIndex), true);
                    _guiManager.Close(this);
                };
            });
        }

        private void InitItems(string title, Action<string, UnitSelectItem> initItem)
        {
            _title.text = title;
            foreach (var id in _dataCenter.ResearchModel.GetSortedUnits())
            {
                var item = _itemPrefab.InstantiateInParent<UnitSelectItem>(_grid.transform, false);
                // An entry that reports entering the shop closes this dialog directly, skipping
                // Back, so the stored return dialog is not reopened.
                item.ShopEntered += Close;
                initItem(id, item);
            }

            // Counts all unit definitions, not the sorted list, to decide how many placeholders
            // fill the remaining slots.
            for (var i = _logic.Defs.units.Count; i < MaxUnitTypes; i++)
            {
                var comingItem = _comingSoonPrefab.InstantiateInParent<ComingSoonItem>(_grid.transform, false);
                comingItem.Init();
            }
        }

        public void Back()
        {
            // Opens the return dialog before closing this one.
            _backAction();
            Close();
        }
    }
}
