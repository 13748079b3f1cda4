/*
 * Wraps a Unity InputField so that a settable regex strips unwanted characters as the user types,
 * and raises Changed with the resulting text. Until SetAllowedChars is called, every change passes
 * through unfiltered.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    /// <summary>
    /// A text input that drops the characters a pattern matches and reports each change.
    /// </summary>
    public class CustomInputField : MonoBehaviour
    {
        [SerializeField]
        private InputField _input = null;

        private Regex _removedChars;

        public event Action<string> Changed;

        public string Text
        {
            get { return _input.text; }
            set { _input.text = value; }
        }

        private void Awake()
        {
            _input.onValueChange.AddListener(OnValueChange);
        }

        /// <summary>Characters that match the pattern (such as "[^0-9]") are removed as typed.</summary>
        public void SetAllowedChars(string removedPattern)
        {
            _removedChars = new Regex(removedPattern);
        }

        public void SetFocus()
        {
            _input.ActivateInputField();
        }

        private void OnValueChange(string value)
        {
            if (_removedChars != null)
            {
                // With "[^0-9]", typing "12a" gives "12".
                string allowed = _removedChars.Replace(value, string.Empty);
                if (allowed != value)
                {
                    // Writing the stripped text back raises this handler again, and that second
                    // pass reports it. So Changed is raised only with text the pattern leaves
                    // unchanged.
                    _input.text = allowed;
                    return;
                }
            }
            if (Changed != null)
            {
                Changed(value);
            }
        }
    }
}
