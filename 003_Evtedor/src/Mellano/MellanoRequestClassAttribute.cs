using System;

namespace Evtedor.Mellano
{
    /// <summary>
    /// The name a request is wrapped in when it is sent: {"name": body}.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MellanoRequestClassAttribute : Attribute
    {
        public MellanoRequestClassAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// The name given on the type or the nearest base type that has one.
        /// </summary>
        public static string GetRequestName(Type type)
        {
            var attribute = (MellanoRequestClassAttribute)GetCustomAttribute(type, typeof(MellanoRequestClassAttribute), true);
            if (attribute == null)
            {
                throw new ArgumentException("No request name on " + type.Name);
            }
            return attribute.Name;
        }
    }
}
