/*
 * Displays one reward entry with an icon and localized text. Its info button is shown only when an
 * info action is given. The public Init overloads differ only in where the icon comes from: a
 * ready sprite, or an id looked up in the sprite map.
 */
using System;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class KeyGlobalItemRewardElement : MonoBehaviour
    {
        [SerializeField]
        private Image _icon;

        [SerializeField]
        private Text _desc;

        [SerializeField]
        private GameObject _infoButton;

        [SerializeField]
        private SpritesMap _iconMap;

        Action _infoCallback;

        public void Init(Sprite icon, string descId, Action onInfoClickedCallback)
        {
            Init(descId, onInfoClickedCallback);
            _icon.sprite = icon;
        }

        public void Init(string iconId, string descId, Action onInfoClickedCallback = null)
        {
            Init(descId, onInfoClickedCallback);
            _icon.sprite = _iconMap.GetSprite(iconId);
        }

        /// <summary>
        /// Shared setup: stores the action, toggles the info button, and localizes the description
        /// id.
        /// </summary>
        private void Init(string descId, Action onInfoClickedCallback)
        {
            _infoCallback = onInfoClickedCallback;
            _infoButton.SetActive(_infoCallback != null);

            _desc.text = Locale.TryGet(descId);
        }

        /// <summary>
        /// Does nothing when no action was given.
        /// </summary>
        public void InfoClicked()
        {
            if (_infoCallback != null)
                _infoCallback();
        }

        private void OnDestroy()
        {
            _infoCallback = null;
        }
    }
}
