/*
 * Builds one row of the battle report list and opens a detail panel for it when tapped.
 * SetEnvironment must be called before Init, because Init reads the shared logic and the clan id.
 * Init picks a localized title, elapsed time, icon and sub icon from the report type, and applies
 * the unselected look. OnTap toggles the detail panel: Select creates the panel from a prefab
 * chosen by type and places it beside this row, or, on the global map, above the map item so the
 * camera can be scrolled under it. A non-null _battleReportInfo is the sole marker that the row is
 * selected.
 */
using System;
using System.Linq;
using Elravan.SharedLogic;
using Evtedor.Common;
using Evtedor.GlobalMap;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public class BattleReportCell : MonoBehaviour, ICarouselItem<BattleReport>
    {
        /// <summary>
        /// Duration passed to MoveCameraAnimated when OnTap scrolls the map under the detail panel.
        /// </summary>
        private const float _mapScrollDuration = 0.1f;

        /// <summary>
        /// How the detail panel is placed: to the right of this row, or centred near the top of its
        /// container so the camera can bring the map item beneath it. OnTap chooses the mode and
        /// passes it on to the panel's Init.
        /// </summary>
        public enum CreateInfoMode
        {
            PointAtPanel,
            PointAtMapItem
        }

        [SerializeField] private Sprite _backUnselected;
        [SerializeField] private Sprite _backSelected;
        [SerializeField] private Color _textUnselectedWin;
        [SerializeField] private Color _textUnselectedFail;
        [SerializeField] private Sprite _timeBackUnselected;
        [SerializeField] private Sprite _timeBackSelected;
        [SerializeField] private Color _timeTextUnselected;
        [SerializeField] private Color _timeTextSelected;
        [SerializeField] private Sprite _arrowUnselected;
        [SerializeField] private Sprite _arrowSelected;
        
        [SerializeField] private Image _back;
        [SerializeField] private Image _icon;
        [SerializeField] private Image _subIcon;
        [SerializeField] private Text _text;
        [SerializeField] private Image _timeBack;
        [SerializeField] private Text _timeText;
        [SerializeField] private Image _arrow;
        
        [SerializeField] private GameObject _battleReportInfoPrefab;
        [SerializeField] private GameObject _battleReportInfoNpcPrefab;
        [SerializeField] private GameObject _battleReportInfoRevengedPrefab;
        [SerializeField] private GameObject _battleReportInfoRepairPrefab;
        [SerializeField] private GameObject _battleReportClanWarBeginPrefab;
        [SerializeField] private GameObject _battleReportClanWarBattlePrefab;
        [SerializeField] private GameObject _battleReportClanWarEndPrefab;

        [SerializeField] private SpritesMap _spritesMap;

        private GuiManager _guiManager;
        
        private BattleReport _battleReport;
        private Evtedor.SharedLogic.ISharedLogic _sharedLogic;
        private DataCenter _dataCenter;
        private GameObject _battleReportInfoContainer;
        private BattleReportsPanel _battleReportsPanel;
        private TouchOutsideHandler _touchOutsideHandler;
        /// <summary>
        /// The open detail panel, or null when the row is unselected; Select, Unselect and OnTap
        /// all branch on it.
        /// </summary>
        private BattleReportInfoBase _battleReportInfo;
        private CreateInfoMode _createInfoMode;

        public BattleReport Data
        {
            get { return _battleReport; }
        }

        public RectTransform Rect
        {
            get { return this.RectTransform(); }
        }

        public void SetEnvironment(GuiManager guiManager, Evtedor.SharedLogic.ISharedLogic sharedLogic, DataCenter dataCenter, GameObject battleReportInfoContainer, BattleReportsPanel battleReportsPanel, TouchOutsideHandler touchOutsideHandler)
        {
            _guiManager = guiManager;
            _sharedLogic = sharedLogic;
            _dataCenter = dataCenter;
            _battleReportInfoContainer = battleReportInfoContainer;
            _battleReportsPanel = battleReportsPanel;
            _touchOutsideHandler = touchOutsideHandler;
        }

        /// <summary>
        /// _battleReport has to be set before Unselect(true), because Unselect reads its type to
        /// pick the text colour. The force flag makes the unselected styling apply even though no
        /// panel is open yet.
        /// </summary>
        public void Init(BattleReport battleReport)
        {
            _battleReport = battleReport;
            Unselect(true);
            
            string str = null;

            // Win and fail titles are built from the target type. For example, targetType "zone"
            // with success false gives the key "battle_report_title_zone_fail".
            if(_battleReport.type == "player" || _battleReport.type == "npc")
            {
                str = "battle_report_title_" + _battleReport.targetType + "_" + (!_battleReport.success ? "fail" : "win");
            }
            else if (_battleReport.type == "repair")
            {
                // The cast assumes a repair report always points at a cell whose def is a
                // GlobalMapCellKeyDef; the title key ends with that cell's name.
                GlobalMapCellKeyDef cellDef = (GlobalMapCellKeyDef)_sharedLogic.Defs.globalMap.cells[_battleReport.targetCellId];
                str = "repair_finished_" + cellDef.name;
            }
            else if (_battleReport.type == "clanWarBegin")
            {
                str = "battle_report_cell_clan_war_begin";
            }
            else if(_battleReport.type == "clanWarBattleCarrier")
            {
                // Equal ids mean the report's aggressor is the player's own clan, so the "enemy
                // carrier" wording is used; otherwise the "our carrier" wording is used.
                if (_battleReport.aggressorClanId == _sharedLogic.Clan.id)
                {
                    if (_battleReport.success)
                    {
                        str = "battle_report_cell_kill_enemy_carrier";
                    }
                    else
                    {
                        str = "battle_report_cell_hurt_enemy_carrier";
                    }
                }
                else
                {
                    if (_battleReport.success)
                    {
                        str = "battle_report_cell_kill_our_carrier";
                    }
                    else
                    {
                        str = "battle_report_cell_hurt_our_carrier";
                    }
                }
            }
            else if(_battleReport.type == "clanWarBattleBase")
            {
                if (_battleReport.aggressorClanId == _sharedLogic.Clan.id)
                {
                    str = "battle_report_cell_hurt_enemy_base";
                }
                else
                {
                    str = "battle_report_cell_hurt_our_base";
                }
            }
            else if (_battleReport.type == "clanWarEnd")
            {
                if (_battleReport.success)
                {
                    str = "battle_report_cell_clan_war_end_win";
                }
                else
                {
                    str = "battle_report_cell_clan_war_end_fail";
                }
                // Equal war points override the win or fail key chosen just above, so a tie always
                // shows the draw title whatever success holds.
                if(_battleReport.clanWarInfo1.warPoint == _battleReport.clanWarInfo2.warPoint)
                {
                    str = "battle_report_cell_clan_war_end_draw";
                }
            }
            else
            {
                // An unknown type returns before the text, time and icons are set, so those
                // widgets keep whatever they showed before.
                Debug.LogError("unknown battle report type");
                return;
            }

            _text.text = Elravan.Locale.Locale.TryGet(str);
            // Elapsed time is the current time minus the report time, formatted as milliseconds.
            // For example, a current time of 10000 and a report time of 4000 pass 6000.
            _timeText.text = Evtedor.Utils.Converter.MsToFormatedStringShort(_sharedLogic.TimeProvider.GetTime() - (long)_battleReport.time);
            _icon.sprite = _spritesMap.GetSprite(GetIconName());

            // GetSubIconName also recolours _text for decided clan war ends. It runs after
            // Unselect, so that colour is the one left on screen.
            string subIconName = GetSubIconName();

            if (subIconName != null)
            {
                _subIcon.sprite = _spritesMap.GetSprite(subIconName);
            }
            else
            {
                // A null name hides the sub icon rather than showing an empty sprite.
                _subIcon.enabled = false;
            }
        }
        
        /// <summary>
        /// Clear and Destroy are empty. The detail panel is only torn down through Unselect.
        /// </summary>
        public void Clear()
        {
        }

        public void Destroy()
        {
        }

        /// <summary>
        /// Checks run in priority order. Clan war begin and end use the clan icon, and carrier
        /// battles use the aggressor check. After that, a battleReportIcon on the target cell's def
        /// wins. Only then does the target type decide, and anything unmatched falls back to
        /// "headquarters".
        /// </summary>
        private string GetIconName()
        {
            if(_battleReport.type == "clanWarBegin" || _battleReport.type == "clanWarEnd")
            {
                return "clan";
            }

            if(_battleReport.type == "clanWarBattleCarrier")
            {
                if (_battleReport.aggressorClanId == _sharedLogic.Clan.id)
                {
                    return "clan_evil";
                }
                return "clan_good";
            }

            string iconName = null;
            
            // The cell id comes from targetCellId when present, otherwise from the target map id.
            // The ContainsKey check below skips defs for ids that are not in the table.
            string cellId = _battleReport.targetCellId ??
                            _sharedLogic.Queries.GetCellIdByMapId(_battleReport.targetMapId);

            GlobalMapCellDef cellDef = null;
            if(cellId != null && _sharedLogic.Defs.globalMap.cells.ContainsKey(cellId))
            {
                cellDef = _sharedLogic.Defs.globalMap.cells[cellId];
                if(cellDef.battleReportIcon != null)
                {
                    iconName = cellDef.battleReportIcon;
                }
            }
            if(iconName != null)
            {
                return iconName;
            }

            if (_battleReport.targetType == "playerBase")
            {
                // The null check on Clan means a player with no clan always gets "headquarters"
                // here.
                if (_sharedLogic.Clan != null && _battleReport.aggressorClanId == _sharedLogic.Clan.id)
                {
                    iconName = "zone";
                }
                else
                {
                    iconName = "headquarters";
                }
            }
            else if (_battleReport.targetType == "zone")
            {
                iconName = "zone";
            }
            else if (_battleReport.targetType == "mine")
            {
                GlobalMapCellMineDef mineCellDef = cellDef as GlobalMapCellMineDef;
                if (mineCellDef != null)
                {

                    // Uses the first key of the mine's rate table as its resource. First throws on
                    // an empty table. A resource other than wood, iron or oil leaves the name
                    // null, so the fallback below applies.
                    string resource = mineCellDef.rate.First(pair => true).Key;
                    
                    if (resource == "wood")
                    {
                        iconName = "sawmill";
                    }
                    else if (resource == "iron")
                    {
                        iconName = "mine";
                    }
                    else if (resource == "oil")
                    {
                        iconName = "oilderrick";
                    }
                }
            }
            else if (_battleReport.targetType == "city")
            {
                iconName = "city";
            }

            if (iconName == null)
            {
                iconName = "headquarters";
            }

            return iconName;
        }

        /// <summary>
        /// Returns null when no sub icon should show. Init then disables the sub icon image.
        /// </summary>
        private string GetSubIconName()
        {
            string iconName = null;

            switch (_battleReport.type)
            {
                case "repair":
                {
                    iconName = "recovery";
                    break;
                }
                case "clanWarBegin":
                {
                    break;
                }
                case "clanWarEnd":
                {
                    // A draw gets no sub icon. A decided war also sets the title colour here,
                    // after Unselect has already set it.
                    if(_battleReport.clanWarInfo1.warPoint != _battleReport.clanWarInfo2.warPoint)
                    {
                        if (_battleReport.success)
                        {
                            iconName = "icon_win";
                            _text.color = _textUnselectedWin;
                        }
                        else
                        {
                            iconName = "icon_defeat";
                            _text.color = _textUnselectedFail;
                        }
                    }
                    break;
                }
                case "clanWarBattleCarrier":
                {
                    // Carrier battles only get a sub icon on success. A failed carrier battle
                    // returns null.
                    if (_battleReport.success)
                    {
                        iconName = "icon_defeat";
                    }
                    break;
                }
                case "clanWarBattleBase":
                {
                    if(!_battleReport.success)
                    {
                        iconName = "icon_win";
                    }
                    else
                    {
                        iconName = "icon_defeat";
                    }
                    break;
                }
                default:
                {
                    if (_battleReport.success)
                    {
                        iconName = "icon_defeat";
                    }
                    break;
                }
            }

            return iconName;
        }

        /// <summary>
        /// Without force, the call does nothing unless a panel is open, so repeated calls are
        /// harmless. Init passes true to style a fresh row.
        /// </summary>
        public void Unselect(bool force = false)
        {
            if(_battleReportInfo == null && !force)
            {
                return;
            }
            _back.sprite = _backUnselected;
            // Sets a default colour first, then the switch refines it by type.
            _text.color = _textUnselectedWin;

            switch (_battleReport.type)
            {
                case "clanWarBattleBase":
                {
                    bool theyAreAggressors = _battleReport.aggressorClanId == _sharedLogic.Clan.id;
                    bool weHaveWon = _battleReport.success;

                    // The win colour is used when the aggressor is the own clan and success is
                    // true, or when it is not and success is false. For example, aggressor is own
                    // clan and success false gives the fail colour.
                    if ((theyAreAggressors && weHaveWon) || (!theyAreAggressors && !weHaveWon))
                    {
                        _text.color = _textUnselectedWin;                        
                    }
                    else
                    {
                        _text.color = _textUnselectedFail;                        
                    }
                    break;
                }
                case "clanWarBattleCarrier":
                {
                    _text.color = _battleReport.aggressorClanId == _sharedLogic.Clan.id ? _textUnselectedWin : _textUnselectedFail;
                    break;
                }
                case "clanWarEnd":
                {
                    _text.color = _battleReport.success ? _textUnselectedWin : _textUnselectedFail;
                    break;
                }
                case "clanWarBegin":
                {
                    _text.color = _textUnselectedWin;
                    break;
                }
                default:
                {
                    // For player, npc and repair reports, success switches to the fail colour.
                    // Otherwise the default set above stays.
                    if (_battleReport.success)
                    {
                        _text.color = _textUnselectedFail;
                    }
                    break;
                }
            }

            _timeBack.sprite = _timeBackUnselected;
            _timeText.color = _timeTextUnselected;
            _arrow.sprite = _arrowUnselected;

            if (_battleReportInfo != null)
            {
                // Called with an argument, this resolves to Unity's Object.Destroy, not the
                // parameterless Destroy of this class. The field is then cleared so the row counts
                // as unselected.
                Destroy(_battleReportInfo.gameObject);
                _battleReportInfo = null;
            }
        }

        /// <summary>
        /// Does nothing if a panel is already open. The panel is told about this selection before
        /// the row switches to selected sprites and builds its detail view.
        /// </summary>
        private void Select()
        {
            if(_battleReportInfo != null)
            {
                return;
            }

            _battleReportsPanel.Select(this);
            _back.sprite = _backSelected;
            _timeBack.sprite = _timeBackSelected;
            _timeText.color = _timeTextSelected;
            _arrow.sprite = _arrowSelected;

            CreateBattleReportInfo();
        }

        private void CreateBattleReportInfo()
        {
            GameObject prefab = null;
            switch (_battleReport.type)
            {
                case "player":
                    // Only a successfullRevenge equal to true picks the revenged variant. Any
                    // other value uses the plain player prefab.
                    prefab = _battleReport.successfullRevenge == true ? _battleReportInfoRevengedPrefab : _battleReportInfoPrefab;
                    break;
                case "npc":
                    prefab = _battleReportInfoNpcPrefab;
                    break;
                case "repair":
                    prefab = _battleReportInfoRepairPrefab;
                    break;
                case "clanWarBegin":
                    prefab = _battleReportClanWarBeginPrefab;
                    break;
                case "clanWarBattleBase":
                case "clanWarBattleCarrier":
                    prefab = _battleReportClanWarBattlePrefab;
                    break;
                case "clanWarEnd":
                    prefab = _battleReportClanWarEndPrefab;
                    break;
            }

            // Types with no prefab log and return, leaving _battleReportInfo null.
            if(prefab == null)
            {
                Debug.LogError("unknown battle report type");
                return;
            }

            _battleReportInfo = prefab.InstantiateInParent<BattleReportInfoBase>(_battleReportInfoContainer.transform, false);

            // Corner order from GetWorldCorners is bottom-left, top-left, top-right, bottom-right,
            // so corners[3] is this row's bottom-right corner.
            RectTransform rect = (RectTransform)transform;
            RectTransform reportInfoRect = (RectTransform)_battleReportInfo.transform;
            RectTransform reportsInfoContainerRect = (RectTransform) _battleReportInfoContainer.transform;
            
            if (_createInfoMode == CreateInfoMode.PointAtPanel)
            {
                // With a left-middle pivot, the panel's left edge is placed 10 units right of the
                // row. Viewport coordinates (0..1) are scaled to canvas units. For example,
                // viewport (0.5, 0.25) on a 1000x800 canvas gives (500, 200); a row 80 high adds
                // 40, so the result is (510, 240). FitToScreen then keeps it on screen.
                reportInfoRect.pivot = new Vector2(0, 0.5f);
                CanvasBase canvas = _battleReportInfoContainer.GetComponentInParent<CanvasBase>();
                Vector3[] corners = new Vector3[4];
                rect.GetWorldCorners(corners);
                Vector2 point = (Vector2)CameraManager.Instance.UiCamera.WorldToViewportPoint(corners[3]);
                point.Scale(canvas.CanvasRect.size);
                reportInfoRect.anchoredPosition = new Vector2(point.x + 10, point.y + rect.sizeDelta.y / 2);
                _battleReportInfo.FitToScreen();
            }
            else if(_createInfoMode == CreateInfoMode.PointAtMapItem)
            {
                // With a bottom-centre pivot, the panel is centred horizontally in its container.
                reportInfoRect.pivot = new Vector2(0.5f, 0);
                //first, put it to the center of container top
                float infoX = reportsInfoContainerRect.rect.width / 2;
                float infoY = reportsInfoContainerRect.rect.height - reportInfoRect.sizeDelta.y;
                const float additionalY = 100;
                // This is the same as infoY / 2 + 100. For example, container height 800 and panel
                // height 300 give 500, then 250 + 100 = 350.
                infoY -= (infoY / 2 - additionalY);
                reportInfoRect.anchoredPosition = new Vector2(infoX, infoY);
            }

            // Init runs after positioning and receives the mode, so the panel can match its layout
            // to the placement.
            _battleReportInfo.Init(_guiManager, _battleReport, _sharedLogic, _dataCenter, _touchOutsideHandler, _createInfoMode);
        }

        public void OnTap()
        {
            // Tapping an open row closes its panel and stops there, so taps toggle between
            // selected and unselected.
            _battleReportsPanel.FitCellToScreen(this);

            if(_battleReportInfo != null)
            {
                Unselect();
                return;
            }

            _createInfoMode = CreateInfoMode.PointAtPanel;
            
            GlobalMapItemView mapItemView = null;
            if (GameStateManager.GameState.IsGlobalMap)
            {
                // The target cell is resolved in order: the report's cell id, then the cell for
                // its map id, then the home cell of the map view. The map item mode is used only
                // when a view item exists for that cell.
                string cellId = _battleReport.targetCellId ??
                                (_sharedLogic.Queries.GetCellIdByMapId(_battleReport.targetMapId) ??
                                 _dataCenter.GlobalMapView.GetHomeViewCellId());
                mapItemView = _dataCenter.GlobalMapView.GetItem(cellId);
                if (mapItemView != null)
                {
                    _createInfoMode = CreateInfoMode.PointAtMapItem;
                }
            }

            // Select must run before the block below, because the block reads the panel it
            // creates.
            Select();
            
            if(_createInfoMode == CreateInfoMode.PointAtMapItem)
            {
                CanvasBase canvas = _battleReportInfoContainer.GetComponentInParent<CanvasBase>();
                RectTransform reportInfoRect = (RectTransform) _battleReportInfo.transform;
                // The top edge is the anchored y plus the panel height, because the pivot is at
                // the bottom. Any overflow past the canvas height is shifted down. For example, y
                // 350, height 500 and canvas 800 give an overflow of 50, so y becomes 300.
                float yOffset = reportInfoRect.anchoredPosition.y + reportInfoRect.sizeDelta.y - canvas.CanvasRect.size.y;
                if(yOffset > 0)
                {
                    reportInfoRect.anchoredPosition -= new Vector2(0, yOffset);
                }
                
                Vector3 mapItemPos = mapItemView.transform.position + mapItemView.ViewData.TopGuiAnchor;
                Vector2 screenCenter = new Vector2(Screen.width / 2f, Screen.height / 2f);
                // Finds the ground points under the screen centre and under the middle of the
                // panel's bottom edge. Their difference is how far the camera target must be
                // offset so the map item ends up under the panel instead of at screen centre.
                Vector3 mapScreenCenter = CameraManager.Instance.GetGroundCollision(screenCenter).Value;

                Vector3[] corners = new Vector3[4];
                reportInfoRect.GetWorldCorners(corners);
                Vector2 reportInfoCanvasPos = CameraManager.Instance.GetCanvasPosition(CameraManager.Instance.UiCamera, Vector3.Lerp(corners[0], corners[3], 0.5f));
                Vector3 reportMapPos = CameraManager.Instance.GetGroundCollision(reportInfoCanvasPos).Value;
                
                Vector3 translation = reportMapPos - mapScreenCenter;

                // Moving the camera to the item position minus that offset brings the item beneath
                // the panel's bottom edge.
                mapItemPos -= translation;
                
                CameraManager.Instance.MoveCameraAnimated(mapItemPos, _mapScrollDuration);
            }
        }
    }
}
