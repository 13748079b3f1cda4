/*
 * Handler contract for click-outside events, which carry pointer data.
 */
using UnityEngine.EventSystems;

namespace Elravan.EventSystems {
    public interface IClickOutsideHandler : IEventSystemHandler {
        void OnClickOutside(PointerEventData eventData);
    }
}
