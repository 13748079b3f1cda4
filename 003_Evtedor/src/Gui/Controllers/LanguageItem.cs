/*
 * A single entry in a language list. Init shows the native name and the icon for a LocaleInfo and
 * applies the selected style if asked. Pressing the button raises OnSelectLanguage with that info
 * to whatever subscribed.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor;

namespace Evtedor.Gui.Controllers
{
    public class LanguageItem : MonoBehaviour
    {
        [SerializeField]
        Image _languageIcon;

        [SerializeField]
        Sprite _selectedFrameSprite;

        [SerializeField]
        Text _languageName;

        [SerializeField]
        Color _selectedFontColor = Color.white;

        /// <summary>
        /// Written as 0–255 RGB components divided by 255.
        /// </summary>
        [SerializeField]
        Color _selectedFontOutlineColor = new Color(202f / 255f, 100f / 255f, 0);

        public event Action<LocaleInfo> OnSelectLanguage;

        LocaleInfo _info;

        public void OnDestroy()
        {
            // Dropping all subscribers on destroy stops the event from holding references to its
            // listeners.
            OnSelectLanguage = null;
        }

        public void Init(LocaleInfo info, bool selected)
        {
            if(info == null)
            {
                throw new ArgumentNullException("info");
            }
                
            _info = info;
            // Right-to-left names pass through ArabicSupportFixer before display. Other names use
            // Native unchanged.
            _languageName.text = info.RTL ? new Locales.ArabicSupportFixer().Fix(info.Native) : info.Native;

            // The icon is loaded by the resource name "Icon" plus the locale Name. The sprite is
            // assigned whenever GetAsset delivers it.
            IResource<Sprite> res = ResourceStorage.Instance.Get<Sprite>("Icon" + _info.Name);
            res.GetAsset(icon => { _languageIcon.sprite = icon; });

            // Only the selected look is applied here. Init never resets an item to the unselected
            // look.
            if(selected)
            {
                GetComponent<Button>().image.sprite = _selectedFrameSprite;
                _languageName.color = _selectedFontColor;
                _languageName.GetComponent<Outline>().effectColor = _selectedFontOutlineColor;
            }
        }

        public void OnLanguageButton()
        {
            if(OnSelectLanguage != null)
            {
                OnSelectLanguage(_info);
            }
        }
    }
}
