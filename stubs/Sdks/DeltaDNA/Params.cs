// Stand-in for DeltaDNA's Params: named values of an event, in the order they were added; a name
// added again keeps its place and takes the new value.
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace DeltaDNA
{
    /// <summary>
    /// Keeps names in first-added order beside a name-to-value map; ToString writes name: value
    /// pairs in that order, lists in brackets, recursively.
    /// </summary>
    public class Params
    {
        private readonly List<string> _names = new List<string>();
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Params AddParam(string name, object value)
        {
            if (!_values.ContainsKey(name))
            {
                _names.Add(name);
            }
            _values[name] = value;
            return this;
        }

        public override string ToString()
        {
            var text = new StringBuilder("{");
            for (int i = 0; i < _names.Count; i++)
            {
                if (i > 0)
                {
                    text.Append(", ");
                }
                text.Append(_names[i]).Append(": ");
                Write(text, _values[_names[i]]);
            }
            return text.Append("}").ToString();
        }

        private static void Write(StringBuilder text, object value)
        {
            var list = value as IList;
            if (list == null)
            {
                text.Append(value);
                return;
            }
            text.Append("[");
            for (int i = 0; i < list.Count; i++)
            {
                if (i > 0)
                {
                    text.Append(", ");
                }
                Write(text, list[i]);
            }
            text.Append("]");
        }
    }
}
