// Stand-in for the game's server: the clan war's commands (its stages, attacks, end and reward).
using System.Text.Json.Nodes;

namespace LocalServer
{
    public partial class Clans
    {
        /// <summary>Runs a war command; answers the reason when it is refused, null when done, "UnknownCommand" when it is no war command.</summary>
        private string RunWar(Player player, JsonObject clan, string role, string name, JsonArray args, JsonNode defs)
        {
            return "UnknownCommand";
        }
    }
}
