/*
 * Data shape of one chat message as JsonFx reads and writes it; JsonName maps each property to its
 * lowercase JSON key.
 */
using System;
using UnityEngine;
using JsonFx.Json;
using System.Net.Sockets;
using Elravan.Audio;
using Elravan.Gui;
using Elravan.Locale;

namespace Evtedor.Chat
{
    public class ChatMessage
    {
        public ChatMessage() { }

        [JsonName("system")]
        public System.Boolean System { get; set; }

        [JsonName("name")]
        public System.String Name { get; set; }

        [JsonName("time")]
        public System.Int64 Time { get; set; }

        [JsonName("text")]
        public System.String Text { get; set; }

        [JsonName("userId")]
        public string UserId { get; set; }

        [JsonName("clanId")]
        public string ClanId { get; set; }

        [JsonName("mapId")]
        public string MapId { get; set; }

        /// <summary>
        /// Extra values carried with the message as a plain object array.
        /// </summary>
        [JsonName("args")]
        public System.Object[] args { get; set; }
    }
}
