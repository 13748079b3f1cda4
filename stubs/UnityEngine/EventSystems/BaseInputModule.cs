// Stand-in for Unity's UnityEngine.EventSystems.BaseInputModule: no device input arrives here; a
// host's tap (EngineHost.Click) is handed to the scene's module as the object under the pointer.
namespace UnityEngine.EventSystems
{
    [RequireComponent(typeof(EventSystem))]
    public abstract class BaseInputModule : UIBehaviour
    {
        protected EventSystem eventSystem
        {
            get { return GetComponent<EventSystem>(); }
        }

        /// <summary>A tap on the object: pointer down, up and click, each to the nearest object up the
        /// hierarchy that handles it.</summary>
        public virtual void ProcessTap(GameObject target)
        {
            var data = new PointerEventData(eventSystem);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerClickHandler);
        }
    }
}
