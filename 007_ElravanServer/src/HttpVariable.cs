/*
 * A request field whose name and value are fixed when it is made.
 */
namespace Elravan.Server
{
    public class HttpVariable : IHttpField
    {
        public HttpVariable(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }
}
