// Stand-in for the Facebook SDK 6 entry point (FB in the global namespace): sign-in is not rebuilt,
// so the SDK is never initialized and a call (a login too) answers with an error result.
using Facebook;

public static class FB
{
    internal const string NotAvailable = "Facebook is not available";

    public static bool IsInitialized
    {
        get { return false; }
    }

    public static string UserId
    {
        get { return ""; }
    }

    public static void Login(string scope, FacebookDelegate callback)
    {
        if (callback != null)
        {
            callback(new FBResult(null, NotAvailable));
        }
    }

    public static void GetDeepLink(FacebookDelegate callback)
    {
        if (callback != null)
        {
            callback(new FBResult(null, NotAvailable));
        }
    }

    /// <summary>
    /// Base of the per-platform loaders, each naming the Facebook implementation it supplies.
    /// </summary>
    public abstract class CompiledFacebookLoader
    {
        protected abstract IFacebook fb { get; }
    }
}
