// Stand-in for the Facebook Unity SDK's Graph API result: here always an error, since no call
// reaches Facebook.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public class GraphResult : IGraphResult
    {
        public GraphResult(string error)
        {
            Error = error;
        }

        public string Error { get; private set; }

        public IDictionary<string, object> ResultDictionary
        {
            get { return null; }
        }

        public string RawResult
        {
            get { return null; }
        }
    }
}
