using System;
using System.Collections.Generic;
using UnityEngine;

namespace Elravan.Gui
{
    /// <summary>
    /// Opens screens and dialogs from the layouts the GUI map names and keeps the stack of the
    /// open ones: which are hidden under a full screen, which have a modal backdrop, and which
    /// one is on top. The Android back button goes to the top window.
    /// </summary>
    public abstract class GuiManagerBase : MonoBehaviour
    {
        private class Entry
        {
            public GuiControllerBase Controller;
            public DisplayMode Mode;
            public bool Kept;
            public bool HiddenByManager;
            public GameObject Backdrop;
        }

        private readonly List<Entry> _stack = new List<Entry>();
        private bool _backButtonDisabled = true;
        private GuiControllerBase _top;

        /// <summary>The type name of the GUI opened last.</summary>
        public static string LastOpenedGui { get; private set; }

        /// <summary>Raised with the new top GUI (null when none is open) whenever it changes.</summary>
        public event Action<GuiControllerBase> TopChanged;

        /// <summary>Raised when a GUI is added to (true) or removed from (false) the stack.</summary>
        public event Action<GuiControllerBase, bool> OnGuiStackChanged;

        protected abstract IGuiMap GuiMap { get; }

        /// <summary>Hands in what the controller needs before the caller gets it.</summary>
        protected virtual void InitController(GuiControllerBase controller)
        {
        }

        /// <summary>Creates the backdrop behind a dialog opened with DisplayMode.Modal.</summary>
        protected virtual GameObject CreateBackdrop(GuiControllerBase controller)
        {
            return null;
        }

        #region Show

        /// <summary>
        /// Opens the GUI of type T on top. With savePrevious a full screen or an overlay stays
        /// open when a later GUI replaces the stack.
        /// </summary>
        public T Show<T>(DisplayMode mode = DisplayMode.Normal, bool savePrevious = false) where T : GuiControllerBase
        {
            return (T)Show(typeof(T), mode, savePrevious);
        }

        public GuiControllerBase Show(Type guiType, DisplayMode mode = DisplayMode.Normal, bool savePrevious = false)
        {
            string prefabName = GuiMap.GetPrefabName(guiType);
            if (prefabName == null)
            {
                throw new ArgumentException("No GUI layout for " + guiType.Name);
            }
            var prefab = UnityEngine.Resources.Load<GameObject>(prefabName);
            if (prefab == null)
            {
                throw new ArgumentException("GUI layout not found: " + prefabName);
            }

            Entry opener = mode == DisplayMode.child_document ? _stack.FindLast(IsWindow)
                : mode == DisplayMode.PUSH_BACK ? _stack.FindLast(e => e.Controller.GetType() == guiType) : null;
            if (mode == DisplayMode.PUSH_BACK)
            {
                mode = DisplayMode.Modal;
            }
            if (opener != null)
            {
                Remove(opener);
                mode = opener.Mode;
            }

            var instance = (GameObject)Instantiate(prefab);
            instance.name = prefab.name;
            var controller = (GuiControllerBase)instance.GetComponent(guiType);
            if (controller == null)
            {
                controller = (GuiControllerBase)instance.AddComponent(guiType);
            }
            controller.Manager = this;
            InitController(controller);

            var entry = new Entry { Controller = controller, Mode = mode, Kept = savePrevious };
            if (mode == DisplayMode.Modal)
            {
                entry.Backdrop = CreateBackdrop(controller);
                if (entry.Backdrop != null)
                {
                    Place(entry.Backdrop.transform, false);
                }
            }
            Place(instance.transform, controller.InOwnCanvas());
            foreach (Entry overlay in _stack.FindAll(IsOverlay))
            {
                overlay.Controller.transform.SetAsLastSibling();
            }

            _stack.Add(entry);
            LastOpenedGui = guiType.Name;
            // The GUIs it replaces close once it is in place, so that a dialog opened as they close
            // (one held while the loading screen was open) goes over it.
            if (mode == DisplayMode.ReplaceStack || mode == DisplayMode.ReplaceAll)
            {
                for (int i = _stack.Count - 2; i >= 0; i--)
                {
                    if (i < _stack.Count && _stack[i] != entry && (mode == DisplayMode.ReplaceAll || !_stack[i].Kept
                        || _stack[i].Mode != DisplayMode.Hide && _stack[i].Mode != DisplayMode.Normal))
                    {
                        Remove(_stack[i]);
                    }
                }
            }
            UpdateVisibility();
            if (OnGuiStackChanged != null)
            {
                OnGuiStackChanged(controller, true);
            }
            UpdateTop();
            return controller;
        }

        /// <summary>A GUI in its own canvas stays at the root, with a Canvas of its own.</summary>
        private void Place(Transform guiTransform, bool ownCanvas)
        {
            if (!ownCanvas)
            {
                guiTransform.SetParent(transform, false);
            }
            else if (guiTransform.GetComponent<Canvas>() == null)
            {
                guiTransform.gameObject.AddComponent<Canvas>();
            }
            guiTransform.SetAsLastSibling();
        }

        #endregion

        #region Lookup

        /// <summary>Returns the open GUI of type T nearest the top, or null.</summary>
        public T TryGet<T>() where T : GuiControllerBase
        {
            for (int i = _stack.Count - 1; i >= 0; i--)
            {
                var controller = _stack[i].Controller as T;
                if (controller != null)
                {
                    return controller;
                }
            }
            return null;
        }

        /// <summary>Calls action with the open GUI of type T, if one is open.</summary>
        public void TryGet<T>(Action<T> action) where T : GuiControllerBase
        {
            T controller = TryGet<T>();
            if (controller != null)
            {
                action(controller);
            }
        }

        /// <summary>Returns the open GUI of type T, opening it when none is.</summary>
        public T TryGetOrCreate<T>(DisplayMode mode = DisplayMode.Normal, bool savePrevious = false) where T : GuiControllerBase
        {
            return TryGet<T>() ?? Show<T>(mode, savePrevious);
        }

        /// <summary>True when a window (a dialog or a full screen) is open.</summary>
        public bool HasOpenWindows()
        {
            return _stack.Exists(IsWindow);
        }

        /// <summary>
        /// The windows are the dialogs and full screens opened over the base screen (the one
        /// that last replaced the stack); the GUIs under it are part of the base.
        /// </summary>
        private bool IsWindow(Entry entry)
        {
            return entry.Mode != DisplayMode.Normal && entry.Mode != DisplayMode.ReplaceStack
                && _stack.IndexOf(entry) > _stack.FindLastIndex(e => e.Mode == DisplayMode.ReplaceStack);
        }

        #endregion

        #region Close

        /// <summary>Closes the GUI; a GUI that is not open is left alone.</summary>
        public void Close(GuiControllerBase controller)
        {
            var entry = _stack.Find(e => ReferenceEquals(e.Controller, controller));
            if (entry != null)
            {
                Remove(entry);
                UpdateVisibility();
                UpdateTop();
            }
        }

        public void CloseAll()
        {
            CloseWhere(e => true);
        }

        /// <summary>Closes the windows: the dialogs and full screens over the base screens.</summary>
        public void CloseAllDialogs()
        {
            CloseWhere(IsWindow);
        }

        private void CloseWhere(Predicate<Entry> match)
        {
            for (int i = _stack.Count - 1; i >= 0; i--)
            {
                if (i < _stack.Count && match(_stack[i]))
                {
                    Remove(_stack[i]);
                }
            }
            UpdateVisibility();
            UpdateTop();
        }

        private void Remove(Entry entry)
        {
            _stack.Remove(entry);
            GuiControllerBase controller = entry.Controller;
            controller._closing = true;
            if (entry.Backdrop != null)
            {
                Destroy(entry.Backdrop);
            }
            if (OnGuiStackChanged != null)
            {
                OnGuiStackChanged(controller, false);
            }
            controller.AnimateClose(() =>
            {
                controller.Dispose();
                if (controller != null)
                {
                    Destroy(controller.gameObject);
                }
            });
        }

        #endregion

        /// <summary>
        /// Everything above the topmost GUI opened with DisplayMode.Hide is shown, the rest hidden
        /// but the overlays: a hidden GUI is made transparent and lets taps through, and keeps
        /// running (its timers).
        /// </summary>
        private void UpdateVisibility()
        {
            bool hidden = false;
            for (int i = _stack.Count - 1; i >= 0; i--)
            {
                Entry entry = _stack[i];
                bool hide = hidden && !IsOverlay(entry);
                if (hide != entry.HiddenByManager)
                {
                    GameObject go = entry.Controller.gameObject;
                    CanvasGroup group = go.GetComponent<CanvasGroup>();
                    if (group == null)
                    {
                        group = go.AddComponent<CanvasGroup>();
                    }
                    group.alpha = hide ? 0f : 1f;
                    group.blocksRaycasts = !hide;
                    entry.HiddenByManager = hide;
                }
                if (entry.Backdrop != null)
                {
                    entry.Backdrop.SetActive(!hidden);
                }
                if (entry.Mode == DisplayMode.Hide)
                {
                    hidden = true;
                }
            }
        }

        /// <summary>
        /// An overlay is a GUI opened as Normal with savePrevious (the messages, the blocking
        /// overlay): it stays drawn over the GUIs opened after it, and is never the top.
        /// </summary>
        private static bool IsOverlay(Entry entry)
        {
            return entry.Mode == DisplayMode.Normal && entry.Kept;
        }

        private void UpdateTop()
        {
            Entry topEntry = _stack.FindLast(e => !IsOverlay(e));
            GuiControllerBase top = topEntry != null ? topEntry.Controller : null;
            if (!ReferenceEquals(top, _top))
            {
                _top = top;
                if (TopChanged != null)
                {
                    TopChanged(top);
                }
            }
        }

        #region Back button

        /// <summary>Back button handling starts turned off, until the game has its screens ready.</summary>
        public void DisableBackButtonProcessing(bool disable)
        {
            _backButtonDisabled = disable;
        }

        /// <summary>The top window gets the back button; the base screens under it do not.</summary>
        protected void ProcessBackButton()
        {
            if (_backButtonDisabled)
            {
                return;
            }
            Entry top = _stack.FindLast(IsWindow);
            if (top != null)
            {
                top.Controller.OnAndroidBackButton();
            }
        }

        #endregion
    }
}
