/*
 * Keeps the layout element's minimum width equal to the Text's preferred width plus padding, in
 * edit mode too. It recomputes on enable and whenever the Text's layout is marked dirty. Unlike
 * TextSizeFitter, it does not resize the RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    [RequireComponent(typeof(LayoutElement))]
    [ExecuteInEditMode]
    public class TextWidthFitter : MonoBehaviour
    {
        #region Editor fields

        [SerializeField]
        private Text _text;

        [SerializeField]
        private float _padding;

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

        private void OnTextLayoutChange()
        {
            _layoutElement.minWidth = _text.preferredWidth + _padding;
        }
    }
}
