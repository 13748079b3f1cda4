// Stand-in for the analytics service the client's Mellano code posts to: each request is
// {"<request name>": {...}}; it records them, and answers get_distinct_id with an id it makes
// (the same one again for the same app user).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace LocalServer
{
    public class Analytics
    {
        private readonly Dictionary<string, string> _distinctIds = new Dictionary<string, string>();

        public readonly List<KeyValuePair<string, JsonNode>> Events = new List<KeyValuePair<string, JsonNode>>();

        public JsonNode Track(string body)
        {
            var request = JsonNode.Parse(body).AsObject().First();
            lock (Events)
            {
                Events.Add(new KeyValuePair<string, JsonNode>(request.Key, request.Value?.DeepClone()));
                if (request.Key != "get_distinct_id")
                {
                    return new JsonObject { ["status"] = "ok" };
                }
                var user = (string)request.Value?["app_user_id"] ?? "";
                string id;
                if (!_distinctIds.TryGetValue(user, out id))
                {
                    _distinctIds[user] = id = Guid.NewGuid().ToString("N");
                }
                return new JsonObject { ["distinct_id"] = id };
            }
        }
    }
}
