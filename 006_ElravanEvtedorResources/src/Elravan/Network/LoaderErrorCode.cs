namespace Elravan.Network
{
    /// <summary>
    /// Why a RequestLoader failed.
    /// </summary>
    public enum LoaderErrorCode
    {
        None,
        Cancelled,
        NetworkError,
        DESERIALIZATION_FAILURE
    }
}
