/*
 * Fills the advice tooltip: it shows the long description, switches the replace and goto buttons,
 * and places itself at the anchor's left edge. AdviceMediator drives SetAdviceData, and InitGoto
 * builds a closure for the advice's condition kind. GotoClick runs that closure after closing the
 * main screen's info panels. Closures that need a cell pick it only on click, from candidates
 * built from current defs, the map model or open cells. ChooseRandomCell then avoids repeating the
 * last pick. Each navigation helper first moves the game to the home location or the global map,
 * then opens a screen or moves the camera.
 */
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.GlobalMap;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class AdviceTooltip : MonoBehaviour
    {
        [SerializeField]
        private Text _text;
        
        [SerializeField]
        private GameObject _gotoButton;

        [SerializeField]
        private GameObject _replaceButton;

        private ISharedLogic _logic;
        /// <summary>
        /// Set by InitGoto; it stays null when no condition kind matches, and then the goto button
        /// is hidden.
        /// </summary>
        private Action _gotoAction;

        private RectTransform _anchor;
        private DataCenter _dataCenter;
        private GuiManager _guiManager;
        /// <summary>
        /// The last cell returned by ChooseRandomCell, shared by all three cell finders.
        /// </summary>
        private string _lastCellId;

        public void Init(DataCenter dataCenter, GuiManager guiManager, ISharedLogic logic, RectTransform anchor)
        {
            // Repeated Init calls keep the first set of references.
            if(_logic!=null)
            {
                return;
            }
            _logic = logic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            _anchor = anchor;
        }

        public void SetAdviceData(AdviceData adviceData, string dataDesc)
        {
            string fullText;
            
            if (adviceData == null)
            {
                fullText = Locale.TryGet("advice_default_desc");
                // With no advice there is nothing to replace, so the replace button is hidden.
                _replaceButton.SetActive(false);
            }
            else
            {
                AdviceDef def = _logic.Defs.advices[adviceData.id];
                fullText = Locale.TryGet(def.longDesc, dataDesc);
                _replaceButton.SetActive(true);
            }

            _text.text = fullText;

            InitGoto(adviceData);
        }

        public void Show()
        {
            gameObject.SetActive(true);
            
            // Places the tooltip at the anchor's left edge on the anchor's local y = 0 line,
            // converted to world space. This is redone on every Show.
            transform.position = _anchor.TransformPoint(new Vector3(_anchor.rect.xMin, 0));
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Throws on an empty list. With one candidate it returns that candidate without updating
        /// _lastCellId. Otherwise it redraws until the pick differs from the last one; for example,
        /// with ["a","b"] and last "a" it returns "b". The int overload of Random.Range excludes
        /// its maximum, so the index stays within 0..Length-1.
        /// </summary>
        private string ChooseRandomCell(string[] cellIds)
        {
            if(cellIds.Length==0)
            {
                throw new Exception("No cells to choose from. This should NOT happen");
            }
            if(cellIds.Length==1)
            {
                return cellIds[0];
            }
            string cell;
            do
            {
                cell = cellIds[UnityEngine.Random.Range(0, cellIds.Length)];
            }
            while (cell == _lastCellId);
            _lastCellId = cell;
            return cell;
        }

        private void InitGoto(AdviceData adviceData)
        {
            // Cleared first, so advice of a kind with no match leaves no stale action from earlier
            // advice.
            _gotoAction = null;
            if (adviceData == null)
            {
                _gotoButton.SetActive(false);
                return;
            }
            // Condition kinds are checked in order, and the first non-null one decides the action.
            AdviceConditionDef condition = _logic.Defs.advices[adviceData.id].condition;
            if(condition.captureCity!=null || condition.repairKeyItem!=null)
            {
                // The lambda captures adviceData, and its data is read as the cell id when
                // clicked.
                _gotoAction = () => GotoCellItem(adviceData.data);
            }
            else if(condition.openCell!=null)
            {
                // The cell is chosen at click time, so repeated clicks can move to different
                // cells.
                _gotoAction = () => GotoOpenCell(FindOpenableCell());
            }
            else if(condition.upgradeHq!=null || condition.upgradeMapItem!=null)
            {
                // Data has the form "defId:itemId", and the item id is parsed now. Malformed data
                // therefore throws during SetAdviceData, not on click.
                string[] tokens = adviceData.data.Split(new char[] { ':' });
                int itemId = int.Parse(tokens[1]);
                _gotoAction = () => GotoMapItemUpgrade(itemId);
            }
            else if(condition.buildMapItem!=null)
            {
                _gotoAction = () => GotoMapItemMarket(adviceData.data);
            }
            else if (condition.upgradeUnits != null)
            {
                _gotoAction = () => GotoResearch((int)ResearchType.Units);
            }
            else if (condition.upgradeActions != null)
            {
                _gotoAction = () => GotoResearch((int)ResearchType.Actions);
            }
            else if (condition.enemyLimit != null)
            {
                _gotoAction = () => GotoCellItem(FindEnemyCell());
            }
            else if(condition.recaptureMines!=null)
            {
                _gotoAction = () => GotoCellItem(FindMineToRecapture());
            }

            _gotoButton.SetActive(_gotoAction != null);
        }

        /// <summary>
        /// A cell counts as openable when GlobalMapModel reports it not open, not locked and
        /// buyable. Every cell def is checked.
        /// </summary>
        private string FindOpenableCell()
        {
            var openableCells = new System.Collections.Generic.List<string>();
            foreach (string cellId in _logic.Defs.globalMap.cells.Keys)
            {
                GlobalMapModel gm = _dataCenter.GlobalMapModel;
                if (!gm.IsCellOpen(cellId) && !gm.IsCellLocked(cellId) && gm.IsCellBuyable(cellId))
                {
                    openableCells.Add(cellId);
                }
            }
            return ChooseRandomCell(openableCells.ToArray());
        }

        private string FindEnemyCell()
        {
            var enemyCells = new System.Collections.Generic.List<string>();
            foreach (var kv in _logic.Data.self.globalMap.openCells)
            {
                // A cell counts as enemy when an NPC map holds it or another player owns it.
                if (kv.Value.npcMapId!=null || (kv.Value.playerId != null && kv.Value.playerId != _logic.Data.self.userId))
                {
                    enemyCells.Add(kv.Key);
                }
            }
            return ChooseRandomCell(enemyCells.ToArray());
        }

        private string FindMineToRecapture()
        {
            var minesCells = new System.Collections.Generic.List<string>();
            foreach (var kv in _logic.Data.self.globalMap.openCells)
            {
                // Only mines owned by another player count; NPC-held mines are left out.
                if(kv.Value.playerId != null && kv.Value.playerId != _logic.Data.self.userId 
                    && _logic.Defs.globalMap.cells[kv.Key].type == "mine")
                {
                    minesCells.Add(kv.Key);
                }
            }
            return ChooseRandomCell(minesCells.ToArray());
        }

        private void GotoResearch(int tabIndex)
        {
            // Returns home first when the current state is not a location, then opens the research
            // dialog on the given tab.
            if (!GameStateManager.GameState.IsLocation)
            {
                GameStateManager.ReturnHome();
            }
            var dialog = _guiManager.Show<ResearchDialog>(Elravan.Gui.DisplayMode.Hide);
            dialog.Init(tabIndex);
        }

        private void GotoMapItemMarket(string defId)
        {
            if (!GameStateManager.GameState.IsLocation)
            {
                GameStateManager.ReturnHome();
            }

            MapItemDef def = _logic.Defs.mapItems[defId];
            // Opens the market for the item def's market type, then brings that def's entry into
            // view.
            var screen = _guiManager.TryGetOrCreate<ScreenMarket>(Elravan.Gui.DisplayMode.Hide);
            screen.Init(def.marketType);
            screen.ShowItem(defId, false, true);
        }

        private void GotoMapItemUpgrade(int itemId)
        {
            if (!GameStateManager.GameState.IsLocation)
            {
                GameStateManager.ReturnHome();
            }

            // Moves the camera to the item on the map view, then opens the upgrade dialog for the
            // matching map model item.
            Evtedor.Common.CameraManager.Instance.SetLookPoint(_dataCenter.MapView.GetMapItemPosition(itemId));
            var dialog = _guiManager.Show<UpgradeDialog>(Elravan.Gui.DisplayMode.Hide);
            dialog.Init(_dataCenter.MapModel.GetMapItem(itemId));
        }

        private void GotoOpenCell(string cellId)
        {
            // Read before OpenGlobalMap changes the state, so SelectCell receives whether the
            // global map was already open.
            var isGlobalMap = GameStateManager.GameState.IsGlobalMap;
            if (!isGlobalMap)
            {
                GameStateManager.OpenGlobalMap();
            }
            _dataCenter.GlobalMapView.SelectCell(cellId, isGlobalMap);
            Evtedor.Common.CameraManager.Instance.SetLookPoint(_dataCenter.GlobalMapView.GetCellPosition(cellId));
        }
        
        private void GotoCellItem(string cellId)
        {
            var isGlobalMap = GameStateManager.GameState.IsGlobalMap;
            if (!isGlobalMap)
            {
                GameStateManager.OpenGlobalMap();
            }
            // Same as GotoOpenCell, except that it selects the cell's item instead of the cell
            // itself.
            _dataCenter.GlobalMapView.SelectItem(cellId, isGlobalMap);
            Evtedor.Common.CameraManager.Instance.SetLookPoint(_dataCenter.GlobalMapView.GetCellPosition(cellId));
        }

        public void GotoClick()
        {
            _guiManager.TryGet<ScreenMain>(mainScreen =>
            {
                mainScreen.CloseInfoPanels();
            });

            // Invoked without a null check; this depends on the goto button being active only when
            // an action was set.
            _gotoAction();
        }
    }
}
