/*
 * Runs the global map tutorial steps: it highlights cells, points at the first cell where the
 * player is an enemy base, and limits or awaits taps on cells. A cell id is either the step value
 * itself, or, when the value equals _lastCapturedSell, the last captured cell of the type in
 * lastCapturedSellType or else tutorialCapturedCellId from the shared data. Skip handlers attach
 * to a cell view's Clicked event or to GlobalMapView.OnCellClick and call FireSkipAction on the
 * matching tap. ClearSkipEvents detaches whichever is still pending.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.Common;
using Evtedor.GlobalMap;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Tutorial.Helpers
{
    public class GlobalMapHelper : BaseHelper 
    {
        private ISharedLogic _logic;
        /// <summary>
        /// The cell view whose Clicked event is currently subscribed; non-null means a tap is still
        /// awaited.
        /// </summary>
        private GlobalMapItemView _globalView;

        public GlobalMapHelper(DataCenter dataCenter, ISharedLogic logic) : base(dataCenter)
        {
            _logic = logic;
        }

        [ActionHandler(TutorStartActionType.HiglightGlobalObjectOn)]
        protected void HiglightGlobalObjectOn(string value, Dictionary<string, string> additionalParams)
        {
            // The same resolution appears in the Off and GlobalObjectTap handlers. A literal id
            // passes through unchanged. The _lastCapturedSell marker becomes a real cell id, and
            // an unresolved cell logs an error and returns before any view call.
            string cellId = value;
            if (value == _lastCapturedSell)
            {
                if (additionalParams != null && additionalParams.ContainsKey("lastCapturedSellType"))
                {
                    cellId = _dataCenter.GlobalMapModel.GetLastCapturedCell(additionalParams["lastCapturedSellType"]);
                    if (cellId == null)
                    {
                        Debug.LogError("cant find LastCapturedObject with type " + additionalParams["lastCapturedSellType"]);
                        return;
                    }
                }
                else 
                {
                    cellId = _logic.Data.self.tutorialCapturedCellId;
                    if (cellId == null)
                    {
                        Debug.LogError("cant find tutorialCapturedCellId " + _logic.Data.self.tutorialCapturedCellId);
                        return;
                    }
                }
            }
            // The arrow and highlight are switched on together, and HiglightGlobalObjectOff
            // removes both for the same resolved id.
            _dataCenter.GlobalMapView.ShowMapItemArrow(cellId);
            _dataCenter.GlobalMapView.HilightMapItem(cellId);
        }

        [ActionHandler(TutorStartActionType.HiglightGlobalObjectOff)]
        protected void HiglightGlobalObjectOff(string value, Dictionary<string, string> additionalParams)
        {
            string cellId = value;
            if (value == _lastCapturedSell)
            {
                if (additionalParams != null && additionalParams.ContainsKey("lastCapturedSellType"))
                {
                    cellId = _dataCenter.GlobalMapModel.GetLastCapturedCell(additionalParams["lastCapturedSellType"]);
                    if (cellId == null)
                    {
                        Debug.LogError("cant find LastCapturedObject with type " + additionalParams["lastCapturedSellType"]);
                        return;
                    }
                }
                else 
                {
                    cellId = _logic.Data.self.tutorialCapturedCellId;
                    if (cellId == null)
                    {
                        Debug.LogError("cant find tutorialCapturedCellId " + _logic.Data.self.tutorialCapturedCellId);
                        return;
                    }
                }
            }
            _dataCenter.GlobalMapView.HideMapItemArrow(cellId);
            _dataCenter.GlobalMapView.UnhilightMapItem(cellId);
        }

        [ActionHandler(TutorStartActionType.HighlightPlayerEnemyBase)]
        protected void HighlightPlayerEnemyBase(string value, Dictionary<string, string> additionalParams)
        {
            var cellId = _dataCenter.GlobalMapModel.GetFirstPlayerEnemyBaseCellId();
            if(cellId != null)
            {
                // "true" shows the arrow, highlights the cell and moves the camera's look point
                // there; "false" only hides and unhighlights, leaving the camera in place. Any
                // other value makes bool.Parse throw.
                if (bool.Parse(value))
                {
                    _dataCenter.GlobalMapView.ShowMapItemArrow(cellId);
                    _dataCenter.GlobalMapView.HilightMapItem(cellId);
                    var cellPosition = _dataCenter.GlobalMapView.GetItemPosition(cellId);
                    CameraManager.Instance.SetLookPoint(cellPosition);
                }
                else
                {
                    _dataCenter.GlobalMapView.HideMapItemArrow(cellId);
                    _dataCenter.GlobalMapView.UnhilightMapItem(cellId);
                }
            }
            else
            {
                Debug.LogError("cant find cell with player as enemy");
            }
        }

        [ActionHandler(TutorStartActionType.UnlockGlobalMapCellTap)]
        protected void UnlockGlobalMapCellTap(string value, Dictionary<string, string> additionalParams)
        {
            // The raw value is assigned without the _lastCapturedSell resolution the other
            // handlers apply.
            _dataCenter.GlobalMapView.ClickableCell = value;
        }
        
        /// <summary>
        /// The cell id a GlobalMapCellTap step waits for; non-null while GlobalMapViewOnCellClick
        /// is attached.
        /// </summary>
        protected string _awaitingGlobalMapCellTap;

        [SkipHandler(TutorSkipActionType.GlobalMapCellTap)]
        protected void GlobalMapCellTap(string value, Dictionary<string, string> additionalParams)
        {
            _awaitingGlobalMapCellTap = value;
            _dataCenter.GlobalMapView.OnCellClick += GlobalMapViewOnCellClick;
        }

        protected void GlobalMapViewOnCellClick(string cellId)
        {
            // Taps on other cells are ignored and the subscription stays. On a match, the field is
            // cleared and the handler detached before the skip fires.
            if (_awaitingGlobalMapCellTap == cellId)
            {
                _awaitingGlobalMapCellTap = null;
                _dataCenter.GlobalMapView.OnCellClick -= GlobalMapViewOnCellClick;
                FireSkipAction();
            }
        }

        [SkipHandler(TutorSkipActionType.PlayerEnemyBaseTap)]
        protected void PlayerEnemyBaseTap(string value, Dictionary<string, string> additionalParams)
        {
            var cellId = _dataCenter.GlobalMapModel.GetFirstPlayerEnemyBaseCellId();
            if(cellId != null)
            {
                // The cell is registered with the input module before its view's Clicked is
                // subscribed.
                EventSystemManager.ExtendedInputModule.SetClickableObject(cellId);
                _globalView = _dataCenter.GlobalMapView.GetItem(cellId);
                _globalView.Clicked += GlobalViewOnClicked;
            }
            else
            {
                Debug.LogError("cant find cell with player as enemy");
            }
        }

        [SkipHandler(TutorSkipActionType.GlobalObjectTap)]
        protected void GlobalObjectTap(string value, Dictionary<string, string> additionalParams)
        {
            string cellId = value;
            if (value == _lastCapturedSell)
            {
                if (additionalParams != null && additionalParams.ContainsKey("lastCapturedSellType"))
                {
                    cellId = _dataCenter.GlobalMapModel.GetLastCapturedCell(additionalParams["lastCapturedSellType"]);
                    if (cellId == null)
                    {
                        Debug.LogError("cant find LastCapturedObject with type " + additionalParams["lastCapturedSellType"]);
                        return;
                    }
                }
                else 
                {
                    cellId = _logic.Data.self.tutorialCapturedCellId;
                    if (cellId == null)
                    {
                        Debug.LogError("cant find tutorialCapturedCellId " + _logic.Data.self.tutorialCapturedCellId);
                        return;
                    }
                }
            }
            _globalView = _dataCenter.GlobalMapView.GetItem(cellId);
            _globalView.Clicked += GlobalViewOnClicked;
        }

        /// <summary>
        /// The click coordinates are not checked; any click on the stored view completes the step.
        /// </summary>
        private void GlobalViewOnClicked(Vector2? coords)
        {
            _globalView.Clicked -= GlobalViewOnClicked;
            _globalView = null;
            FireSkipAction();
        }

        /// <summary>
        /// Detaches both kinds of pending tap, the cell view's Clicked and the map's OnCellClick,
        /// each only if its field shows it is attached.
        /// </summary>
        public override void ClearSkipEvents()
        {
            if (_globalView != null)
            {
                _globalView.Clicked -= GlobalViewOnClicked;
                _globalView = null;
            }
            if (_awaitingGlobalMapCellTap != null)
            {
                _dataCenter.GlobalMapView.OnCellClick -= GlobalMapViewOnCellClick;
                _awaitingGlobalMapCellTap = null;
            }
        }
    }
}
