/*
 * Sizes a layout element to its Text's preferred size plus padding, in edit mode as well as at
 * runtime. It recomputes once on enable and again each time the Text's layout is marked dirty, and
 * it stops listening on disable. _text must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    [ExecuteInEditMode]
    [RequireComponent(typeof (LayoutElement))]
    public class TextSizeFitter : MonoBehaviour
    {
        #region Editor fields

        [SerializeField]
        private Text _text;

        [SerializeField]
        private Vector2 _padding;

        [SerializeField]
        private bool _fitWidth;
        [SerializeField]
        private bool _fitHeight;
        #endregion

        private LayoutElement _layoutElement;

        private void OnEnable()
        {
            if (_layoutElement == null)
            {
                _layoutElement = GetComponent<LayoutElement>();
            }
            OnTextLayoutChange();
            _text.RegisterDirtyLayoutCallback(OnTextLayoutChange);
        }

        private void OnDisable()
        {
            _text.UnregisterDirtyLayoutCallback(OnTextLayoutChange);
        }

        /// <summary>
        /// Width takes priority: with both flags set, only the width is fitted. For example, a
        /// preferred width of 120 and padding.x of 20 give a minimum width of 140, which is also
        /// written to the rect's width.
        /// </summary>
        private void OnTextLayoutChange()
        {
            var rectTransform = (RectTransform)_layoutElement.transform;
            if (_fitWidth)
            {
                _layoutElement.minWidth = _text.preferredWidth + _padding.x;
                rectTransform.sizeDelta = new Vector2(_layoutElement.minWidth, rectTransform.sizeDelta.y);
            }
            else if (_fitHeight)
            {
                _layoutElement.minHeight = _text.preferredHeight + _padding.y;
                rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, _layoutElement.minHeight);
            }
        }
    }
}
