/*
 * The HTTP method a web request is created with.
 */
namespace Elravan.Network.WebRequestBridge
{
    public enum RequestType
    {
        GET,
        POST
    }
}
