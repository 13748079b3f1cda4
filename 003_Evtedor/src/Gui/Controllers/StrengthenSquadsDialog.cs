/*
 * Offers to fill the empty unit slots of idle training grounds, either for gold or instantly for
 * the "real" resource. Init collects the grounds with free space, sums free slots per icon name
 * for the preview items and fills in both prices. The hire buttons then spend resources through
 * ResourceSpendTool or a confirmation SimpleDialog, and afterwards refresh the units menus on the
 * global and local screens. Init must run before any button handler, since the handlers read
 * _trainingGrounds and _costs.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Models;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Resources;
using Evtedor.Tools;
using Evtedor.Utils;

namespace Evtedor.Gui.Controllers
{
  public class StrengthenSquadsDialog : GuiController
  {
    [SerializeField]
    private GameObject _unitTemplate;
    [SerializeField]
    private GameObject _unitsGrid;

    [SerializeField]
    private Text _textPrice;
    [SerializeField]
    private Text _textInstantPrice;

    private TrainingGroundModel[] _trainingGrounds;
    private List<PlayerResources> _costs;

    public void Init()
    {
        // Grounds with no free space are dropped here. Non-idle grounds stay in the array but are
        // skipped by every loop in this class.
        _trainingGrounds = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>()
            .Where(item => item.EmptyUnitFreeSpace() > 0).ToArray();
        _costs = new List<PlayerResources>();
        Dictionary<string, int> unitCounts = new Dictionary<string, int>();

        for (int i = 0; i < _trainingGrounds.Length; ++i)
        {
            TrainingGroundModel tg = _trainingGrounds[i];
            if (tg.State.stateId != "idle")
                continue;
            
            int emptyValue = tg.EmptyUnitFreeSpace();
            // Grounds that share an icon merge into one preview item, so two idle grounds with 3
            // and 2 free slots show a single item with 5.
            if (!unitCounts.ContainsKey(tg.IconName))
            {
                unitCounts.Add(tg.IconName, emptyValue);
            }
            else
            {
                unitCounts[tg.IconName] += emptyValue;
            }

            // Non-instant cost per idle ground, kept one per ground for ResourceSpendTool.
            PlayerResources cost = tg.CalculateUnitRecruitCost(false);
            _costs.Add(cost);
        }

        // The gold price sums the same per-ground costs as _costs, and the instant price is read
        // as the "real" resource.
        _textPrice.text = Formatter.SplitNumber(GetPrice(false).GetResource("gold"));
        _textInstantPrice.text = Formatter.SplitNumber(GetPrice(true).GetResource("real"));

        foreach (KeyValuePair<string, int> pair in unitCounts)
        {
            _unitTemplate.InstantiateInParent<StrengthenSquadsDialogUnitItem>(_unitsGrid.transform, false)
                .Init(pair.Key, pair.Value);
        }
    }
    public void OnCloseClicked()
    {
        Close();
    }

    public void OnHireButtonClicked()
    {
        // The dialog closes right after spending starts, while ProcessStrengthenSquads runs as the
        // callback.
        StrengthenSquads();
        Close();
    }

    private void StrengthenSquads()
    {
        ResourceSpendTool.Process(_costs.ToArray(), false, _guiManager, _dataCenter.PlayerModel.GetResourcesCost,
            null, _dataCenter.PlayerModel.Resources, ProcessStrengthenSquads);
    }

    private void ProcessStrengthenSquads(bool resourcesEnough, bool hasFreeBuilders)
    {
        // One command recruits for all squads. It gets the inverted resourcesEnough flag, and
        // hasFreeBuilders is not used.
        _logic.Commands.RecruitUnitsToAllSquads(!resourcesEnough, false);
        UpdateTrainUnitsMenu();
    }

    /// <summary>
    /// Recomputed from the grounds' current states on each call, so it can differ from the prices
    /// Init showed if a ground stopped being idle.
    /// </summary>
    private PlayerResources GetPrice(bool instant)
    {
        PlayerResources cost = new PlayerResources();
        for (int i = 0; i < _trainingGrounds.Length; ++i)
        {
            TrainingGroundModel tg = _trainingGrounds[i];
            if (tg.State.stateId != "idle")
                continue;
            PlayerResources unitCost = tg.CalculateUnitRecruitCost(instant);
            cost += unitCost;
        }
        return cost;

    }
    
    public void OnInstantlyHireButtonClicked()
    {
        PlayerResources cost = GetPrice(true);

        int price = cost.GetResource("real");
        // The confirmation dialog opens and this one closes right away, but the OK callback still
        // uses the _trainingGrounds gathered in Init.
        SimpleDialog simpleDialog = (SimpleDialog) _guiManager.Show<SimpleDialog>(DisplayMode.Modal, true);
        simpleDialog.InitOkDialogWithArgs("instantly_hire_title", "instantly_hire_text", price.ToString(), price);
        simpleDialog.InitCostCheck(cost);
        simpleDialog.OnOkCallback += ProcessInstantStrengthenSquads;

        Close();
    }

    /// <summary>
    /// Unlike the gold path, this recruits ground by ground and again skips grounds that are no
    /// longer idle.
    /// </summary>
    private void ProcessInstantStrengthenSquads()
    {
        for (int i = 0; i < _trainingGrounds.Length; ++i)
        {
            TrainingGroundModel tg = _trainingGrounds[i];
            if (tg.State.stateId != "idle")
                continue;

            tg.RecruitUnits(tg.UnitDefId, false, true);
        }
        UpdateTrainUnitsMenu();
    }

    private void UpdateTrainUnitsMenu()
    {
        // Both the global and the local screen are refreshed through TryGet callbacks.
        _guiManager.TryGet<ScreenGlobal>(screen =>
        {
            screen.UpdateUnitsMenu();
        });
        _guiManager.TryGet<ScreenLocal>(screen =>
        {
            screen.TrySetUnitsMenuVisible(true);
        });
    }
  }
}
