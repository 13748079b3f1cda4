// Stand-in for Unity's UnityEngine.UI.Text: keeps its text and style; sizes are estimated from the
// font size, since nothing is rendered.
using System;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private string _text = "";

        public virtual string text
        {
            get { return _text; }
            set { _text = value ?? ""; }
        }

        public int fontSize { get; set; } = 14;

        public TextAnchor alignment { get; set; }

        public bool supportRichText { get; set; } = true;

        public bool resizeTextForBestFit { get; set; }

        public virtual float preferredWidth
        {
            get { return _text.Split('\n').Max(line => line.Length) * fontSize * 0.5f; }
        }

        public virtual float preferredHeight
        {
            get { return _text.Split('\n').Length * fontSize; }
        }

        public TextGenerator cachedTextGenerator
        {
            get { return new TextGenerator(_text); }
        }

        /// <summary>
        /// Never keeps or calls the action, unlike Unity, which calls it whenever the text's layout
        /// turns dirty.
        /// </summary>
        public void RegisterDirtyLayoutCallback(Events.UnityAction action)
        {
        }

        public void UnregisterDirtyLayoutCallback(Events.UnityAction action)
        {
        }
    }
}
