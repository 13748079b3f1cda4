/*
 * A tappable list row for one battle or repair report: Init fills in a localized title, the time
 * since the report, an icon and an optional sub-icon, and the first tap opens a detail panel from
 * one of three prefabs picked by report type. A second tap on the same row, or an Unselect call
 * from outside, destroys that panel and restores the unselected sprites and colors. The live
 * detail panel reference is the only selection state, and Init must run before any tap. On the
 * global map a tap also pans the camera so the report's target lands under the panel rather than
 * at screen center.
 */
using System;
using System.Linq;
using Elravan.Locale;
using evtedor.lanvetor;
using lanvetor.evtedor.gameData;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.defData;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Canvases;
using Evtedor.GlobalMap;
using Evtedor.Common;
using Evtedor.Views.Behaviours;

namespace Evtedor.Gui.Controllers
{
    public class BattleReportCell : MonoBehaviour
    {
        /// <summary>
        /// Camera pan duration passed to MoveCameraAnimated when a tap centers the map on the
        /// report target.
        /// </summary>
        private const float _mapScrollDuration = 0.1f;

        [SerializeField]
        private Sprite _backUnselected;
        [SerializeField]
        private Sprite _backSelected;
        [SerializeField]
        private Color _textUnselectedWin;
        [SerializeField]
        private Color _textUnselectedFail;
        [SerializeField]
        private Sprite _timeBackUnselected;
        [SerializeField]
        private Sprite _timeBackSelected;
        [SerializeField]
        private Color _timeTextUnselected;
        [SerializeField]
        private Color _timeTextSelected;
        [SerializeField]
        private Sprite _arrowUnselected;
        [SerializeField]
        private Sprite _arrowSelected;

        [SerializeField]
        private Image _back;
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private Image _subIcon;
        [SerializeField]
        private Text _text;
        [SerializeField]
        private Image _timeBack;
        [SerializeField]
        private Text _timeText;
        [SerializeField]
        private Image _arrow;

        [SerializeField]
        private GameObject _battleReportInfoPrefab;
        [SerializeField]
        private GameObject _battleReportInfoNpcPrefab;
        [SerializeField]
        private GameObject _battleReportInfoRepairPrefab;

        [SerializeField]
        private SpritesMap _spritesMap;

        private GuiManager _guiManager;
        private BattleReport _battleReport;
        private ISharedLogic _sharedLogic;
        private DataCenter _dataCenter;
        private GameObject _battleReportInfoContainer;
        private BattleReportsPanel _battleReportsPanel;
        private TouchOutsideHandler _touchOutsideHandler;
        /// <summary>
        /// Non-null exactly while this row is selected, so Select, Unselect and OnTap read it as
        /// the selected flag.
        /// </summary>
        private BattleReportInfoBase _battleReportInfo;

        public void Init(
            GuiManager guiManager, 
            BattleReport battleReport,
            ISharedLogic sharedLogic,
            DataCenter dataCenter,
            GameObject battleReportInfoContainer, 
            BattleReportsPanel battleReportsPanel, 
            TouchOutsideHandler touchOutsideHandler)
        {
            _guiManager = guiManager;
            _sharedLogic = sharedLogic;
            _battleReport = battleReport;
            _dataCenter = dataCenter;
            _battleReportInfoContainer = battleReportInfoContainer;
            _battleReportsPanel = battleReportsPanel;
            _touchOutsideHandler = touchOutsideHandler;

            // Forced because no detail panel exists yet, so the unforced call would return early
            // and leave the row unstyled.
            Unselect(true);

            string text = null;
            // Battle titles are keyed by target type and outcome, e.g. targetType "mine" with
            // success false gives "battle_report_title_mine_fail".
            if (_battleReport.type == "player" || _battleReport.type == "npc")
            {
                text = "battle_report_title_" + _battleReport.targetType + "_" + (_battleReport.success ? "win" : "fail");
            }
            else if (_battleReport.type == "repair")
            {
                // The indexer throws if targetCellId is missing, and the cast throws if that cell
                // is not a key def.
                GlobalMapCellKeyDef cellDef = (GlobalMapCellKeyDef)(object)_sharedLogic.Defs.globalMap.cells[_battleReport.targetCellId];
                text = "repair_finished_" + cellDef.name;
            }
            else
            {
                Debug.LogError("unknown battle report type");
                // Returning here leaves the title, time and icons unset, though the unselected
                // styling from the call above stays applied.
                return;
            }

            _text.text = Locale.TryGet(text);
            // Shows elapsed time, not the report's own timestamp: current time minus report time,
            // in ms as the converter name implies.
            _timeText.text = Converter.MsToFormatedStringShort(_dataCenter.TimeProvider.GetTime() - (long)_battleReport.time);

            _icon.sprite = _spritesMap.GetSprite(GetIconName());
            string subIconName = GetSuIconName();
            if (subIconName != null)
            {
                _subIcon.sprite = _spritesMap.GetSprite(subIconName);
            }
            else
            {
                _subIcon.enabled = false;
            }
        }

        /// <summary>
        /// Resolves the row icon in order: the target cell's own battleReportIcon, then a fixed
        /// name per target type, then "headquarters" as the last fallback.
        /// </summary>
        private string GetIconName()
        {
            string iconName = null;

            GlobalMapCellDef cellDef = null;
            // Checked first so a missing or unknown cell id falls through to the type-based names
            // instead of throwing.
            if (_battleReport.targetCellId != null && _sharedLogic.Defs.globalMap.cells.ContainsKey(_battleReport.targetCellId))
            {
                cellDef = _sharedLogic.Defs.globalMap.cells[_battleReport.targetCellId];
                if (cellDef.battleReportIcon != null)
                {
                    iconName = cellDef.battleReportIcon;
                }
            }

            if (iconName != null)
            {
                return iconName;
            }

            if (_battleReport.targetType == "playerBase")
            {
                iconName = "headquarters";
            }
            else if (_battleReport.targetType == "zone")
            {
                iconName = "zone";
            }
            else if (_battleReport.targetType == "mine")
            {
                if (cellDef is GlobalMapCellMineDef)
                {
                    // Uses the first resource in the mine's rate, so only one entry decides the
                    // icon; First throws if rate is empty.
                    string resource = ((GlobalMapCellMineDef)cellDef).rate.First(pair => true).Key;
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
        /// Repairs get "recovery", successful battles get "icon_defeat", and failed battles get no
        /// sub-icon, which Init hides.
        /// </summary>
        private string GetSuIconName()
        {
            string iconName = null;
            if (_battleReport.type == "repair")
            {
                iconName = "recovery";
            }
            else if (_battleReport.success)
            {
                iconName = "icon_defeat";
            }
            else
            {
                iconName = null;
            }

            return iconName;
        }

        /// <summary>
        /// Without force it does nothing unless a detail panel is open, so calling it on every row
        /// restyles only the selected one.
        /// </summary>
        public void Unselect(bool force = false)
        {
            if (_battleReportInfo == null && !force)
            {
                return;
            }

            _back.sprite = _backUnselected;
            // The text color keeps the win/fail tint while unselected; Select never changes it.
            if (_battleReport.success)
            {
                _text.color = _textUnselectedWin;
            }
            else
            {
                _text.color = _textUnselectedFail;
            }
            _timeBack.sprite = _timeBackUnselected;
            _timeText.color = _timeTextUnselected;
            _arrow.sprite = _arrowUnselected;

            if (_battleReportInfo != null)
            {
                Destroy(_battleReportInfo.gameObject);
                _battleReportInfo = null;
            }
        }

        /// <summary>
        /// An already open panel makes this a no-op, so a selected row cannot build a second panel.
        /// </summary>
        private void Select()
        {
            if (_battleReportInfo != null)
            {
                return;
            }

            // If the panel calls Unselect on this row too, it returns early because no detail
            // panel exists yet.
            _battleReportsPanel.UnselectAll();

            _back.sprite = _backSelected;
            _timeBack.sprite = _timeBackSelected;
            _timeText.color = _timeTextSelected;
            _arrow.sprite = _arrowSelected;

            CreateBattleReportInfo();
        }

        private void CreateBattleReportInfo()
        {
            GameObject temp = null;

            if (_battleReport.type == "player")
            {
                temp = _battleReportInfoPrefab;
            }
            else if (_battleReport.type == "npc")
            {
                temp = _battleReportInfoNpcPrefab;
            }
            else if (_battleReport.type == "repair")
            {
                temp = _battleReportInfoRepairPrefab;
            }
            else
            {
                Debug.LogError("unknown battle report type");
                return;
            }

            // The detail panel is parented to the shared container, not to this row, so its
            // position is set in the container's space below.
            _battleReportInfo = temp.InstantiateInParent<BattleReportInfoBase>(_battleReportInfoContainer.transform);

            RectTransform trans = (RectTransform)transform;
            RectTransform reportInfoTrans = (RectTransform)_battleReportInfo.transform;
            RectTransform parentTrans = (RectTransform)_battleReportInfoContainer.transform;

            // Off the global map the panel opens beside the row, left-middle pivot against the
            // row's right edge.
            if (GameStateManager.GameState != GameState.GlobalMap)
            {
                reportInfoTrans.pivot = new Vector2(0f, 0.5f);
                CanvasBase canvas = _battleReportInfoContainer.GetComponentInParent<CanvasBase>();
                Vector3[] corners = new Vector3[4];
                trans.GetWorldCorners(corners);
                // corners[3] is the row's bottom-right world corner; converting it to viewport
                // gives a 0..1 position on the UI camera.
                Vector2 pos = CameraManager.Instance.UiCamera.WorldToViewportPoint(corners[3]);

                // Scales viewport to canvas units, e.g. (0.5, 0.2) on a 1920x1080 canvas becomes
                // (960, 216).
                pos.Scale(canvas.CanvasRect.size);

                // Moves 10 units right of the row and up half its height, so with row height 80
                // the example gives (970, 256).
                reportInfoTrans.anchoredPosition = new Vector2(pos.x + 10, pos.y + trans.sizeDelta.y/2);
                _battleReportInfo.FitToScreen();
            }
            else
            {
                // On the global map the panel is centered horizontally with a bottom-center pivot,
                // a fixed layout unrelated to the row.
                reportInfoTrans.pivot = new Vector2(0.5f, 0f);
                float calcLeft = parentTrans.rect.width / 2;
                float calcTop = parentTrans.rect.height - reportInfoTrans.sizeDelta.y;
                float buttonHeight = 100f;
                // This leaves calcTop/2 + 100; e.g. container height 1000 and panel height 400
                // give 600, then 600 - (300 - 100) = 400.
                calcTop -= (calcTop / 2f - buttonHeight);
                reportInfoTrans.anchoredPosition = new Vector2(calcLeft, calcTop);
            }
            
            // Init runs after positioning, so the panel gets its data once it already sits in the
            // container.
            _battleReportInfo.Init(_guiManager, _battleReport, _sharedLogic, _dataCenter, _touchOutsideHandler);
        }

        /// <summary>
        /// Toggles selection; only opening a panel on the global map also pans the camera.
        /// </summary>
        public void OnTap()
        {
            // Runs before the toggle, so the row is brought into view even when the tap closes its
            // panel.
            _battleReportsPanel.FitCellToScreen(this);
            if (_battleReportInfo != null)
            {
                Unselect(false);
                return;
            }

            Select();

            if (GameStateManager.GameState == GameState.GlobalMap)
            {
                // Falls back from the cell id to the cell found by map id, then to the home cell,
                // so a target is always looked up.
                string cellId = _battleReport.targetCellId ?? _sharedLogic.Queries.GetCellIdByMapId(_battleReport.targetMapId) ?? _dataCenter.GlobalMapView.GetHomeViewCellId();
                GlobalMapItemView item = _dataCenter.GlobalMapView.GetItem(cellId);

                Vector3 itemWorldPos = item.transform.position;
                Vector3 topGuiAnchorPos = itemWorldPos + item.ViewData.TopGuiAnchor;
                Vector2 screenV = new Vector2(Screen.width / 2f, Screen.height / 2f);
                // Ground point under screen center, where MoveCameraAnimated's target would end
                // up; .Value throws if no ground is hit.
                Vector3 realWorldPos = CameraManager.Instance.GetGroundCollision(screenV).Value;


                Vector3[] corners = new Vector3[4];
                ((RectTransform)_battleReportInfo.transform).GetWorldCorners(corners);
                // Midpoint of the panel's bottom-left and bottom-right corners, i.e. the
                // bottom-center of the detail panel on screen.
                Vector2 screenPos =
                    CameraManager.Instance.GetCanvasPosition(CameraManager.Instance.UiCamera, Vector3.Lerp(corners[0], corners[3], 0.5f));
                Vector3 Rd = CameraManager.Instance.GetGroundCollision(screenPos).Value;
                // World offset between the ground under the panel's bottom edge and the ground
                // under screen center.
                Vector3 deltaVector = Rd - realWorldPos;
                // Shifting the target back by that offset places the item's top anchor under the
                // panel's bottom edge instead of at screen center.
                topGuiAnchorPos = topGuiAnchorPos - deltaVector;
                CameraManager.Instance.MoveCameraAnimated(topGuiAnchorPos, _mapScrollDuration);
            }
        }
    }
}
