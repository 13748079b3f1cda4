// Stand-in for the game's server: one player as the server keeps it (session, world state, the
// batches it took in order, the services queued for it, the lock another player holds on its map).
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace LocalServer
{
    public class Player
    {
        public string UserId;
        public string SessionId;
        public string MapId;
        public string ClanId;
        public JsonObject State;

        /// <summary>Every batch item taken, in the order it came.</summary>
        public readonly List<JsonObject> Commands = new List<JsonObject>();
        /// <summary>Every server command run, in the order it came.</summary>
        public readonly List<JsonObject> ServerCommands = new List<JsonObject>();
        public readonly HashSet<string> TakenKeys = new HashSet<string>();
        public readonly List<JsonObject> PendingServices = new List<JsonObject>();

        public string LockedBy;
        public long LockedUntil;

        public JsonObject Self
        {
            get { return State["self"] as JsonObject; }
        }

        public JsonObject Profile
        {
            get { return Self != null ? Self["player"] as JsonObject : null; }
        }

        public string Name
        {
            get { return Profile != null && Profile["name"] != null ? (string)Profile["name"] : UserId; }
        }

        public JsonArray TakeServices()
        {
            var services = new JsonArray();
            foreach (var service in PendingServices)
            {
                services.Add(service);
            }
            PendingServices.Clear();
            return services;
        }
    }
}
