/*
 * Fills one label, icon and value row of an info panel, with an optional tooltip hint and a
 * coloured increase text. Under a right-to-left locale, Init first moves increase, value and icon
 * into a second layout so the row reads mirrored. The row needs a ButtonHelpTooltip on itself. The
 * increase text needs one too, plus a SpecialButton, when it has a hint.
 */
using Evtedor.Gui;
using lanvetor.evtedor.defData;
using Evtedor.Gui.Data;
using Elravan.Locale;
using Evtedor.Tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class InfoDetailsElement : MonoBehaviour
    {
        [SerializeField] private Text _label;
        [SerializeField] private Image _icon;
        [SerializeField] private Text _value;
        [SerializeField] private Text _increase;
        [SerializeField] private LayoutGroup _rtlLayout;

        /// <summary>
        /// Resolves the entry's icon id through the sprite map and forwards the remaining fields.
        /// </summary>
        public void Init(ItemDetailsEntry entry, SpritesMap spritesMap)
        {
            Init(entry.Label, spritesMap.GetSprite(entry.IconId), entry.Value, entry.Hint, entry.Increase);
        }

        public void Init(string label, Sprite icon, string value, string hint, InfoDetailsIncreaseData increase)
        {
            RtlReverse();

            _label.text = label;
            _value.text = value;

            // A null icon hides the image slot.
            _icon.gameObject.SetActive(icon != null);
            if (_icon != null)
            {
                _icon.sprite = icon;
            }

            var tooltip = GetComponent<ButtonHelpTooltip>();
            if (!string.IsNullOrEmpty(hint))
            {
                tooltip.Text = hint;
                tooltip.enabled = true;
            }
            else
            {
                tooltip.enabled = false;
            }

            _increase.gameObject.SetActive(increase != null);
            if (increase != null)
            {
                var v = increase.Value;
                // Values that do not start with a minus get a plus sign: 5 becomes +5, while -3
                // stays -3.
                if (v[0] != '-') v = "+" + v;
                _increase.text = v;
                _increase.color = increase.Color;

                var iHint = increase.Hint;
                // An increase hint turns on the tooltip and the button on the increase text;
                // without a hint, both are left as they are.
                if (iHint != null)
                {
                    var t = _increase.GetComponent<ButtonHelpTooltip>();
                    t.enabled = true;
                    t.Text = iHint;
                    var sb = _increase.GetComponent<SpecialButton>();
                    sb.enabled = true;
                }
            }
        }

        private void RtlReverse()
        {
            if (!Locale.Current.RTL) return;

            var group = GetComponent<HorizontalLayoutGroup>();
            (group.padding as RectOffset).right = 25;

            // SetParent appends each object as the last child, so inside the right-to-left layout
            // the order becomes increase, value, icon.
            _increase.transform.SetParent(_rtlLayout.transform);
            _value.transform.SetParent(_rtlLayout.transform);
            _icon.transform.SetParent(_rtlLayout.transform);

            _rtlLayout.gameObject.SetActive(true);

            // The label takes the spare width and aligns right, the increase text also stretches
            // and aligns left, and the value keeps its own width.
            _label.GetComponent<LayoutElement>().flexibleWidth = 1f;
            _label.alignment = TextAnchor.MiddleRight;


            _increase.GetComponent<LayoutElement>().flexibleWidth = 1f;
            _increase.alignment = TextAnchor.MiddleLeft;

            _value.GetComponent<LayoutElement>().flexibleWidth = 0f;
        }

        public void SetValueColor(Color color)
        {
            _value.color = color;
        }

        /// <summary>
        /// Hides the increase tooltip if one is attached.
        /// </summary>
        public void HideTooltip()
        {
            if (_increase == null)
            {
                return;
            }

            var tt = _increase.GetComponent<ButtonHelpTooltip>();
            if (tt != null)
            {
                tt.Hide();
            }
        }

    }
}
