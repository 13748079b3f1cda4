/*
 * Displays a cost as an icon and a number, and switches the label colour, the label outline and
 * the icon outline colour when the player lacks resources. The int overload formats the number
 * with Formatter.SplitNumber, while the string overload shows the given text in the normal
 * colours. Both overloads set the icon to its native size and then halve its scale.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class PriceElement : MonoBehaviour
    {
        [SerializeField]
        Image _icon;
        [SerializeField]
        Text _valueLabel;
        [SerializeField]
        Color _costNormalColor;
        [SerializeField]
        Color _costLockedColor;
        [SerializeField]
        Color _costNormalOutlineColor;
        [SerializeField]
        Color _costLockedOutlineColor;

        public void Init(Sprite icon, int value, bool notEnoughResources)
        {
            _valueLabel.text = Formatter.SplitNumber((long)value);
            _valueLabel.color = notEnoughResources ? _costLockedColor : _costNormalColor;
            // When resources are short the label outline is switched off rather than recoloured.
            // The Outline component is optional.
            Outline outline = _valueLabel.GetComponent<Outline>();
            if(outline != null)
            {
                outline.enabled = !notEnoughResources;
            }
            // _icon is optional; without it only the label is updated.
            if (_icon != null)
            {
                _icon.sprite = icon;
                _icon.SetNativeSize();
                // Native size followed by a 0.5 scale shows the icon at half its sprite's pixel
                // size.
                _icon.transform.localScale = Vector3.one * 0.5f;
                Outline iconOutline = _icon.GetComponent<Outline>();
                if (iconOutline != null)
                {
                    iconOutline.effectColor = notEnoughResources ? _costLockedOutlineColor : _costNormalOutlineColor;
                }
            }
        }

        /// <summary>
        /// The label Outline's enabled state is left as the other overload last set it.
        /// </summary>
        public void Init(Sprite icon, string value)
        {
            if (_icon != null)
            {
                _icon.sprite = icon;
                _icon.SetNativeSize();
                _icon.transform.localScale = Vector3.one * 0.5f;
                Outline iconOutline = _icon.GetComponent<Outline>();
                if (iconOutline != null)
                {
                    iconOutline.effectColor = _costNormalOutlineColor;
                }
            }
            _valueLabel.text = value;
            _valueLabel.color = _costNormalColor;
        }

    }
}
