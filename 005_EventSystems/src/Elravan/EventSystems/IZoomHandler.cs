/*
 * Handler contract for zoom events, which receive a ZoomEventData payload.
 */
using UnityEngine.EventSystems;

namespace Elravan.EventSystems {
    public interface IZoomHandler : IEventSystemHandler {
        void OnZooming(ZoomEventData eventData);
    }
   
}
