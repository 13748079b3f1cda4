namespace Elravan.Server
{
    /// <summary>
    /// Set once for all requests (HttpRequest.SetCommonHandler); hears every failed request before
    /// its own Error handlers do.
    /// </summary>
    public interface IHttpRequestHandler
    {
        void OnRequestError(HttpRequest request);
    }
}
