namespace Elravan.Server
{
    /// <summary>
    /// One field of a request's form body.
    /// </summary>
    public interface IHttpField
    {
        string Name { get; }
        string Value { get; }
    }
}
