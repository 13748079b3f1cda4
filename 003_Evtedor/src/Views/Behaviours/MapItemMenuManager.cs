using System.Collections.Generic;
using Evtedor.Common;
using Evtedor.Gui;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.Views.Behaviours
{
    /// <summary>
    /// The UI that follows a map item on the canvas: a persistent part shown all the time (bars,
    /// names, bubbles) and a temporary part shown while the item's menu is open. Each frame it
    /// places both over the item's point as the map camera sees it, scaled with the zoom.
    /// </summary>
    public abstract class MapItemMenuManager : MonoBehaviour
    {
        protected CommonMapItemSettings _settings;
        protected DynamicCanvas _dynamicCanvas;
        protected CameraManager _cameraManager;
        protected Camera _camera;
        protected string _parentName;
        protected bool _menuShown;
        protected Vector3 _followPoint;
        protected Vector3 _topGuiAnchor;
        protected Vector3 _bottomGuiAnchor;
        protected Renderer _renderer;
        protected bool _isRendererVisible = true;

        private Transform _parentTransform;

        /// <summary>The map point the UI follows: the item's position.</summary>
        protected virtual Vector3 FollowPoint
        {
            get { return _parentTransform != null ? _parentTransform.position : transform.position; }
        }

        protected abstract CameraType CameraType { get; }

        protected abstract RectTransform TemporaryContainerRoot { get; }

        protected abstract RectTransform PersistentContainerRoot { get; }

        public void Init(CommonMapItemSettings settings, DynamicCanvas dynamicCanvas, Transform parent)
        {
            _settings = settings;
            _dynamicCanvas = dynamicCanvas;
            _parentTransform = parent;
            _parentName = parent.name;
            _followPoint = parent.position;
            _cameraManager = CameraManager.Instance;
            ClearCameraCache();
        }

        public virtual void SetTopGuiAnchor(Vector3 topGuiAnchor)
        {
            _topGuiAnchor = topGuiAnchor;
        }

        public void SetBottomGuiAnchor(Vector3 bottomGuiAnchor)
        {
            _bottomGuiAnchor = bottomGuiAnchor;
        }

        public abstract void InitButtons(Dictionary<CanvasButtonType, UnityAction> buttonCallbacks);

        public abstract int ButtonsCount();

        /// <summary>Opens or closes the menu; the same state again does nothing.</summary>
        public void ShowMenu(bool show)
        {
            if (_menuShown == show)
            {
                return;
            }
            _menuShown = show;
            UpdateShowMenu();
        }

        protected abstract void UpdateShowMenu();

        /// <summary>Called when the item comes into or goes out of the camera's sight.</summary>
        protected virtual void SetVisible(bool enable)
        {
            _isRendererVisible = enable;
        }

        protected abstract void UpdateTemporaryContainer(float scale);

        protected abstract void UpdatePersistentContainer(float scale);

        /// <summary>The camera is looked up again on the next frame.</summary>
        protected void ClearCameraCache()
        {
            _camera = null;
        }

        protected void LateUpdate()
        {
            if (_cameraManager == null)
            {
                return;
            }
            GameCamera gameCamera = _cameraManager.GetCamera(CameraType);
            if (_camera == null)
            {
                _camera = gameCamera.camera;
            }
            if (_renderer != null && _renderer.isVisible != _isRendererVisible)
            {
                SetVisible(_renderer.isVisible);
            }
            float scale = gameCamera.GetUIScaleRatio(FollowPoint);
            UpdatePersistentContainer(scale);
            UpdateTemporaryContainer(scale);
        }

        /// <summary>Closes the menu and stops following; subclasses drop their UI.</summary>
        public virtual void Dispose()
        {
            _menuShown = false;
            enabled = false;
        }
    }
}
