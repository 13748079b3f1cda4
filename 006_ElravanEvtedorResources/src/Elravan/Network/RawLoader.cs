namespace Elravan.Network
{
    /// <summary>
    /// A loader whose answer is used as it came: Bytes or RawData.
    /// </summary>
    public class RawLoader : RequestLoader
    {
        public RawLoader(string name = "raw") : base(name)
        {
        }
    }
}
