using UnityEngine;
using UnityEngine.EventSystems;

namespace Elravan.EventSystems {
    /// <summary>
    /// The scene's input module: keeps the object last clicked and the one under the pointer, and,
    /// while a clickable object is named, lets taps reach only that object and what lies under it.
    /// </summary>
    public class ExtendedInputModule : BaseInputModule, IExtendedInputModule {
        private GameObject _clickedObject;
        private GameObject _currentRaycastObject;
        private string _clickableObject;

        public void SetClickedObject(GameObject clickedObject) {
            _clickedObject = clickedObject;
        }

        public void SetClickableObject(string o) {
            _clickableObject = o;
        }

        public GameObject GetPointerCurrentRaycastObject() {
            return _currentRaycastObject;
        }

        public override void ProcessTap(GameObject target) {
            _currentRaycastObject = target;
            if (!IsClickable(target)) {
                return;
            }
            base.ProcessTap(target);
            SetClickedObject(target);
        }

        private bool IsClickable(GameObject target) {
            if (string.IsNullOrEmpty(_clickableObject)) {
                return true;
            }
            for (Transform t = target.transform; t != null; t = t.parent) {
                if (t.name == _clickableObject) {
                    return true;
                }
            }
            return false;
        }
    }
}
