/*
 * Runs the camera steps of the tutorial, each method tagged with the tutorial action type it
 * handles, and all moves go through CameraManager.Instance. Targets are resolved from a battle map
 * item by id or by value, from explicit coordinates or a method named in the step, from a global
 * map object (including the last captured cell) or from a global map cell. Each move is animated
 * over _cameraMoveDuration unless the step supplies cameraMoveDuration, which is parsed with the
 * invariant culture.
 */
using System.Collections.Generic;
using System.Globalization;
using evtedor.battle;
using Evtedor.Battle;
using Evtedor.Common;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Tutorial.Helpers
{
    public class CameraHelper : BaseHelper
    {
        /// <summary>
        /// Default duration passed to MoveCameraAnimated when a step has no cameraMoveDuration
        /// parameter.
        /// </summary>
        private const float _cameraMoveDuration = 0.12f;
        private ISharedLogic _logic;

        public CameraHelper(DataCenter dataCenter, ISharedLogic logic) : base(dataCenter)
        {
            _logic = logic;
        }

        [ActionHandler(TutorStartActionType.MoveCameraToObject)]
        protected void MoveCameraToObject(string value, Dictionary<string, string> additionalParams)
        {
            int objectId;
            // A numeric value is used directly as a map item id. Anything else is looked up with
            // GetFirstMapItem and that item's ItemId is used instead. If nothing matches, an error
            // is logged and the camera stays where it is.
            if (!int.TryParse(value, out objectId))
            {
                var item = _dataCenter.MapModel.GetFirstMapItem(value);
                if (item != null)
                {
                    objectId = item.ItemId;
                }
                else
                {
                    Debug.LogError("Can't find any map item by value: " + value);
                    return;
                }
            }
            var mapItem = _dataCenter.MapModel.GetMapItem(objectId);
            // The item's map x becomes world X and its map y becomes world Z, with height 0.
            Vector3 position = new Vector3(mapItem.Coords.x, 0, mapItem.Coords.y);
            var duration = _cameraMoveDuration;
            if (additionalParams != null && additionalParams.ContainsKey("cameraMoveDuration"))
            {
                duration = float.Parse(additionalParams["cameraMoveDuration"], CultureInfo.InvariantCulture);
            }
            CameraManager.Instance.MoveCameraAnimated(position, duration);
        }

        [ActionHandler(TutorStartActionType.MoveCameraToCoords)]
        protected void MoveCameraToCoords(string value, Dictionary<string, string> additionalParams)
        {
            // Zoom is set before the move is started, so the animation runs at the new zoom.
            if (additionalParams.ContainsKey("cameraZoom"))
            {
                CameraManager.Instance.SetZoom(float.Parse(additionalParams["cameraZoom"], CultureInfo.InvariantCulture));
            }

            Vector3 pos;
            // Works like ArrowGetPositionMethod in the battle helper: the named method must be a
            // parameterless, non-public instance method of this type that returns a Vector3, such
            // as GetCenterOfFirstDeployZone.
            if (additionalParams.ContainsKey("CameraGetPositionMethod"))
            {
                string methodName = additionalParams["CameraGetPositionMethod"];
                pos = (Vector3)GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                             .Invoke(this, new object[] { });
            }
            else
            {
                // Without a method name, both cameraX and cameraY must be present; cameraY becomes
                // world Z.
                pos = new Vector3(float.Parse(additionalParams["cameraX"], CultureInfo.InvariantCulture), 0, float.Parse(additionalParams["cameraY"], CultureInfo.InvariantCulture));
            }
            var duration = _cameraMoveDuration;

            if (additionalParams != null && additionalParams.ContainsKey("cameraMoveDuration"))
            {
                duration = float.Parse(additionalParams["cameraMoveDuration"], CultureInfo.InvariantCulture);
            }
            CameraManager.Instance.MoveCameraAnimated(pos, duration);
        }

        /// <summary>
        /// Reached by name through CameraGetPositionMethod; it yields Vector3.zero when no battle
        /// visualizer exists.
        /// </summary>
        private Vector3 GetCenterOfFirstDeployZone()
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    return visualizer.GetCenterOfFirstDeployZone();
                }
            }
            return Vector3.zero;
        }
        
        [ActionHandler(TutorStartActionType.MoveCameraToGlobalObject)]
        protected void MoveCameraToGlobalObject(string value, Dictionary<string, string> additionalParams)
        {
            // Left null when the cell cannot be resolved, so the move is skipped instead of
            // sending the camera to a default point.
            Vector3? position = null;
            if (value == _lastCapturedSell)
            {
                string cellId;
                // Without lastCapturedSellType, the cell id falls back to tutorialCapturedCellId
                // in the shared logic's player data.
                bool hasSellType = additionalParams != null && additionalParams.ContainsKey("lastCapturedSellType");
                if (hasSellType)
                {
                    cellId = _dataCenter.GlobalMapModel.GetLastCapturedCell(additionalParams["lastCapturedSellType"]);
                }
                else 
                {
                    cellId = _logic.Data.self.tutorialCapturedCellId;
                }
                if(cellId != null)
                {
                    position = _dataCenter.GlobalMapView.GetItemPosition(cellId);
                }
                else
                {
                    Debug.LogError("cant find LastCapturedObject with type " + (hasSellType ? additionalParams["lastCapturedSellType"] : null));
                }
            }
            else if (value != _lastCapturedSell)
            {
                position = _dataCenter.GlobalMapView.GetItemPosition(value);
            }
            if (position.HasValue)
            {
                var duration = _cameraMoveDuration;
                if (additionalParams != null && additionalParams.ContainsKey("cameraMoveDuration"))
                {
                    duration = float.Parse(additionalParams["cameraMoveDuration"], CultureInfo.InvariantCulture);
                }
                CameraManager.Instance.MoveCameraAnimated(position.Value, duration);
            }
        }

        [ActionHandler(TutorStartActionType.MoveCameraToGlobalCell)]
        protected void MoveCameraToGlobalCell(string value, Dictionary<string, string> additionalParams)
        {
            var pos = _dataCenter.GlobalMapView.GetCellPosition(value);
            var duration = _cameraMoveDuration;
            if (additionalParams != null && additionalParams.ContainsKey("cameraMoveDuration"))
            {
                duration = float.Parse(additionalParams["cameraMoveDuration"], CultureInfo.InvariantCulture);
            }
            CameraManager.Instance.MoveCameraAnimated(pos, duration);
        }

        [ActionHandler(TutorStartActionType.LockCamera)]
        protected void LockCamera(string value, Dictionary<string, string> additionalParams)
        {
            bool parsedValue;
            // TryParse leaves the lock unchanged on a value that is not a boolean, whereas the
            // battle helper's bool.Parse throws.
            if (bool.TryParse(value, out parsedValue))
            {
                CameraManager.Instance.LockCameraMovement = (parsedValue);
            }
        }
    }
}
