// Stand-in for the game's server: the clan carrier's commands (its items, heroes and factory).
using System.Text.Json.Nodes;

namespace LocalServer
{
    public partial class Clans
    {
        /// <summary>Runs a carrier command; answers the reason when it is refused, null when done, "UnknownCommand" when it is no carrier command.</summary>
        private string RunCarrier(Player player, JsonObject clan, string role, string name, JsonArray args, JsonNode defs)
        {
            switch (name)
            {
                case "collectFactoryResources":
                    // The carrier's factories' output since the last collection; a clan map from
                    // defs clanMap holds no factory.
                    Change(clan, new[] { "lastFactoryTime" }, World.Now());
                    return null;
            }
            return "UnknownCommand";
        }
    }
}
