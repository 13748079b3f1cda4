/*
 * Handler contract for touch-end events; the handler receives no event data.
 */
using UnityEngine.EventSystems;

public interface ITouchEndHandler : IEventSystemHandler{
    void OnTouchEnd();
}
