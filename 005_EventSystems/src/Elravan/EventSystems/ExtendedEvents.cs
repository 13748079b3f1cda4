/*
 * Exposes three delegates that Unity's ExecuteEvents can use to deliver zoom, click-outside and
 * touch-end events to matching handlers. Each property returns a private adapter that receives the
 * generic BaseEventData and calls the handler's method. The zoom and click-outside adapters cast
 * the data to their expected subclass with ValidateEventData before passing it on.
 */
using UnityEngine.EventSystems;

namespace Elravan.EventSystems {
    public static class ExtendedEvents {
        public static ExecuteEvents.EventFunction<IZoomHandler> ZoomEventHandler
        {
            get { return ExecuteZoom; }
        }
        public static ExecuteEvents.EventFunction<IClickOutsideHandler> ClickOutsideEventHandler
        {
            get { return ExecuteClickOutside; }
        }
        public static ExecuteEvents.EventFunction<ITouchEndHandler> TouchEndEventHandler
        {
            get { return ExecuteTouchEnded; }
        }

        private static void ExecuteClickOutside(IClickOutsideHandler handler, BaseEventData eventData) {
            handler.OnClickOutside(ExecuteEvents.ValidateEventData<PointerEventData>(eventData));
        }
        private static void ExecuteZoom(IZoomHandler handler, BaseEventData eventData) {
            handler.OnZooming(ExecuteEvents.ValidateEventData<ZoomEventData>(eventData));            
        }
        /// <summary>
        /// Touch-end handlers take no arguments, so the event data passed in is ignored here.
        /// </summary>
        private static void ExecuteTouchEnded(ITouchEndHandler handler, BaseEventData eventData) {
            handler.OnTouchEnd();            
        }
    }
}
