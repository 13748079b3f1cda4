/*
 * Contract for an input module that records clicked and clickable objects and reports the
 * pointer's raycast target.
 */
using UnityEngine;

namespace Elravan.EventSystems {
    public interface IExtendedInputModule {
        void SetClickedObject(GameObject clickedObject);
        void SetClickableObject(string o);
        GameObject GetPointerCurrentRaycastObject();
    }
}
