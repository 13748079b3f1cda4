/*
 * Keeps one shared registry of tutorial-aware buttons and lets tutorial code change them by name.
 * It can enable or disable them, attach click and before-click listeners, point an on-screen arrow
 * at them, or give their image a highlight material. Each name-based request is stored as a
 * SetupButton in _setupButtons and applied at once to every registered button whose TutorialName
 * matches. Buttons that register later receive any still-pending setups with their name through
 * TryApplySetupToButton. Arrows and materials are tracked by GameObject instance ID, so
 * unregistering, ClearCurrentSetups or Disable can destroy or reset them. SetArrowPrefab,
 * SetArrowContainer (for arrows outside the button) and SetSelectedButtonMaterial must be set
 * before such a request finds a button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using Evtedor.Common;
using Evtedor.Gui.Canvases;

namespace Evtedor.Tutorial
{
    public class ButtonsController
    {
        /// <summary>
        /// The single instance is created by the static constructor, so it exists before any caller
        /// reads Instance.
        /// </summary>
        private static volatile ButtonsController _instance;

        #region Members

        bool _enabled = true;                                                            // put to false to exclude tutorial behaviour

        /// <summary>
        /// Every registered button, named or not; SetAllButtonsEnabled walks this list.
        /// </summary>
        List<SpecialButton> _buttons;
        /// <summary>
        /// Buttons with a non-empty TutorialName, keyed by GameObject instance ID; all name-based
        /// requests search this dictionary's values.
        /// </summary>
        Dictionary<int, SpecialButton> _namedButtons;
        /// <summary>
        /// When not null, overrides the enabled state of each button as it registers; null leaves
        /// new buttons as they are.
        /// </summary>
        bool? _newButtonEnableStatus;

        /// <summary>
        /// Pending and non-consumable requests, kept so that buttons registering later can still
        /// receive them.
        /// </summary>
        List<SetupButton> _setupButtons;

        GameObject _arrowPrefab;
        /// <summary>
        /// At most one arrow per button, keyed by the button's GameObject instance ID.
        /// </summary>
        Dictionary<int, GameObject> _arrows;
        /// <summary>
        /// Degrees added to every arrow's rotation, to match the orientation the prefab is drawn
        /// in.
        /// </summary>
        float _arrowStartRotation;
        TopCanvas _arrowsContainer;

        /// <summary>
        /// Images whose material was replaced, keyed by button instance ID, so the material can be
        /// reset to null later.
        /// </summary>
        private Dictionary<int, Image> _imagesWithMaterials;
        private Material _selectedButtonMaterial;

        #endregion Members

        #region Constructor

        private ButtonsController()
        {
            _buttons = new List<SpecialButton>();
            _namedButtons = new Dictionary<int, SpecialButton>();
            _setupButtons = new List<SetupButton>();

            _arrows = new Dictionary<int, GameObject>();

            _imagesWithMaterials = new Dictionary<int, Image>();

            if (_enabled)
            {
                Enable();
            }
        }

        static ButtonsController() { _instance = new ButtonsController(); }

        public static ButtonsController Instance { get { return _instance; } }

        #endregion Constructor

        #region SetupButton Processing

        /// <summary>
        /// Replays pending setups whose name equals the new button's TutorialName, one at a time,
        /// against that button alone.
        /// </summary>
        private void TryApplySetupToButton(SpecialButton button)
        {
            if (_setupButtons.Count == 0)
            {
                return;
            }
            List<SetupButton> setups = _setupButtons.GetRange(0, _setupButtons.Count);                             // copy of the list because ApplySetupToButton can delete element from the original list
            foreach (SetupButton setup in setups)
            {
                if (setup.name == button.TutorialName)
                {
                    // Applies to the new button only, so buttons that already had this setup are
                    // not set up again.
                    Dictionary<int, SpecialButton> allNamedButtons = _namedButtons;
                    _namedButtons = new Dictionary<int, SpecialButton> { { button.gameObject.GetInstanceID(), button } };
                    // The finally restores the full dictionary even if an Apply method throws. A
                    // consumable setup that matches here is removed from _setupButtons, so a
                    // second button with the same name registering later will not get it.
                    try { ApplySetupToButton(setup); }
                    finally { _namedButtons = allNamedButtons; }
                }
            }
        }

        /// <summary>
        /// The branches are exclusive because a setup holds a single type; a type with no branch
        /// leaves the setup untouched.
        /// </summary>
        private void ApplySetupToButton(SetupButton setup)
        {
            if (setup.type == SetupButton.Type.Enable)
            {
                ApplySetButtonEnabled(setup);
            }

            if (setup.type == SetupButton.Type.AddArrow)
            {
                ApplyAddButtonArrow(setup);
            }

            if (setup.type == SetupButton.Type.AddMaterial)
            {
                ApplyAddButtonMaterial(setup);
            }

            if (setup.type == SetupButton.Type.AddListner)
            {
                ApplyButtonListener(setup);
            }

            if (setup.type == SetupButton.Type.AddBeforeClickListner)
            {
                ApplyBeforeClickButtonListener(setup);
            }
        }

        #endregion SetupButton Processing

        #region Public Functions

        /// <summary>
        /// Registering the same button twice adds it to _buttons twice, while the _namedButtons
        /// entry is simply overwritten under the same instance ID.
        /// </summary>
        public void RegisterButton(SpecialButton button)
        {
            if (!_enabled) { return; }

            _buttons.Add(button);

            // The global status is applied before pending setups, so an Enable setup for this name
            // takes precedence over it.
            if (_newButtonEnableStatus != null)
                button.enabled = _newButtonEnableStatus.Value;

            if (!string.IsNullOrEmpty(button.TutorialName))
            {
                _namedButtons[button.gameObject.GetInstanceID()] = button;

                TryApplySetupToButton(button);
            }
        }

        /// <summary>
        /// Destroys the button's arrow and resets its material before dropping it. Pending setups
        /// for its name stay and will reach a later button with that name.
        /// </summary>
        public void UnregisterButton(SpecialButton button)
        {
            if (!_enabled) { return; }

            _buttons.Remove(button);

            if (!string.IsNullOrEmpty(button.TutorialName))
            {
                RemoveButtonArrow(button.gameObject.GetInstanceID());
                RemoveButtonMaterial(button.gameObject.GetInstanceID());
                _namedButtons.Remove(button.gameObject.GetInstanceID());
            }
        }

        public void SetNewButtonEnableStatus(bool? enableStatus)
        {
            _newButtonEnableStatus = enableStatus;
        }

        /// <summary>
        /// Applies the request to matching buttons at once. If none match yet, it waits in
        /// _setupButtons. With consumable set to false it also re-applies to every later button of
        /// that name, e.g. each respawned "Play" button gets enabled = false.
        /// </summary>
        public void SetButtonEnabled(string name, bool enabled, bool consumable = true)
        {
            SetupButton newSetup = new SetupButton(SetupButton.Type.Enable, name, consumable);
            newSetup.enabled = enabled;
            _setupButtons.Add(newSetup);

            ApplySetButtonEnabled(newSetup);
        }

        private void ApplySetButtonEnabled(SetupButton setup)
        {
            bool wasFind = false;
            foreach (SpecialButton button in _namedButtons.Values)
            {
                if (button.TutorialName == setup.name)
                {
                    button.enabled = setup.enabled;
                    wasFind = true;
                }
            }

            // Only a consumable setup that found at least one button is dropped; an unmatched one
            // stays pending.
            if (wasFind && setup.consumable)
            {
                _setupButtons.Remove(setup);
            }
        }

        /// <summary>
        /// Touches only buttons registered now; pending Enable setups and the new-button status are
        /// unchanged and can still override later registrations.
        /// </summary>
        public void SetAllButtonsEnabled(bool enabled)
        {
            foreach (SpecialButton button in _buttons)
            {
                button.enabled = enabled;
            }
            foreach (SpecialButton button in _namedButtons.Values)
            {
                button.enabled = enabled;
            }
        }

        /// <summary>
        /// The listener is added through onClick.AddListener on every matching registered button
        /// and, while pending, on each later one.
        /// </summary>
        public void AddButtonListener(string name, UnityAction onClick, bool consumable = true)
        {
            SetupButton newSetup = new SetupButton(SetupButton.Type.AddListner, name, consumable);
            newSetup.onClick = onClick;
            _setupButtons.Add(newSetup);

            ApplyButtonListener(newSetup);
        }

        private void ApplyButtonListener(SetupButton setup)
        {
            bool wasFind = false;
            foreach (SpecialButton button in _namedButtons.Values)
            {
                if (button.TutorialName == setup.name)
                {
                    button.onClick.AddListener(setup.onClick);
                    wasFind = true;
                }
            }

            if (wasFind && setup.consumable)
            {
                _setupButtons.Remove(setup);
            }
        }

        /// <summary>
        /// Detaches only from buttons registered now; a matching setup still in _setupButtons will
        /// attach the listener again to a later button.
        /// </summary>
        public void RemoveButtonListener(string name, UnityAction onClick)
        {
            foreach (SpecialButton button in _namedButtons.Values)
            {
                if (button.TutorialName == name)
                {
                    button.onClick.RemoveListener(onClick);
                }
            }
        }

        /// <summary>
        /// Same pending and consumable rules as AddButtonListener, but the action goes to the
        /// button's before-click list.
        /// </summary>
        public void AddBeforeClickButtonListener(string name, Action onClick, bool consumable = true)
        {
            SetupButton newSetup = new SetupButton(SetupButton.Type.AddBeforeClickListner, name, consumable);
            newSetup.beforeClick = onClick;
            _setupButtons.Add(newSetup);

            ApplyBeforeClickButtonListener(newSetup);
        }

        private void ApplyBeforeClickButtonListener(SetupButton setup)
        {
            bool wasFind = false;
            foreach (SpecialButton button in _namedButtons.Values)
            {
                if (button.TutorialName == setup.name)
                {
                    button.AddBeforeClickListner(setup.beforeClick);
                    wasFind = true;
                }
            }

            if (wasFind && setup.consumable)
            {
                _setupButtons.Remove(setup);
            }
        }

        /// <summary>
        /// Like RemoveButtonListener, pending setups with this action are not removed.
        /// </summary>
        public void RemoveBeforeClickButtonListener(string name, Action onClick)
        {
            foreach (SpecialButton button in _namedButtons.Values)
            {
                if (button.TutorialName == name)
                {
                    button.RemoveBeforeClickListner(onClick);
                }
            }
        }

        /// <summary>
        /// Only sets the flag; buttons dropped by Disable are not restored and must register again.
        /// </summary>
        public void Enable()
        {
            _enabled = true;
        }

        /// <summary>
        /// Clears setups, arrows and materials while the lists still hold the buttons, then empties
        /// both lists. Registration calls are ignored until Enable.
        /// </summary>
        public void Disable()
        {
            _enabled = false;
            ClearCurrentSetups();

            _buttons.Clear();
            _namedButtons.Clear();
        }

        /// <summary>
        /// Registered buttons keep their listeners and enabled state; only arrows, materials and
        /// pending requests go.
        /// </summary>
        public void ClearCurrentSetups()
        {
            RemoveAllArrows();
            RemoveAllMaterials();
            _setupButtons.Clear();
        }

        #region SetupButtonArrows

        /// <summary>
        /// The prefab's root must have a RectTransform, since AddButtonArrow casts its transform to
        /// one.
        /// </summary>
        public void SetArrowPrefab(GameObject arrowPrefab, float arrowStartRotation = 0)
        {
            _arrowPrefab = arrowPrefab;
            _arrowStartRotation = arrowStartRotation;
        }

        /// <summary>
        /// Used as the arrow parent when placeInButton is false, and its CanvasRect size converts
        /// viewport points to canvas units.
        /// </summary>
        public void SetArrowContainer(TopCanvas arrowsContainer)
        {
            _arrowsContainer = arrowsContainer;
        }

        /// <summary>
        /// Shorthand with scale 1 and a consumable request.
        /// </summary>
        public void AddButtonArrow(string name, ArrowTarget target, bool placeInButton = false)
        {
            AddButtonArrow(name, target, placeInButton, 1);
        }
        public void AddButtonArrow(string name, ArrowTarget target, bool placeInButton, float scale, bool consumable = true)
        {
            SetupButton newSetup = new SetupButton(SetupButton.Type.AddArrow, name, consumable);
            newSetup.hasArrow = true;
            newSetup.arrowTarget = target;
            newSetup.placeArrowInButton = placeInButton;
            newSetup.arrowScale = scale;
            _setupButtons.Add(newSetup);
            ApplyAddButtonArrow(newSetup);
        }

        private void ApplyAddButtonArrow(SetupButton setup)
        {
            bool wasFind = false;
            foreach (SpecialButton button in _namedButtons.Values)
            {
                if (button.TutorialName == setup.name)
                {
                    AddButtonArrow(button, setup.arrowTarget, setup.placeArrowInButton, setup.arrowScale);
                    wasFind = true;
                }
            }

            if (wasFind && setup.consumable)
            {
                _setupButtons.Remove(setup);
            }
        }

        /// <summary>
        /// Builds one arrow: it picks which point of the arrow touches which point of the button,
        /// rotates it, positions it, then records it for the button.
        /// </summary>
        private void AddButtonArrow(SpecialButton button, ArrowTarget target, bool placeInButton, float scale)
        {
            // component
            Transform arrowHostTransform = placeInButton ? button.transform : _arrowsContainer.transform;
            GameObject arrow = _arrowPrefab.InstantiateInParent(arrowHostTransform, false);

            // size

            RectTransform rectTransform = (RectTransform)arrow.transform;
            rectTransform.localScale = new Vector3(scale, scale, scale);

            // translation and rotation
            Vector2 validPivot = new Vector2();
            float arrowRotation = _arrowStartRotation;
            // Each case chooses the arrow pivot on its side facing the button and a rotation in
            // 45-degree steps. Negative z turns clockwise, e.g. Right uses pivot (0, 0.5) and -90
            // degrees.
            switch (target)
            {
                case ArrowTarget.Top:
                    validPivot = new Vector2(0.5f, 0);
                    arrowRotation += 0;
                    break;
                case ArrowTarget.TopRight:
                    validPivot = new Vector2(0, 0);
                    arrowRotation += -45;
                    break;
                case ArrowTarget.Right:
                    validPivot = new Vector2(0, 0.5f);
                    arrowRotation += -90;
                    break;
                case ArrowTarget.BottomRight:
                    validPivot = new Vector2(0, 1);
                    arrowRotation += -135;
                    break;
                case ArrowTarget.Bottom:
                    validPivot = new Vector2(0.5f, 1);
                    arrowRotation += -180;
                    break;
                case ArrowTarget.BottomLeft:
                    validPivot = new Vector2(1, 1);
                    arrowRotation += -225;
                    break;
                case ArrowTarget.Left:
                    validPivot = new Vector2(1, 0.5f);
                    arrowRotation += -270;
                    break;
                case ArrowTarget.TopLeft:
                    validPivot = new Vector2(1, 0);
                    arrowRotation += -315;
                    break;
            }


            // rotate
            Vector2 buttonAnchorPoint = new Vector2(Mathf.Abs(1 - validPivot.x), Mathf.Abs(1 - validPivot.y));

            // Rotates around z by the total degrees, on top of any rotation the prefab already
            // had.
            rectTransform.Rotate(0, 0, arrowRotation);

            // set position
            Vector2 newArrowPosition = new Vector2();
            // Inside the button, both anchors sit on the touching point, so position (0, 0) before
            // the pivot shift lies exactly there.
            if (placeInButton)
            {
                rectTransform.anchorMin = buttonAnchorPoint;
                rectTransform.anchorMax = buttonAnchorPoint;
            }
            else
            {
                RectTransform buttonRect = (RectTransform)button.gameObject.transform;

                Vector3[] corners = new Vector3[4];
                // Unity fills the corners as bottom-left, top-left, top-right, bottom-right, so
                // corners[0] is the button's bottom-left.
                buttonRect.GetWorldCorners(corners);

                // Converts that corner to 0..1 viewport coordinates through the UI camera, then
                // scales them by the container size to get canvas units.
                newArrowPosition = (Vector2)CameraManager.Instance.UiCamera.WorldToViewportPoint(corners[0]);
                newArrowPosition.Scale(_arrowsContainer.CanvasRect.size);

                // Moves from the bottom-left to the touching point: a 200 by 80 button with Right
                // gives anchor (1, 0.5) and offset (200, 40).
                Vector2 targetPositionOffset = buttonRect.sizeDelta;
                targetPositionOffset.Scale(buttonAnchorPoint);
                newArrowPosition += targetPositionOffset;
            }

            // shift to match pivot
            newArrowPosition.x += rectTransform.sizeDelta.x * (rectTransform.pivot.x - validPivot.x) * scale;
            newArrowPosition.y += rectTransform.sizeDelta.y * (rectTransform.pivot.y - validPivot.y) * scale;

            rectTransform.anchoredPosition = newArrowPosition;

            // A second arrow for the same button replaces this entry, and the older arrow is destroyed.
            RemoveButtonArrow(button.gameObject.GetInstanceID());
            _arrows[button.gameObject.GetInstanceID()] = arrow;
        }

        /// <summary>
        /// Destroys arrows of currently registered buttons with this name; an arrow setup still
        /// pending for the name is kept.
        /// </summary>
        public void RemoveButtonArrow(string name)
        {
            foreach (SpecialButton button in _namedButtons.Values)
            {
                if (button.TutorialName == name)
                {
                    RemoveButtonArrow(button.gameObject.GetInstanceID());
                }
            }
        }

        /// <summary>
        /// Returns true only when an arrow was tracked for this ID and was destroyed.
        /// </summary>
        private bool RemoveButtonArrow(int gameObjectId)
        {
            if (_arrows.ContainsKey(gameObjectId))
            {
                GameObject arrow = _arrows[gameObjectId];
                _arrows.Remove(gameObjectId);
                GameObject.Destroy(arrow);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Also drops every pending or non-consumable arrow setup, so no button registering later
        /// gets an arrow.
        /// </summary>
        public void RemoveAllArrows()
        {
            foreach (GameObject arrow in _arrows.Values)
            {
                GameObject.Destroy(arrow);
            }
            _arrows.Clear();

            for (int i = 0; i < _setupButtons.Count; i++)
            {
                SetupButton button = _setupButtons[i];
                if (button.hasArrow)
                {
                    _setupButtons.RemoveAt(i);
                    // Steps back after RemoveAt so the element shifted into slot i is checked too:
                    // with arrow setups at 0 and 1, both are removed.
                    i--;
                }
            }
        }

        #endregion SetupButtonArrows

        #region SetupButtonMaterials

        /// <summary>
        /// Stored and used when a material request is applied; images already changed keep the
        /// material they got.
        /// </summary>
        public void SetSelectedButtonMaterial(Material material)
        {
            _selectedButtonMaterial = material;
        }
        public void AddButtonMaterial(string name, bool consumable = true)
        {
            SetupButton newSetup = new SetupButton(SetupButton.Type.AddMaterial, name, consumable);
            newSetup.hasMaterial = true;
            _setupButtons.Add(newSetup);

            ApplyAddButtonMaterial(newSetup);
        }

        /// <summary>
        /// A matching button without an Image only logs a warning, yet still counts as found, so a
        /// consumable request is dropped anyway.
        /// </summary>
        private void ApplyAddButtonMaterial(SetupButton setup)
        {
            bool wasFind = false;
            foreach (SpecialButton button in _namedButtons.Values)
            {
                if (button.TutorialName == setup.name)
                {
                    Image buttonImage = button.gameObject.GetComponent<Image>();
                    if (buttonImage != null)
                    {
                        buttonImage.material = _selectedButtonMaterial;
                        // Recording the Image lets RemoveButtonMaterial and RemoveAllMaterials
                        // reset it without searching for it again.
                        _imagesWithMaterials[button.gameObject.GetInstanceID()] = buttonImage;
                    }
                    else
                    {
                        Debug.LogWarning("image component not found for button: " + setup.name);
                    }
                    wasFind = true;
                }
            }

            if (wasFind && setup.consumable)
            {
                _setupButtons.Remove(setup);
            }
        }

        /// <summary>
        /// Resets images of currently registered buttons with this name; a pending material setup
        /// stays.
        /// </summary>
        public void RemoveButtonMaterial(string name)
        {
            foreach (SpecialButton button in _namedButtons.Values)
            {
                if (button.TutorialName == name)
                {
                    RemoveButtonMaterial(button.gameObject.GetInstanceID());
                }
            }
        }

        /// <summary>
        /// Setting material to null makes the UI Image fall back to its default material; returns
        /// whether one was tracked.
        /// </summary>
        private bool RemoveButtonMaterial(int gameObjectId)
        {
            if (_imagesWithMaterials.ContainsKey(gameObjectId))
            {
                Image image = _imagesWithMaterials[gameObjectId];
                _imagesWithMaterials.Remove(gameObjectId);
                image.material = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Also removes every material setup from _setupButtons, using the same step-back index
        /// loop as RemoveAllArrows.
        /// </summary>
        public void RemoveAllMaterials()
        {
            foreach (Image image in _imagesWithMaterials.Values)
            {
                image.material = null;
            }
            _imagesWithMaterials.Clear();

            for (int i = 0; i < _setupButtons.Count; i++)
            {
                SetupButton button = _setupButtons[i];
                if (button.hasMaterial)
                {
                    _setupButtons.RemoveAt(i);
                    i--;
                }
            }
        }

        #endregion SetupButtonMaterials

        #endregion Public Functions

        #region Utils
        /// <summary>
        /// One stored request: type picks which of the fields below are read. hasArrow and
        /// hasMaterial let RemoveAllArrows and RemoveAllMaterials find their requests.
        /// </summary>
        private class SetupButton
        {
            public enum Type
            {
                Enable,
                AddArrow,
                AddMaterial,
                AddListner,
                AddBeforeClickListner
            }

            public string name;
            public bool consumable;
            public Type type;

            public bool enabled;

            public bool hasArrow;
            public ArrowTarget arrowTarget;
            public bool placeArrowInButton;
            public float arrowScale = 1;

            public bool hasMaterial;

            public UnityAction onClick;
            public Action beforeClick;

            /// <summary>
            /// Fields for the chosen type are filled in by the caller after construction, before
            /// the request is applied.
            /// </summary>
            public SetupButton(Type typeValue, string nameValue, bool consumableValue)
            {
                type = typeValue;
                name = nameValue;
                consumable = consumableValue;
            }
        }
        #endregion Utils
    }
}
