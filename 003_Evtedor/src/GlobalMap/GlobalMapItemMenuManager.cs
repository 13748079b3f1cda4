/*
 * Controls the on-map UI of one global map item. There are two parts: a popup with action buttons,
 * which lives in the temporary canvas container only while the menu is shown, and an info bubble
 * in the persistent container. Callers supply a popup initializer, the item's parent object and
 * the button entries. UpdateShowMenu then builds or tears down the popup from _menuShown and hides
 * the bubble while the menu is open. The container update overrides place the popup and bubble
 * through the camera manager and rescale them. The component stays enabled only while a popup or a
 * visible bubble needs placing.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Elravan.Gui;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using Elravan.SharedLogic;
using Elravan.Auth;
using Elravan.Locale;
using Elravan.Server;
using Elravan.Resources;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.queries;
using Elravan.Common;

namespace Evtedor.GlobalMap
{
    public class GlobalMapItemMenuManager : MapItemMenuManager
    {
        public event Action<bool> MenuStatusChanged;
        protected override Vector3 FollowPoint { get { return _followPoint; } }

        protected IGlobalItemPopup _popup;
        protected string _name;
        protected int _attackCost;
        protected PlayerResources _rewards;

        protected IPopupInitializer _initializer;
        protected GlobalItemBubble _bubble;
        protected RectTransform _bubbleTransform;
        protected Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> _popupEntries;

        protected GameObject _parent;
        /// <summary>
        /// Last scale applied to the bubble. It is -1 before any layout and after the bubble was
        /// shrunk while hidden, which forces a rescale on the next visible update.
        /// </summary>
        protected float _oldScale = -1f;

        /// <summary>
        /// Reset to false by every setup and menu change, so the next persistent update lays out
        /// the bubble even while the item's renderer is hidden.
        /// </summary>
        protected bool _inited;
        /// <summary>
        /// World point the bubble follows, which is the follow point offset by the top anchor. It
        /// is refreshed only in SetTopGuiAnchor.
        /// </summary>
        protected Vector3 _bubblePoint;

        protected GlobalMapItemSettings Settings { get { return _settings as GlobalMapItemSettings; } }

        protected override CameraType CameraType { get { return CameraType.GlobalMap; } }

        public void Setup(IPopupInitializer initializer)
        {
            _initializer = initializer;
        }

        public void SetParent(GameObject parent)
        {
            _parent = parent;
        }

        public override void SetTopGuiAnchor(Vector3 topGuiAnchor)
        {
            base.SetTopGuiAnchor(topGuiAnchor);
            _bubblePoint = FollowPoint + _topGuiAnchor;
        }
        

        public override void InitButtons(Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> entries)
        {
            // Rebuilds the popup only if one is already open, so new entries appear at once;
            // otherwise they wait for the next show.
            _popupEntries = entries;
            if (_popup != null)
            {
                CreatePopup();
            }
        }

        protected override void SetVisible(bool enable)
        {
            base.SetVisible(enable);
            if (_bubble != null)
            {
                _bubble.gameObject.SetActive(enable);
            }
        }

        /// <summary>
        /// Requires InitButtons to have supplied entries first.
        /// </summary>
        public override int ButtonsCount()
        {
            return _popupEntries.Count;
        }

        /// <summary>
        /// Replaces any existing popup. The initializer instantiates the prefab under the temporary
        /// container, then Init wires in the anchors and entries. The popup is scaled with
        /// _oldScale so it matches the bubble, and enabling the component lets its updates run.
        /// </summary>
        private void CreatePopup()
        {
            if (_popup != null)
            {
                _popup.Destroy();
            }

            _initializer.Create(TemporaryContainerRoot);
            _popup = _initializer.Init(FollowPoint, _topGuiAnchor, _bottomGuiAnchor, _popupEntries);
            _popup.UpdatePosition();
            UpdateTemporaryContainer(_oldScale);

            enabled = true;
        }

        private void DestroyPopup()
        {
            if (_popup != null)
            {
                _popup.Destroy();
                _popup = null;
            }

            UpdateEnabled();
        }

        protected virtual void UpdateEnabled()
        {
            // Turns the behaviour off when neither a popup nor a visible bubble needs placing.
            enabled = _popup != null || (_bubble != null && _bubble.Visible);
        }

        /// <summary>
        /// The popup is created or destroyed first. Listeners hear of the change only once entries
        /// exist. The bubble is shown only when the menu is not, and _inited is cleared so the
        /// bubble is laid out again.
        /// </summary>
        protected override void UpdateShowMenu()
        {
            if (_menuShown)
            {
                CreatePopup();
            }
            else
            {
                DestroyPopup();
            }

            if (_popupEntries != null && MenuStatusChanged != null)
            {
                MenuStatusChanged(_menuShown);
            }

            if (_bubble != null)
            {
                _bubble.gameObject.SetActive(!_menuShown);
            }

            UpdateEnabled();
            _inited = false;
        }

        /// <summary>
        /// Instantiates the bubble on first use and reuses it afterwards. The overloads differ only
        /// in what Init receives, and each enables the component only when the bubble reports
        /// itself visible.
        /// </summary>
        public void SetupBubble(GlobalMapItem cell, bool isEnemy, Dictionary<UnityEngine.EventSystems.EventTriggerType, UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>> callbacks)
        {
            if (_bubble == null)
            {
                _bubble = Settings.BubblePrefab.InstantiateInParent<GlobalItemBubble>(PersistentContainerRoot, false);
                _bubbleTransform = (RectTransform)_bubble.transform;
            }

            _bubble.Init(cell, isEnemy, callbacks);
            if (_bubble.Visible)
            {
                enabled = true;
            }
            _inited = false;
        }

        public void SetupBubble(GlobalMapItem cell, int? clanLogo, int? clanLevel, ClanDef clanDef, Dictionary<UnityEngine.EventSystems.EventTriggerType, UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>> callbacks)
        {
            if (_bubble == null)
            {
                _bubble = Settings.BubblePrefab.InstantiateInParent<GlobalItemBubble>(PersistentContainerRoot, false);
                _bubbleTransform = (RectTransform)_bubble.transform;
            }

            _bubble.Init(cell, clanLogo, clanLevel, clanDef, callbacks);
            if (_bubble.Visible)
            {
                enabled = true;
            }
            _inited = false;
        }

        /// <summary>
        /// This overload also moves a new bubble to the end of the sibling list, so it draws above
        /// its siblings in the container.
        /// </summary>
        public void SetupBubble(GlobalMapCellDef cellDef, int? level, Dictionary<UnityEngine.EventSystems.EventTriggerType, UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>> callbacks)
        {
            if (_bubble == null)
            {
                _bubble = Settings.BubblePrefab.InstantiateInParent<GlobalItemBubble>(PersistentContainerRoot, false);
                _bubble.transform.SetAsLastSibling();
                _bubbleTransform = (RectTransform)_bubble.transform;
            }

            _bubble.Init(cellDef, level, callbacks);
            if (_bubble.Visible)
            {
                enabled = true;
            }
            _inited = false;
        }

        protected override RectTransform TemporaryContainerRoot { get { return _dynamicCanvas.GlobalTemporaryContainer; } }
        protected override RectTransform PersistentContainerRoot { get { return _dynamicCanvas.GlobalPersistentContainer; } }

        protected override void UpdateTemporaryContainer(float scale)
        {
            if (_popup != null)
            {
                // Casts to GlobalItemPopupBase to reach its transform, puts it at the follow
                // point's canvas position and scales it uniformly.
                RectTransform rectTransform = (_popup as GlobalItemPopupBase).transform as RectTransform;
                rectTransform.anchoredPosition = _cameraManager.GetCanvasPosition(_camera, FollowPoint);
                rectTransform.localScale = Vector3.one * scale;
                _popup.UpdatePosition();
            }
        }

        protected override void UpdatePersistentContainer(float scale)
        {
            // The parent's MeshRenderer is looked up on first use, so SetParent has to come before
            // the first update.
            if (_renderer == null)
            {
                _renderer = _parent.GetComponentInChildren<MeshRenderer>();
            }

            if (_bubble == null || !_bubble.Visible)
            {
                return;
            }
            // Once the bubble has been laid out, a hidden mesh shrinks it to 1% a single time and
            // leaves its position alone. Setting _oldScale to -1 makes the next visible update
            // restore the real scale, because -1 differs from any positive scale by more than
            // 0.001.
            if (_renderer != null && !_isRendererVisible && _inited)
            {
                if (_oldScale > 0)
                {
                    _oldScale = -1f;
                    _bubbleTransform.localScale = Vector3.one * 0.01f;
                }
                return;
            }
            _bubbleTransform.anchoredPosition = _cameraManager.GetCanvasPosition(_camera, _bubblePoint);

            // Rescales only on first layout or when the scale moves by more than 0.001. For
            // example, 1.0 to 1.0005 is ignored, but 1.0 to 1.01 is applied.
            if (!_inited || Math.Abs(_oldScale - scale) > 0.001f)
            {
                _inited = true;
                _oldScale = scale;
                _bubbleTransform.localScale = Vector3.one * scale;
            }
        }

        /// <summary>
        /// After base cleanup, destroys the popup and bubble and drops the camera and parent
        /// references.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            if (_popup != null)
            {
                _popup.Destroy();
                _popup = null;
            }

            if (_bubble != null)
            {
                Destroy(_bubble.gameObject);
                _bubble = null;
                _bubbleTransform = null;
            }

            _cameraManager = null;
            _camera = null;
            _parent = null;
        }

        public void SetBubbleInteractable(bool value)
        {
            if (_bubble != null)
            {
                _bubble.SetInteractable(value);
            }
        }

        public void SetBubbleVisibleWithFade(bool visible)
        {
            if (_bubble != null)
            {
                _bubble.SetVisibleWithFade(visible);
            }
        }
    }
}
