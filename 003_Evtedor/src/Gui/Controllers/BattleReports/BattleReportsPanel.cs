using System;
using System.Linq;
using Evtedor.Gui.Carousel;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
    /// <summary>
    /// Lists the player's battle reports newest first in a carousel, one cell selected at a time;
    /// a drag drops the selection and a click outside the panel and its cards closes it.
    /// </summary>
    public class BattleReportsPanel : MonoBehaviour, IBeginDragHandler, ICarouselFactory<BattleReport>
    {
        [SerializeField]
        private BattleReportCell _cellPrefab;

        [SerializeField]
        private CarouselVerticalScroller _scroller;

        [SerializeField]
        private Text _emptyText;

        private GuiManager _guiManager;
        private ISharedLogic _sharedLogic;
        private DataCenter _dataCenter;
        private GameObject _battleReportInfoContainer;
        private Action _close;
        private TouchOutsideHandler _touchOutsideHandler;
        private Carousel<BattleReport> _carousel;
        private BattleReportCell _selected;

        /// <summary>
        /// Fills the list; close is called on a click outside the panel.
        /// </summary>
        public void Init(GuiManager guiManager, ISharedLogic sharedLogic, DataCenter dataCenter, GameObject battleReportInfoContainer, Action close)
        {
            _guiManager = guiManager;
            _sharedLogic = sharedLogic;
            _dataCenter = dataCenter;
            _battleReportInfoContainer = battleReportInfoContainer;
            _close = close;

            _touchOutsideHandler = gameObject.AddComponent<TouchOutsideHandler>();
            _touchOutsideHandler.OnPointerOutsideClick += OnPointerOutside;
            _touchOutsideHandler.AddHost(gameObject);

            var battleReports = _sharedLogic.Data.self.battleReports.Values.OrderByDescending(report => report.time).ToList();
            _carousel = new Carousel<BattleReport>(_scroller, this);
            _carousel.Init(battleReports);
            _emptyText.enabled = battleReports.Count == 0;
        }

        public ICarouselItem<BattleReport> Create()
        {
            var cell = _cellPrefab.gameObject.InstantiateInParent<BattleReportCell>(_scroller.Content, false);
            cell.SetEnvironment(_guiManager, _sharedLogic, _dataCenter, _battleReportInfoContainer, this, _touchOutsideHandler);
            return cell;
        }

        /// <summary>
        /// Called by a cell as it opens its card: the cell selected before closes its own.
        /// </summary>
        public void Select(BattleReportCell cell)
        {
            if (_selected != null && _selected != cell)
            {
                _selected.Unselect();
            }
            _selected = cell;
        }

        public void Unselect()
        {
            if (_selected != null)
            {
                _selected.Unselect();
                _selected = null;
            }
        }

        /// <summary>
        /// Scrolls the list just enough to show the whole cell.
        /// </summary>
        public void FitCellToScreen(BattleReportCell cell)
        {
            RectTransform content = _scroller.Content;
            float viewHeight = _scroller.ViewRect.rect.height;
            float cellTop = -cell.Rect.anchoredPosition.y;
            float cellBottom = cellTop + cell.Rect.rect.height;
            float position = content.anchoredPosition.y;

            if (cellTop < position)
            {
                position = cellTop;
            }
            else if (cellBottom > position + viewHeight)
            {
                position = cellBottom - viewHeight;
            }
            content.anchoredPosition = new Vector2(content.anchoredPosition.x, position);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            Unselect();
        }

        private void OnPointerOutside(GameObject target)
        {
            _close();
        }

        private void OnDestroy()
        {
            if (_touchOutsideHandler != null)
            {
                _touchOutsideHandler.OnPointerOutsideClick -= OnPointerOutside;
            }
        }
    }
}
