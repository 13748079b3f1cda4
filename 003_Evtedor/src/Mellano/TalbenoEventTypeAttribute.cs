using System;

namespace Evtedor.Mellano
{
    /// <summary>
    /// The event code a tracked request goes out with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class TalbenoEventTypeAttribute : Attribute
    {
        public TalbenoEventTypeAttribute(MellanoEventType eventType)
        {
            EventType = eventType;
        }

        public MellanoEventType EventType { get; private set; }

        /// <summary>
        /// The code of a request type; a type without the attribute throws, since it can't be sent.
        /// </summary>
        public static MellanoEventType GetEventId(Type type)
        {
            var attribute = (TalbenoEventTypeAttribute)GetCustomAttribute(type, typeof(TalbenoEventTypeAttribute));
            if (attribute == null)
            {
                throw new ArgumentException("No event type on " + type.Name);
            }
            return attribute.EventType;
        }
    }
}
