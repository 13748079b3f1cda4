using System;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Views.Behaviours
{
    /// <summary>
    /// One button of a map item's menu: its caption, an extra line (a price), a value line (a
    /// time) and a plus icon. A grayed out button still calls its action, which then explains why
    /// it can't be done.
    /// </summary>
    public class MapItemMenuButton : MonoBehaviour
    {
        /// <summary>What a button shows and does.</summary>
        public class ButtonInfo
        {
            public UnityAction Action;
            public bool GrayOut;
            public bool Enable = true;
            public string ExtraText;
        }

        [SerializeField]
        private Button _button;
        [SerializeField]
        private Text _caption;
        [SerializeField]
        private Text _extraText;
        [SerializeField]
        private Text _valueText;
        [SerializeField]
        private GameObject _plusIcon;

        private ButtonInfo _info;

        public CanvasButtonType Type { get; private set; }

        private void Awake()
        {
            _button.onClick.AddListener(OnClick);
            _plusIcon.SetActive(false);
            _valueText.gameObject.SetActive(false);
        }

        public void Init(CanvasButtonType type, ButtonInfo info)
        {
            Type = type;
            name = type.ToString();
            _caption.text = Locale.TryGet("canvas_button_" + type.ToString().ToLowerInvariant());
            SetInfo(info);
        }

        public void SetInfo(ButtonInfo info)
        {
            _info = info;
            _button.interactable = info.Enable;
            _caption.color = info.GrayOut ? Color.gray : Color.white;
            _extraText.text = info.ExtraText ?? string.Empty;
            _extraText.gameObject.SetActive(!string.IsNullOrEmpty(info.ExtraText));
        }

        public void SetValue(string value)
        {
            _valueText.text = value ?? string.Empty;
            _valueText.gameObject.SetActive(!string.IsNullOrEmpty(value));
        }

        public void ShowPlusIcon()
        {
            _plusIcon.SetActive(true);
        }

        private void OnClick()
        {
            if (_info != null && _info.Enable && _info.Action != null)
            {
                _info.Action();
            }
        }
    }
}
