/*
 * Drives the controls area of a simple dialog. One SetBaseData overload sets up a single OK button
 * and the other a yes/no pair, and each hides the other mode's buttons, the optional button and
 * every resource widget. SetResData has to come after SetBaseData: it swaps the text to the upper
 * label and lays out up to _resources.Length resource widgets on a two-column grid. It also
 * restyles the OK button for the resource it pays with. SetOptionalButton reveals the extra button
 * after either layout. The resource path expects _textMiddle, _textUpper, _okButton, _okButtonIcon
 * and _spritesMap to be assigned.
 */
using UnityEngine;
using Elravan.Locale;
using System;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class SimpleDialogControlsBlock : MonoBehaviour 
    {
        [SerializeField]
        public Text _textMiddle;
        [SerializeField]
        public Text _textUpper;
      
        [SerializeField]
        public Button _okButton;
        [SerializeField]
        public Button _optionalButton;
        [SerializeField]
        public Text _optionalText;
        [SerializeField]
        public Image _okButtonIcon;
        [SerializeField]
        public Image _optionalButtonIcon;
      
        [SerializeField]
        public Button _yesButton;
        [SerializeField]
        public Button _noButton;
      
        [SerializeField]
        public Evtedor.Gui.Controllers.Elements.ProgressValue[] _resources;
        [SerializeField]
        private Data.ResourceButtonViewData[] _buttonsData;
        [SerializeField]
        private SpritesMap _spritesMap;
        /// <summary>
        /// Position of the first resource widget. _resPosOffset is the step between columns (x) and
        /// between rows (y).
        /// </summary>
        [SerializeField]
        private Vector2 _startResPos = Vector2.zero;
        [SerializeField]
        private Vector2 _resPosOffset = Vector2.zero;
      
        public void SetBaseData(string text, string okText)
        {
            // Both labels get the same text, and the upper one stays hidden until SetResData swaps
            // it in.
            if (_textUpper != null)
            {
                _textUpper.text = text;
                _textUpper.gameObject.SetActive(false);
            }
            if (_textMiddle != null)
            {
                _textMiddle.gameObject.SetActive(true);
                _textMiddle.text = text;
            }
            if (_okButton != null)
            {
                _okButton.gameObject.SetActive(true);
                int num;
                // A label that parses as an integer, such as a price, is shown as it is. Anything
                // else is looked up as a locale key.
                if (Int32.TryParse(okText, out num))
                    _okButton.GetComponentInChildren<Text>().text = okText;
                else
                    _okButton.GetComponentInChildren<Text>().text = Locale.TryGet(okText);
            }
            if (_yesButton != null)
                _yesButton.gameObject.SetActive(false);
            if (_noButton != null)
                _noButton.gameObject.SetActive(false);
            if (_optionalButton != null)
                _optionalButton.gameObject.SetActive(false);
            foreach (Evtedor.Gui.Controllers.Elements.ProgressValue resource in _resources)
                resource.gameObject.SetActive(false);
        }
      
        /// <summary>
        /// Yes and no labels are always localized, with no numeric check as on the OK label.
        /// </summary>
        public void SetBaseData(string text, string yesText, string noText)
        {
            if (_textUpper != null)
            {
                _textUpper.text = text;
                _textUpper.gameObject.SetActive(false);
            }
            if (_textMiddle != null)
            {
                _textMiddle.gameObject.SetActive(true);
                _textMiddle.text = text;
            }
            if (_yesButton != null)
            {
                _yesButton.gameObject.SetActive(true);
                _yesButton.GetComponentInChildren<Text>().text = Locale.TryGet(yesText);
            }
            if (_noButton != null)
            {
                _noButton.gameObject.SetActive(true);
                _noButton.GetComponentInChildren<Text>().text = Locale.TryGet(noText);
            }
            if (_okButton != null)
                _okButton.gameObject.SetActive(false);
            if (_optionalButton != null)
                _optionalButton.gameObject.SetActive(false);
            foreach (Evtedor.Gui.Controllers.Elements.ProgressValue resource in _resources)
                resource.gameObject.SetActive(false);
        }
      
        public void SetResData(Evtedor.Models.PlayerResources resData, string okButtonResource)
        {
            if (resData == null)
            {
                // With null data every resource widget is hidden, and the text labels keep their
                // current state.
                Debug.LogWarning("SetRes Data should not be called with null argument");
                foreach (Evtedor.Gui.Controllers.Elements.ProgressValue resource in _resources)
                    resource.gameObject.SetActive(false);
            }
            else
            {
                foreach (Evtedor.Gui.Controllers.Elements.ProgressValue resource in _resources)
                    resource.gameObject.SetActive(true);
                _textMiddle.gameObject.SetActive(false);
                _textUpper.gameObject.SetActive(true);
                if (_resources == null)
                {
                    Debug.LogError("Can't set resData! Block has no assigned resData ProgressValue");
                }
                else
                {
                    // Entries beyond _resources.Length are not shown, and only a warning is
                    // logged.
                    if (resData.Count() > _resources.Length)
                        Debug.LogWarning("Try to show to many resData! Dialog support just : " + _resources.Length + " resData ProgressValue");
                    for (int index = 0; index < _resources.Length; ++index)
                    {
                        Evtedor.Gui.Controllers.Elements.ProgressValue resource = _resources[index];
                        // Widget i is shown only when the data has more than i entries, so 3
                        // entries show widgets 0, 1 and 2.
                        resource.gameObject.SetActive(resData.Count() > index);
                        if (resource.gameObject.activeSelf)
                        {
                            resource.SetValue((long) resData[index].Value, false);
                            resource.SetPos(CalcResPos(index, resData.Count(), resource.GetSize().x));
                            resource.SetIcon(_spritesMap.GetSprite(resData[index].Key));
                        }
                    }
                    // The Image on the OK button itself is restyled, and if no entry matches it
                    // keeps its current look.
                    Image component = _okButton.GetComponent<Image>();
                    if (_buttonsData != null)
                    {
                        foreach (Evtedor.Gui.Data.ResourceButtonViewData data in _buttonsData)
                        {
                            if (data.Resource == okButtonResource)
                            {
                                component.sprite = data.Sprite;
                                component.color = data.Color;
                                break;
                            }
                        }
                    }
                    // The icon is set whether or not _buttonsData had a match.
                    _okButtonIcon.sprite = _spritesMap.GetSprite(okButtonResource);
                }
            }
        }
      
        /// <summary>
        /// Either SetBaseData overload hides the optional button, so this has to be called after
        /// them to show it.
        /// </summary>
        public void SetOptionalButton(string text, string spriteMapId)
        {
            if (_optionalButton != null)
                _optionalButton.gameObject.SetActive(true);
            if (_optionalButtonIcon != null)
                _optionalButtonIcon.sprite = _spritesMap.GetSprite(spriteMapId);
            if (_optionalText != null)
                _optionalText.text = text;
        }
      
        /// <summary>
        /// Puts item i on a two-column grid at row i / 2 and column i % 2. A last item alone on its
        /// row is centered between the columns. With start (0,0), offset (200,-80), width 100 and
        /// three items, item 0 is at (0,0), item 1 at (200,0) and item 2 at x = (200 + 100) / 2 -
        /// 50 = 100, y = -80.
        /// </summary>
        private Vector2 CalcResPos(int curNum, int maxCnt, float width)
        {
            int columnCount = 2;
            int itemsPerRow = 2;
            Vector2 pos;
            pos.y = _startResPos.y + Mathf.FloorToInt((float)curNum / (float)itemsPerRow) * _resPosOffset.y;
            if (curNum % columnCount == 0 && curNum == maxCnt - 1)
                pos.x = _startResPos.x + (_resPosOffset.x * (columnCount - 1) + width) / 2f - width / 2f;
            else
                pos.x = _startResPos.x + ((float)curNum - (float)(Mathf.FloorToInt((float)curNum / (float)columnCount) * columnCount)) * _resPosOffset.x;
            return pos;
        }
      
        /// <summary>
        /// Changes only the middle label and not the upper one used when resources are shown.
        /// </summary>
        public void SetMiddleText(string text)
        {
            if (_textMiddle != null)
                _textMiddle.text = text;
        }
    }
}
