/*
 * Pins an InputField's caret to a fixed height above its text. On selection it finds the text and
 * caret transforms and computes the target position. LateUpdate then moves the caret back to that
 * position whenever it has drifted.
 */
using Evtedor.Gui.Canvases;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

namespace Evtedor.Gui
{
    [RequireComponent(typeof(InputField))]
    public class InputCaretPosFixer : MonoBehaviour, ISelectHandler
    {
        [SerializeField]
        private float _fixOffset;

        private Vector3 _caretFixedPosition;

        private RectTransform _caretTransform;
        private RectTransform _textTransform;

        public void OnSelect(BaseEventData eventData)
        {
            var inputField = gameObject.GetComponent<InputField>();
            if (inputField != null)
            {
                _textTransform = _textTransform ?? (RectTransform)inputField.textComponent.transform;
                // The caret is looked up as a child named after this object plus " Input Caret";
                // if none exists, LateUpdate never acts.
                _caretTransform = _caretTransform ?? (RectTransform)transform.Find(gameObject.name + " Input Caret");

                var canvasScaler = FindObjectOfType<StaticCanvas>().GetComponent<CanvasScaler>();
                if (_textTransform != null)
                {
                    // The offset grows with screen height to the power 1.6: at 2160 pixels against
                    // a 1080 reference, the factor is 2^1.6, about 3.03. A StaticCanvas with a
                    // CanvasScaler must exist in the scene.
                    _caretFixedPosition = _textTransform.localPosition + (Vector3.up * _fixOffset * Mathf.Pow(Screen.height / canvasScaler.referenceResolution.y, 1.6f));
                }
            }
        }

        private void LateUpdate()
        {
            if (_caretTransform != null && _caretTransform.localPosition != _caretFixedPosition)
            {
                _caretTransform.anchoredPosition = _caretFixedPosition;
            }
        }
    }
}
