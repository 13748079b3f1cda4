// Stand-in for the Facebook Unity SDK's call result: an error, or the answer raw and parsed.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }

        IDictionary<string, object> ResultDictionary { get; }

        string RawResult { get; }
    }
}
