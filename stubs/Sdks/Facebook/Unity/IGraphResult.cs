// Stand-in for the Facebook Unity SDK's Graph API result.
namespace Facebook.Unity
{
    public interface IGraphResult : IResult
    {
    }
}
