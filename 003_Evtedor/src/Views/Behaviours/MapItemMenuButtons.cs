/*
 * Holds the caption and button row of a selected map item's menu. Init shows the caption only when
 * it has text and creates one child button object per entry. Each button is keyed by its type, so
 * later calls can update its info or value, or show its plus icon. Calls for a type that Init did
 * not create do nothing. Showing and hiding only toggle the game object, and the hide callback
 * runs at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Views.Behaviours
{
    /// <summary>
    /// The row of buttons under a selected map item, with its caption above them. Buttons are made
    /// on Init in the order given.
    /// </summary>
    public class MapItemMenuButtons : MonoBehaviour
    {
        [SerializeField]
        private Text _caption;

        /// <summary>
        /// Filled by Init; the update methods find buttons here by type.
        /// </summary>
        private readonly Dictionary<CanvasButtonType, MapItemMenuButton> _buttons = new Dictionary<CanvasButtonType, MapItemMenuButton>();

        public void Init(LocationMapItemSettings settings, Dictionary<CanvasButtonType, MapItemMenuButton.ButtonInfo> buttons, string caption)
        {
            // A null caption becomes empty text, and the caption object is hidden when the caption
            // is null or empty.
            _caption.text = caption ?? string.Empty;
            _caption.gameObject.SetActive(!string.IsNullOrEmpty(caption));
            foreach (var pair in buttons)
            {
                // Each button object is named after its type and gets a RectTransform for UI
                // layout. Passing false to SetParent keeps its local layout values instead of its
                // world position.
                var buttonObject = new GameObject(pair.Key.ToString(), typeof(RectTransform));
                buttonObject.transform.SetParent(transform, false);
                var button = buttonObject.AddComponent<MapItemMenuButton>();
                button.Init(pair.Key, pair.Value);
                _buttons[pair.Key] = button;
            }
        }

        public void AnimateShow()
        {
            gameObject.SetActive(true);
        }

        /// <summary>The row hides at once; onDone runs when it is hidden.</summary>
        public void AnimateHide(Action onDone)
        {
            gameObject.SetActive(false);
            if (onDone != null)
            {
                onDone();
            }
        }

        /// <summary>
        /// A type with no button is ignored here and in the two methods below.
        /// </summary>
        public void SetButtonInfo(CanvasButtonType type, MapItemMenuButton.ButtonInfo info)
        {
            MapItemMenuButton button;
            if (_buttons.TryGetValue(type, out button))
            {
                button.SetInfo(info);
            }
        }

        public void SetButtonValue(CanvasButtonType type, string value)
        {
            MapItemMenuButton button;
            if (_buttons.TryGetValue(type, out button))
            {
                button.SetValue(value);
            }
        }

        public void ShowPlusButtonIcon(CanvasButtonType type)
        {
            MapItemMenuButton button;
            if (_buttons.TryGetValue(type, out button))
            {
                button.ShowPlusIcon();
            }
        }
    }
}
