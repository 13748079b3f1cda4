// Stand-in for the Facebook Unity SDK's FB: nothing reaches Facebook. App events go to the log, and
// a Graph API call answers with an error result.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static void LogAppEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters)
        {
            var text = "Facebook app event (stand-in, nothing sent): " + logEvent;
            if (valueToSum.HasValue)
            {
                text += " " + valueToSum.Value;
            }
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    text += ", " + parameter.Key + "=" + parameter.Value;
                }
            }
            Debug.Log(text);
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
        {
            if (callback != null)
            {
                callback(new GraphResult("Facebook is not available: " + method + " " + query));
            }
        }
    }
}
