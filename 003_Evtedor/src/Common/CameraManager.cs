using Assets.Scripts.Evtedor.Common;
using Evtedor.Gui;
using UnityEngine;

namespace Evtedor.Common
{
    /// <summary>
    /// Holds the map cameras (global map, island, clan map) and the UI camera; one map camera is
    /// active at a time. The other screens ask it where map points fall on the canvas and which
    /// ground point lies under the pointer.
    /// </summary>
    public class CameraManager : MonoBehaviour
    {
        private const float DefaultMoveDuration = 0.5f;

        private static CameraManager _instance;

        [SerializeField]
        private GameCamera _globalMapCamera;
        [SerializeField]
        private GameCamera _localIslandCamera;
        [SerializeField]
        private GameCamera _clanGlobalMapCamera;
        [SerializeField]
        private Camera _uiCamera;

        private CameraType _activeType = CameraType.LocalIsland;
        private bool _lockCameraMovement;

        public static CameraManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject("CameraManager").AddComponent<CameraManager>();
                }
                return _instance;
            }
        }

        public Camera UiCamera
        {
            get { return _uiCamera; }
        }

        public GameCamera ActiveGameCamera
        {
            get { return GetCamera(_activeType); }
        }

        public Camera ActiveCamera
        {
            get { return ActiveGameCamera.camera; }
        }

        public FogData FogData { get; private set; }

        /// <summary>While locked (the tutorial shows something), the player can't move the camera.</summary>
        public bool LockCameraMovement
        {
            get { return _lockCameraMovement; }
            set
            {
                _lockCameraMovement = value;
                foreach (CameraType type in new[] {CameraType.GlobalMap, CameraType.LocalIsland, CameraType.ClanGlobalMap})
                {
                    GetCamera(type).Locked = value;
                }
            }
        }

        private void Awake()
        {
            _instance = this;
            _uiCamera.name = "UiCamera";
            _uiCamera.depth = 10f;
            SetActiveCamera(_activeType);
        }

        private void OnDestroy()
        {
            if (_instance == this)
            {
                _instance = null;
            }
        }

        public GameCamera GetCamera(CameraType type)
        {
            switch (type)
            {
                case CameraType.GlobalMap:
                    return _globalMapCamera;
                case CameraType.ClanGlobalMap:
                    return _clanGlobalMapCamera;
                default:
                    return _localIslandCamera;
            }
        }

        public GameObject GetCameraGameObject(CameraType type)
        {
            return GetCamera(type).gameObject;
        }

        /// <summary>Only the active map's camera stays on.</summary>
        public void SetActiveCamera(CameraType type)
        {
            _activeType = type;
            _globalMapCamera.gameObject.SetActive(type == CameraType.GlobalMap);
            _localIslandCamera.gameObject.SetActive(type == CameraType.LocalIsland);
            _clanGlobalMapCamera.gameObject.SetActive(type == CameraType.ClanGlobalMap);
        }

        public void SetFogData(FogData fogData)
        {
            FogData = fogData;
        }

        public void ResetCamera()
        {
            ActiveGameCamera.ResetView();
        }

        public void SetLookPoint(Vector3 point)
        {
            ActiveGameCamera.SetLookPoint(point);
        }

        public void MoveCameraAnimated(Vector3 point, float duration = DefaultMoveDuration)
        {
            ActiveGameCamera.MoveAnimated(point, duration);
        }

        public void SetZoom(float zoom)
        {
            ActiveGameCamera.SetZoom(zoom);
        }

        /// <summary>
        /// Where a point falls on the canvas. A map camera projects a map point; for the UI camera
        /// the point is already in canvas units.
        /// </summary>
        public Vector2 GetCanvasPosition(Camera camera, Vector3 worldPoint)
        {
            GameCamera gameCamera = camera != null ? camera.GetComponent<GameCamera>() : null;
            if (gameCamera == null)
            {
                return new Vector2(worldPoint.x, worldPoint.y);
            }
            Vector2 viewport = gameCamera.WorldToViewport(worldPoint);
            Vector2 size = DynamicCanvas.Instance != null
                ? DynamicCanvas.Instance.CanvasRect.size
                : new Vector2(Screen.width, Screen.height);
            return new Vector2(viewport.x * size.x, viewport.y * size.y);
        }

        /// <summary>The ground point under a screen point of the active map.</summary>
        public Vector3? GetGroundCollision(Vector2 screenPoint)
        {
            return ActiveGameCamera.ScreenToGround(screenPoint);
        }
    }
}
