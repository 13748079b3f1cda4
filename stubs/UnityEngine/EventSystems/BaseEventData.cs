// Stand-in for Unity's UnityEngine.EventSystems.BaseEventData.
namespace UnityEngine.EventSystems
{
    public class BaseEventData : AbstractEventData
    {
        /// <summary>
        /// A null event system gives a null module in this stub; Unity would throw.
        /// </summary>
        private readonly EventSystem _eventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            _eventSystem = eventSystem;
        }

        public BaseInputModule currentInputModule
        {
            get { return _eventSystem == null ? null : _eventSystem.currentInputModule; }
        }
    }
}
