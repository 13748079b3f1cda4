/*
 * For right-to-left locales, reverses the order of the lines that the Text wrapped on its own; in
 * other locales the component destroys itself at Awake. After each render, a changed text with no
 * explicit line breaks that wrapped into several lines is cut at each generated line's start. The
 * pieces are then reversed and rejoined with line feeds.
 */
using System.Collections.Generic;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    [RequireComponent(typeof(Text))]
    public class RtlLineBreakFixer : MonoBehaviour
    {
        private Text _text;
        private string _cachedString;
        private bool _enableNextUpdate;

        private void Awake()
        {
            if (!Locale.Current.RTL)
            {
                Destroy(this);
                return;
            }

            _text = GetComponent<Text>();
        }

        private void OnRenderObject()
        {
            // The cached string also holds the rewritten text, so the component's own change is
            // not processed again.
            if (_cachedString == _text.text)
            {
                return;
            }
            _cachedString = _text.text;

            var lines = _text.cachedTextGenerator.GetLinesArray();
            if (lines.Length <= 1)
            {
                return;
            }

            // Text with explicit line breaks, including the output of this method, is left as it
            // is.
            if (_text.text.Contains("\n"))
            {
                return;
            }

            var changedLines = new List<string>();
            
            for (var i = 0; i < lines.Length; i++)
            {
                var curr = lines[i];
                // Each line runs up to the next line's start, and the last line runs to the end.
                // For example, starts 0 and 12 in a 20-character text give pieces of 12 and 8
                // characters.
                var len = i != lines.Length - 1 ? lines[i + 1].startCharIdx - curr.startCharIdx
                : _text.text.Length - curr.startCharIdx;

                var temp = _text.text.Substring(curr.startCharIdx, len);
                changedLines.Add(temp);
            }
            changedLines.Reverse();

            var newString = string.Join("\n", changedLines.ToArray());
            _cachedString = newString;
            _text.text = newString;

            if (!_text.enabled)
                return;
            // The Text is switched off here and switched back on in the next Update.
            _text.enabled = false;
            _enableNextUpdate = true;
        }

        private void Update()
        {
            if (!_enableNextUpdate)
                return;
            _enableNextUpdate = false;
            _text.enabled = true;
        } 
    }
}
