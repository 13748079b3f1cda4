// Stand-in for Unity's UnityEngine.UI.InputField: holds the text typed (a host sets it), within the
// character limit, and shows it in its text component.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public enum LineType
        {
            SingleLine = 0,
            MultiLineSubmit = 1,
            MultiLineNewline = 2
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        private string _text = "";

        [SerializeField]
        private Text m_TextComponent;

        public Text textComponent
        {
            get { return m_TextComponent; }
            set { m_TextComponent = value; }
        }

        public int characterLimit { get; set; }

        public LineType lineType { get; set; }

        public OnChangeEvent onValueChange { get; set; } = new OnChangeEvent();

        public string text
        {
            get { return _text; }
            set
            {
                var v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit)
                    v = v.Substring(0, characterLimit);
                if (v == _text)
                    return;
                _text = v;
                if (textComponent != null)
                    textComponent.text = v;
                onValueChange.Invoke(v);
            }
        }

        // There is no keyboard here to focus.
        public void ActivateInputField()
        {
        }
    }
}
