using System;
using Elravan.Common.Resources;
using Elravan.Gui;
using Elravan.Resources;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Fx
{
    /// <summary>
    /// Plays a reward effect (a chest opening, hero parts) in the effect modal: loads the effect's
    /// prefab into it and hands its controller to the subclass. A tap skips the effect's animation,
    /// or closes the modal once the effect allows it; Complete follows the closing.
    /// </summary>
    public abstract class UiEffectManager<T> where T : Component, IUiEffectController
    {
        protected readonly GuiManager _guiManager;
        protected UiEffectModal _modal;

        private IResource<GameObject> _resource;
        private T _controller;
        private bool _clickCloses;

        public event Action Complete;

        protected UiEffectManager(GuiManager guiManager)
        {
            _guiManager = guiManager;
        }

        protected void Init(string prefabName)
        {
            _clickCloses = false;
            _modal = _guiManager.Show<UiEffectModal>(DisplayMode.Modal);
            _modal.Init(OnModalClick, OnModalClose, OnShareClick);
            _resource = ResourceStorage.Instance.Get<GameObject>(prefabName);
            _resource.GetAsset(prefab =>
            {
                if (_modal == null)
                {
                    return;
                }
                GameObject effect = prefab != null ? prefab.InstantiateInParent(_modal.transform) : new GameObject(prefabName);
                if (prefab == null)
                {
                    effect.transform.InitializeParent(_modal.transform);
                }
                _controller = effect.GetComponent<T>();
                if (_controller == null)
                {
                    _controller = effect.AddComponent<T>();
                }
                OnControllerInited(_controller);
            });
        }

        /// <summary>The drum spins through the chest's rewards before the prize shows.</summary>
        protected void InitDrum(string chestDefId, OpenChestResult[] result)
        {
            _modal.InitDrum(chestDefId, result);
        }

        protected abstract void OnControllerInited(T controller);

        protected virtual void OnShareClick()
        {
        }

        /// <summary>From now on a tap on the modal closes it.</summary>
        protected void SetModalClickClose()
        {
            _clickCloses = true;
        }

        private void OnModalClick()
        {
            if (_controller != null && _controller.SkipAnimation())
            {
                return;
            }
            if (_clickCloses)
            {
                _modal.Close();
            }
        }

        private void OnModalClose()
        {
            if (_modal == null)
            {
                return;
            }
            _guiManager.Close(_modal);
            _modal = null;
            _controller = null;
            if (_resource != null)
            {
                _resource.Dispose();
                _resource = null;
            }
            if (Complete != null)
            {
                Complete();
            }
        }
    }
}
