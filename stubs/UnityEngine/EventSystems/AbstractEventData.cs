// Stand-in for Unity's UnityEngine.EventSystems.AbstractEventData: an event that can be used up.
namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
        protected bool m_Used;

        public virtual void Use()
        {
            m_Used = true;
        }
    }
}
