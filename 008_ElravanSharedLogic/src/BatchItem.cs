/*
 * One recorded command with its id, time, name, parameters, hash and optional change description,
 * mapped to JSON keys for JsonFx and able to write its own JSON text.
 */
using JsonFx.Json;

namespace Elravan.SharedLogic
{
    public class BatchItem
    {
        [JsonName("id")]
        public readonly int CommandId;

        [JsonName("time")]
        public readonly long CommandTime;

        [JsonName("name")]
        public readonly string CommandName;

        [JsonName("params")]
        public readonly string CommandParams;

        [JsonName("changesDescription")]
        public readonly string ChangesDescription;

        [JsonName("hash")]
        public readonly int Hash;

        /// <summary>
        /// Empty constructor for JSON deserialization, such as when BatchStorage reads a BatchItem
        /// array back from storage.
        /// </summary>
        public BatchItem()
        {
        }

        public BatchItem(int commandId, long commandTime, string commandName, string commandParams, int hash, string changesDescription)
        {
            CommandId = commandId;
            CommandTime = commandTime;
            CommandName = commandName;
            CommandParams = commandParams;
            ChangesDescription = changesDescription;
            Hash = hash;
        }

        public string ToJson(bool includeChangeDescription)
        {
            string changesDescriptionJsonPart = includeChangeDescription ? ",\"changesDescription\":" + JsonWriter.Serialize(ChangesDescription) : string.Empty;
            // CommandParams goes in unquoted, so it must already be JSON; e.g. id 5, time 100,
            // name buy, params {"a":1}, hash 7 without description gives
            // {"id":5,"time":100,"name":"buy","params":{"a":1},"hash":7}.
            return string.Format("{{\"id\":{0},\"time\":{1},\"name\":{2},\"params\":{3},\"hash\":{4}{5}}}", CommandId, CommandTime, JsonWriter.Serialize(CommandName), CommandParams, Hash, changesDescriptionJsonPart);
        }
    }
}
