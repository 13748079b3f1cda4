// Stand-in for the Facebook Unity SDK's callback type.
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
}
