/*
 * Defines the JSON shapes exchanged with the chat server: a typed envelope carrying a parameter
 * map, and a user record. The JsonName attributes fix the wire field names.
 */
using System;
using System.Collections.Generic;
using JsonFx.Json;

namespace Evtedor.Chat
{
    public class ServerMessage
    {
        public ServerMessage()
        {
            Id = -1;
        }

        public ServerMessage(ServerMessageType type)
        {
            Type = type;
            // Each typed message takes the next value of one static counter shared by all
            // instances, so ids run 0, 1, 2 and so on.
            Id = _packegeId;
            _packegeId++;
            Params = new Dictionary<string, object>();
        }

        static int _packegeId;

        [JsonName("params")]
        public Dictionary<string, object> Params { get; set; }

        [JsonName("id")]
        public int Id { get; private set; }

        [JsonName("type")]
        public ServerMessageType Type { get; private set; }
    }

    public class ChatUser
    {
        public ChatUser()
        {
        
        }

        [JsonName("name")]
        public string Name { get; set; }

        [JsonName("userId")]
        public string UserId { get; set; }

        [JsonName("mapId")]
        public string MapId { get; set; }
    }
}
