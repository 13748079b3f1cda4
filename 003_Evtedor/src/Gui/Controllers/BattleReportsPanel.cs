using System;
using System.Collections.Generic;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = System.Object;

namespace Evtedor.Gui.Controllers {
	/// <summary>
	/// Lists the player's battle reports newest first; a drag or a click outside the panel
	/// deselects or closes it.
	/// </summary>
	public class BattleReportsPanel : MonoBehaviour, IBeginDragHandler {
		/// <summary>
		/// cell prefab
		/// </summary>
		[SerializeField]
		private GameObject _cellPrefab;

		/// <summary>
		/// scroll container
		/// </summary>
		[SerializeField]
		private GameObject _cellContainer;

		[SerializeField]
		private ScrollRect _scrollRect;

		[SerializeField]
		private Text _emptyText;

		private GuiManager _guiManager;
		private ISharedLogic _sharedLogic;
		private DataCenter _dataCenter;
		private GameObject _battleReportInfoContainer;
		private ScreenMain _screenMain;
		private Views.Behaviours.TouchOutsideHandler _touchOutsideHandler;

		/// <summary>
		/// battle reports
		/// </summary>
		protected List<BattleReportCell> _cells;

		/// <summary>
		/// Init must run before Start, since the cells are built here from the shared logic passed
		/// in there.
		/// </summary>
		private void Start() {
			_touchOutsideHandler = gameObject.AddComponent<Views.Behaviours.TouchOutsideHandler>();
			_touchOutsideHandler.OnPointerOutsideClick += OnPointerOutside;
			_touchOutsideHandler.AddHost(gameObject);

			_cells = new List<BattleReportCell>();
			var battleReports = GetBattleReports();
			foreach (var battleReport in battleReports) {
				// Cells are added in newest-first order, so index 0 is the newest report.
				var cell = _cellPrefab.InstantiateInParent<BattleReportCell>(_cellContainer.transform);
				cell.Init(_guiManager, battleReport, _sharedLogic, _dataCenter, _battleReportInfoContainer, this, _touchOutsideHandler);
				_cells.Add(cell);
			}

			// The empty hint shows only when there are no reports.
			_emptyText.enabled = _cells.Count == 0;
		}

		/// <summary>
		/// Cells are deselected before the panel goes away, and the handler is unsubscribed so it
		/// no longer calls a destroyed panel.
		/// </summary>
		private void OnDestroy() {
			UnselectAll();
			if (_touchOutsideHandler != null) {
				_touchOutsideHandler.OnPointerOutsideClick -= OnPointerOutside;
			}
		}

		public void Init(GuiManager guiManager, ISharedLogic sharedLogic, DataCenter dataCenter, GameObject battleReportInfoContainer, ScreenMain screenMain) {
			_guiManager = guiManager;
			_sharedLogic = sharedLogic;
			_dataCenter = dataCenter;
			_battleReportInfoContainer = battleReportInfoContainer;
			_screenMain = screenMain;
		}

		private List<lanvetor.evtedor.gameData.BattleReport> GetBattleReports() {
			var battleReports = new List<lanvetor.evtedor.gameData.BattleReport>(_sharedLogic.Data.self.battleReports.Values);
			// Sorts descending by time; the difference is cast to int, so gaps beyond the int
			// range would wrap and misorder.
			battleReports.Sort((a, b) => (int)(b.time - a.time));

			return battleReports;
		}

		public void UnselectAll() {
			foreach (var cell in _cells) {
				cell.Unselect(false);
			}
		}

		/// <summary>
		/// Starting a scroll drops any selection.
		/// </summary>
		public void OnBeginDrag(PointerEventData eventData) {
			UnselectAll();
		}

		/// <summary>
		/// Finds the cell's position in the list; an unknown cell leaves index at -1.
		/// </summary>
		public void FitCellToScreen(BattleReportCell battleReportCell) {
			var index = -1;
			for (var i = 0; i < _cells.Count; i++) {
				if (_cells[i] == battleReportCell) {
					index = i;
				}
			}
			FitCellToScreen(index);
		}

		/// <summary>
		/// Scrolls the content just enough to show the cell at index, moving only when part of it
		/// is off screen.
		/// </summary>
		public void FitCellToScreen(int index) {
			RectTransform contentTransform = (RectTransform)_scrollRect.content.transform;

			// Uses the prefab height, so every cell is assumed to be the same height.
			var cellHeight = _cellPrefab.transform.GetComponent<RectTransform>().sizeDelta.y;
			var screenHeight = DynamicCanvas.Instance.Resolution.y;
			var contentHeight = contentTransform.sizeDelta.y;
			var contentPosition = contentTransform.anchoredPosition.y;

			// position of a cell
			var cellTop = (_cells.Count - index - 1) * cellHeight;
			var cellBottom = cellTop + cellHeight;

			// how much we can move down until cell start hides
			var bottomOffset = cellTop - (contentHeight - screenHeight - contentPosition);
			// how much we can move up until cell end hides
			var topOffset = cellBottom - (contentHeight - screenHeight - contentPosition);
			// amount of move content down(+) or up(-)
			var offset = 0f;

			// The cell's end lies past the visible height, so content moves by the overflow;
			// otherwise a negative start offset moves it back.
			if (topOffset > screenHeight) {
				offset = topOffset - screenHeight;
			} else if (bottomOffset < 0) {
				offset = bottomOffset;
			}

			if (offset != 0) {
				contentTransform.anchoredPosition = new Vector2(contentTransform.anchoredPosition.x, contentTransform.anchoredPosition.y - offset);
			}
		}

		public void OnPointerOutside(GameObject data) {
			_screenMain.CloseBattleReports();
		}
	}
}
