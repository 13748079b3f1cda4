/*
 * Modal dialog for choosing the player's name. Init builds a suggested default from social
 * accounts (Facebook, then Google+, then mobile), then the stored player name, truncates it, and
 * shows it as a blinking placeholder. Typing goes through OnChanged into CurrentName.
 * OnDoneClicked sends the trimmed name, or the default when the field is empty, with SetPlayerName
 * and closes the dialog. Update moves the dialog to the top edge while the on-screen keyboard is
 * shown.
 */
using Evtedor.Gui.Controllers.Elements;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Utils;
using Elravan.Locale;
using Elravan.Social;
using Elravan.Utils;

namespace Evtedor.Gui.Controllers
{
    public class NameDialog : GuiController
    {
        const int _maxNameLength = 16;

        [SerializeField]
        RectTransform _dialog;

        [SerializeField]
        StretchedTitle _title;
        [SerializeField]
        InputField _nameField;
        [SerializeField]
        Button _doneButton;
        [SerializeField]
        Text _placeholder;

        bool _prevKeyboardState = false;
        
        string _defaultName;
        string _currentName;
        /// <summary>
        /// Empty input falls back to _defaultName, so Done submits the suggestion when nothing was
        /// typed. The setter also writes the text into the field and enables Done when either name
        /// is non-empty.
        /// </summary>
        string CurrentName
        {
            get
            {
                return string.IsNullOrEmpty(_currentName) ? _defaultName : _currentName;
            }
            set
            {
                _currentName = value;
                _nameField.text = _currentName;
                _doneButton.interactable = !string.IsNullOrEmpty(_currentName) || !string.IsNullOrEmpty(_defaultName);
            }
        }

        public void Init()
        {
            IsModal = true;

            _title.SetText(Locale.TryGet("name_dialog_title"));

            string name = SocialManager.Instance.GetUserName(SocialPlatform.Facebook);
            if(string.IsNullOrEmpty(name))
            {
                name = SocialManager.Instance.GetUserName(SocialPlatform.GooglePlus);
            }
            if(string.IsNullOrEmpty(name))
            {
                name = SocialManager.Instance.GetUserName(SocialPlatform.Mobile);
            }
                
            if(string.IsNullOrEmpty(name))
            {
                name = _logic.Data.self.player.name;
            }

            // When no source gives a name, the localized default is only shown as the placeholder.
            // _defaultName stays unset and the Done button is left as it was.
            if(string.IsNullOrEmpty(name))
            {
                name = Locale.TryGet("name_dialog_default_name");
            }
            else
            {
                // Keeps at most _maxNameLength characters, e.g. a 20-character name is cut to its
                // first 16.
                name = name.Substring(0, Mathf.Min(name.Length, _maxNameLength));
                _defaultName = name; 

                _doneButton.interactable = !string.IsNullOrEmpty(CurrentName);
            }

            _nameField.characterLimit = _maxNameLength;

            _placeholder.text = name;

            StartCoroutine(BlinkPlaceholder());
        }

        public void OnDoneClicked()
        {
            // Trimming goes through the setter, which writes it back into the field. Input that
            // trims to empty makes CurrentName return _defaultName.
            CurrentName = CurrentName.Trim();

            if(string.IsNullOrEmpty(CurrentName))
            {
                return;
            }

            _logic.Commands.SetPlayerName(CurrentName, false);
            Close();
        }
        
        public void OnChanged()
        {
            // Filtered text is written back into the field through the setter.
            CurrentName = CharsValidator.RemoveNonCharacters(_nameField.text);

            // hack to update current caret position
            var lineType = _nameField.lineType;
            // Switching lineType away and back, with SetAllDirty in between, forces a text
            // rebuild. The original lineType is then restored.
            _nameField.lineType = InputField.LineType.MultiLineSubmit;
            _nameField.textComponent.SetAllDirty();
            _nameField.lineType = lineType;
        }

        private void UpdateDialogPosition(bool isSoftKeyboardVisible)
        {
            // With the keyboard visible, anchors and pivot move to top-center (0.5, 1), so the
            // dialog hangs from the top edge. Otherwise it is centered at (0.5, 0.5).
            var anchor = isSoftKeyboardVisible ? new Vector2(0.5f, 1) : Vector2.one * 0.5f;
            _dialog.anchorMax = _dialog.anchorMin = _dialog.pivot = anchor;
        }

        IEnumerator BlinkPlaceholder()
        {
            float blinkTime = 0.5f;
            var placeholderColor1 = new Color(193f / 255, 193f / 255, 193f / 255);
            var placeholderColor2 = new Color(1, 1, 1);

            float timePass = 0f;
            // Fades from gray to white over 0.5 s, swaps the two colors and fades back, for as
            // long as the coroutine runs. Color.Lerp clamps the ratio, which can pass 1 on the
            // last frame of a half-cycle.
            while(true)
            {
                timePass += Time.deltaTime;
                _placeholder.color = Color.Lerp(placeholderColor1, placeholderColor2, timePass / blinkTime);

                if(timePass > blinkTime)
                {
                    var tmp = placeholderColor1;
                    placeholderColor1 = placeholderColor2;
                    placeholderColor2 = tmp;

                    timePass = 0f;
                }
                yield return null;
            }
        }

        void Update()
        {
            // detecting opening and closing of virtual keyboard on mobile platform
            if(TouchScreenKeyboard.visible != _prevKeyboardState)
            {
                UpdateDialogPosition(TouchScreenKeyboard.visible);
                // Storing the state means the dialog is repositioned only once per change of
                // keyboard visibility.
                _prevKeyboardState = TouchScreenKeyboard.visible;
            }
        }
    }
}
