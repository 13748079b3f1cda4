namespace Elravan.Common
{
    /// <summary>
    /// Two values kept together; filled with an object initializer.
    /// </summary>
    public class Pair<TKey, TValue>
    {
        public TKey Key { get; set; }
        public TValue Value { get; set; }
    }
}
