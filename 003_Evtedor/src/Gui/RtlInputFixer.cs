using System.Linq;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    /// <summary>
    /// For right-to-left locales, shows the text typed into the input field with its characters
    /// reversed, so it reads from the right; the field's own text keeps the typed order.
    /// </summary>
    [RequireComponent(typeof(InputField))]
    public class RtlInputFixer : MonoBehaviour
    {
        private InputField _inputField;
        private string _shownText;

        private void Awake()
        {
            _inputField = GetComponent<InputField>();
        }

        private void LateUpdate()
        {
            if (!Locale.Current.RTL || _inputField.textComponent == null || _inputField.text == _shownText)
            {
                return;
            }
            _shownText = _inputField.text;
            _inputField.textComponent.text = new string(_shownText.Reverse().ToArray());
        }

        /// <summary>
        /// Forgets the text shown, so the field's current text is shown afresh on the next frame.
        /// </summary>
        public void Reset()
        {
            _shownText = null;
        }
    }
}
