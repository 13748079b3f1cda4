/*
 * Runs a chat client on top of ChatConnection. Init restores the saved viewed times and blocked
 * users, then creates a ChatConnecter game object once the player has a name. Connect picks a
 * host, opens a connection and routes incoming traffic to OnMessageReceived, which drives the
 * handshake: connected, then auth with the session id, then authComplete, then subscriptions to
 * the country channel and, if set, the clan channel. Non-system messages are kept per channel and
 * announced through events. Viewed times and blocked users are written to PlayerPrefs by Save and
 * read back by Load.
 */
using Elravan.Social;
using Elravan.SharedLogic;
using Elravan.Utils;
using Evtedor.Configuration;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evtedor.Chat
{

    public class ChatRoom 
    {
        /// <summary>
        /// Null until Connect and again after Disconnect; Send, Complain and Update do nothing
        /// while it is null.
        /// </summary>
        ChatConnection _connection;

        public ChatChannel CurrentChannel { get; private set; }


        string _userName;
        string _userId;
        string _sessionId;
        string _region;
        string _clanId;
        string _primaryMapId;

        ISharedLogic _sharedLogic;

        /// <summary>
        /// Per-channel history, created lazily by GetMessages; AddMessage trims each list to the
        /// newest _maxMessageCount entries.
        /// </summary>
        Dictionary<ChatChannel, List<ChatMessage>> _messages = new Dictionary<ChatChannel, List<ChatMessage>>();
        /// <summary>
        /// Time of the newest message the user has seen, per channel; a channel absent here reports
        /// zero new messages.
        /// </summary>
        Dictionary<ChatChannel, long> _channelViewedTime = new Dictionary<ChatChannel, long>();

        /// <summary>
        /// Entries are matched by UserId alone when unblocking and filtering.
        /// </summary>
        List<ChatUser> _blockedUsers = new List<ChatUser>();

        const int _maxMessageCount = 100;


        public bool IsAvailable { get; private set; }

        public bool IsAuthorized { get; private set; }

        public ChatRoom()
        {}

        public event Action<ChatChannel, ChatMessage> OnMessageRecieved;
        public event Action OnSystemMessageReceived;
        public event Action OnNewMessagesCountChanged;
        public event Action OnAuthComplete;
        public event Action OnDisconnected;
        public event Action<string, string> OnError;

        /// <summary>
        /// Соединить чат.
        /// </summary>
        public void Connect(string url, int port, string userName, string sessionId, string region, string clanId, string userId, string primryMapId)
        {
            _primaryMapId = primryMapId;
            _userId = userId;
            _primaryMapId = primryMapId;
            _userName = userName;
            _sessionId = sessionId;
            _region = region;
            _clanId = clanId;

            // A fresh connection is created on every call; Reconnect runs Disconnect first, so the
            // previous one is already unhooked.
            _connection = new ChatConnection();
            _connection.ConnectToChat(url, port);
            // This subscription is the only route from the connection to OnMessageReceived;
            // Disconnect removes it.
            _connection.MessageReceived += OnMessageReceived;
        }

        public void SetClanId(string clanId)
        {
            _clanId = clanId;

            // With a null or empty id the value is only stored and nothing is sent. With an id,
            // _connection is used without a null check, so Connect must have run.
            if (!string.IsNullOrEmpty(_clanId))
            {
                var subscribeMessage = new ServerMessage(ServerMessageType.subscribe);
                subscribeMessage.Params.Add("channelName", ChatChannel.clan);
                subscribeMessage.Params.Add("channelId", _clanId);
                _connection.Send(subscribeMessage); 
            }
        }

        /// <summary>
        /// Dispatches on Type through separate if blocks; a message has one Type, so at most one
        /// block runs.
        /// </summary>
        void OnMessageReceived(ServerMessage serverMessage)
        {
            if (serverMessage.Type == ServerMessageType.connected)
            {
                // Answers the server's connected notice with the session id; authComplete is the
                // reply handled below.
                var authMessage = new ServerMessage(ServerMessageType.auth);
                authMessage.Params.Add("sessionId", _sessionId);
                _connection.Send(authMessage); 
            }
            if (serverMessage.Type == ServerMessageType.authComplete)
            {
                var subscribeMessage = new ServerMessage(ServerMessageType.subscribe);
                // The country channel is keyed by the player's region, the clan channel by the
                // clan id.
                subscribeMessage.Params.Add("channelName", ChatChannel.country);
                subscribeMessage.Params.Add("channelId", _region);
                _connection.Send(subscribeMessage);

                if (!string.IsNullOrEmpty(_clanId))
                {
                    var _subscribeMessage = new ServerMessage(ServerMessageType.subscribe);
                    _subscribeMessage.Params.Add("channelName", ChatChannel.clan);
                    _subscribeMessage.Params.Add("channelId", _clanId);
                    _connection.Send(_subscribeMessage);
                }

                // Empties the clan history, so it holds only messages received after this
                // subscription.
                GetMessages(ChatChannel.clan).Clear();

                // Set before OnAuthComplete fires, so handlers already see the room as authorized.
                IsAuthorized = true;

                if (OnAuthComplete != null)
                    OnAuthComplete.Invoke();
            }
            if (serverMessage.Type == ServerMessageType.message)
            {
                // The payload arrives as a generic JSON object; writing it back to JSON and
                // reading it again yields a typed ChatMessage.
                ChatMessage msg = JsonFx.Json.JsonReader.Deserialize<ChatMessage>(JsonFx.Json.JsonWriter.Serialize(serverMessage.Params["message"]));
                // Parsing ignores case, so "Clan" and "clan" both give ChatChannel.clan; an
                // unknown name makes Enum.Parse throw.
                ChatChannel chnl = (ChatChannel)System.Enum.Parse(typeof(ChatChannel), serverMessage.Params["channelName"].ToString(), true);

                // System messages are not stored; only a payload-free event is raised.
                if (msg.System)
                {
                    if (OnSystemMessageReceived != null)
                        OnSystemMessageReceived.Invoke();
                }
                else
                    AddMessage(chnl, msg);
            }
            if(serverMessage.Type == ServerMessageType.disconnected)
            {
                // Also reached through the message Disconnect builds locally, not only from the
                // server.
                IsAuthorized = false;
                if (OnDisconnected != null)
                    OnDisconnected.Invoke();
            }
            if(serverMessage.Type == ServerMessageType.error)
            {
                string code = null;
                // Each value is null when its key is missing or holds something other than a
                // string.
                if (serverMessage.Params.ContainsKey("code"))
                    code = serverMessage.Params["code"] as string;

                string message = null;
                if (serverMessage.Params.ContainsKey("message"))
                    message = serverMessage.Params["message"] as string;
           
                if (OnError != null)
                    OnError.Invoke(code, message);
            }
        }

        void AddMessage(ChatChannel chnl, ChatMessage msg)
        {
            List<ChatMessage> channelMessages = GetMessages(chnl);

            channelMessages.Add(msg);

            // Example: with 101 stored messages, RemoveRange(0, 1) drops the oldest one and leaves
            // 100.
            if (channelMessages.Count > _maxMessageCount)
                channelMessages.RemoveRange(0, channelMessages.Count - _maxMessageCount);

            if (OnMessageRecieved != null)
                OnMessageRecieved.Invoke(chnl, msg);

            if (OnNewMessagesCountChanged != null)
                OnNewMessagesCountChanged.Invoke();
        }

        /// <summary>
        /// Never returns null, and it hands back the stored list itself, so callers that modify it
        /// change the history.
        /// </summary>
        List<ChatMessage> GetMessages(ChatChannel chatChannel)
        {
            if (!_messages.ContainsKey(chatChannel))
                _messages[chatChannel] = new List<ChatMessage>();

            return _messages[chatChannel];
        }

        public void Disconnect()
        {
            if (_connection != null)
            {
                _connection.MessageReceived -= OnMessageReceived;
                _connection.Disconnect();    
            }

            // Feeds a disconnected message through the normal handler, so IsAuthorized becomes
            // false and OnDisconnected fires even when no connection existed.
            _connection = null;
            OnMessageReceived(new ServerMessage(ServerMessageType.disconnected));
        }

        public void Send(string textMsg, ChatChannel channel)
        {
            if (_connection != null)
            {
                var message = new ServerMessage(ServerMessageType.post);
                message.Params.Add("channelName", channel);
                // Channels other than clan and country are posted without a channelId.
                if (channel == ChatChannel.clan)
                    message.Params.Add("channelId", _clanId);
                else if(channel == ChatChannel.country)
                    message.Params.Add("channelId", _region);
                // Sender fields come from the values saved by the last Connect call, not from the
                // current player data.
                var msg = new ChatMessage();
                msg.Name = _userName;
                msg.Text = textMsg;
                msg.UserId = _userId;
                msg.ClanId = _clanId;
                msg.MapId = _primaryMapId;
                message.Params.Add("message", msg);
                _connection.Send(message);
            }
        }

        public void Complain(string userId, ChatChannel channel)
        {
            if (_connection != null)
            {
                var message = new ServerMessage(ServerMessageType.complaint);
                message.Params.Add("channelName", channel);
                if (channel == ChatChannel.clan)
                    message.Params.Add("channelId", _clanId);
                else if (channel == ChatChannel.country)
                    message.Params.Add("channelId", _region);
                message.Params.Add("userId", userId);
                _connection.Send(message);

                // The statistics event is sent only when a complaint was actually sent to the
                // server.
                var evnt = MellanoStats.CreateEvent<ChatComplaintEvent>();
                evnt.UserId = userId;
                MellanoStats.SendEvent(evnt);
            }
        }

        public void Update()
        {
            // Pulls received traffic from the connection; before Connect and after Disconnect this
            // does nothing.
            if (_connection != null)
                _connection.RecieveMessages();
        }

        public void SetChannelViewed(ChatChannel chatChannel)
        {
            var lastMessage = GetMessages(chatChannel).LastOrDefault();
            // On an empty channel the viewed time stays as it was and no event fires.
            if (lastMessage == null)
                return;

            _channelViewedTime[chatChannel] = lastMessage.Time;
            Save();

            if (OnNewMessagesCountChanged != null)
                OnNewMessagesCountChanged.Invoke();
        }

        public int  NewMessagesCount(ChatChannel chatChannel)
        {
            if (!_channelViewedTime.ContainsKey(chatChannel))
                return 0;


            var viewedTime = _channelViewedTime[chatChannel];
            var messages = GetMessages(chatChannel);

            var newMessagesCount = 0;

            // Walks from newest to oldest and stops at the first message not newer than the viewed
            // time, so it assumes list order follows Time. Example: viewed time 50 and messages at
            // 40, 60 and 70, where 60 is the player's own, gives 1.
            for (int i = messages.Count - 1; i >= 0; i--)
            {
                var message = messages[i];
                if (message.Time <= viewedTime)
                    break;

                // The player's own messages never count as new.
                if (message.UserId != _sharedLogic.Data.self.userId)
                    newMessagesCount++;
            }

            return newMessagesCount;
        }

        ChatUser GetChatUser(ChatMessage message)
        {
            var chatUser = new ChatUser();
            chatUser.Name = message.Name;
            chatUser.UserId = message.UserId;
            chatUser.MapId = message.MapId;
            return chatUser;
        }

        public void BlockUser(ChatMessage message)
        {
            // Stores a name, id and map snapshot taken from the message, so the blocked-users list
            // can show who was blocked.
            _blockedUsers.Add(GetChatUser(message));
            Save();

            var newEvt = MellanoStats.CreateEvent<ChatHideEvent>();
            newEvt.UserId = message.UserId;
            // The statistics event reports the channel currently selected, not the one the message
            // came from.
            newEvt.ChatId = CurrentChannel.ToString();
            MellanoStats.SendEvent(newEvt);
        }

        public void UnblockUser(ChatUser user)
        {
            _blockedUsers.RemoveAll(chatUser => chatUser.UserId == user.UserId);
            Save();
        }

        public bool IsMessageBlocked(ChatChannel chatChannel, ChatMessage message)
        {
            // Clan messages are never hidden, even when their sender is blocked.
            if (chatChannel == ChatChannel.clan)
                return false;
            
            return _blockedUsers.Exists(user => user.UserId == message.UserId);
        }

        public List<ChatUser> GetBlockedUsers()
        {
            // Returns the live list, which Load replaces with a new one, so a list fetched earlier
            // can fall out of date.
            return _blockedUsers;
        }

        public List<ChatMessage> GetFilteredMessages(ChatChannel chatChannel, int maxCount)
        {
            var messages = GetMessages(chatChannel);
            // Works on a copy, so filtering and trimming leave the stored history intact.
            messages = new List<ChatMessage>(messages);

            messages.RemoveAll(m => IsMessageBlocked(chatChannel, m));


            // Keeps only the newest maxCount; example: 30 unblocked messages with maxCount 20 drop
            // the first 10.
            if (messages.Count > maxCount)
                messages.RemoveRange(0, messages.Count - maxCount);

            return messages;
        }

        public void Init(ISharedLogic sharedLogic, string sessionId)
        {
            _sharedLogic = sharedLogic;
            _sessionId = sessionId;

            Load();

            // Without a player name no connection is made; it waits until nameChanged reports a
            // non-empty name.
            if (string.IsNullOrEmpty(_sharedLogic.Data.self.player.name))
                _sharedLogic.Data.self.player.nameChanged += PlayerOnNameChanged;
            else
            {
                // CreateConnecter removes and re-adds this handler, so it ends up subscribed once.
                _sharedLogic.Data.self.clanIdChanged += OnClanIdChanged;

                CreateConnecter();
            }
        }

        void OnClanIdChanged(string s)
        {
            // Leaving a clan (null id) reconnects at once on the country channel; joining one
            // waits until SendBatch(true) completes before reconnecting.
            if (s == null)
            {
                CurrentChannel = ChatChannel.country;
                Reconnect();
            }
            else
            {
                GameStateManager.SendBatch(true).Complete += task => Reconnect();
            }
        }

        void PlayerOnNameChanged(string s)
        {
            if (string.IsNullOrEmpty(_sharedLogic.Data.self.player.name))
                return;

            // Unsubscribes first, so later name changes do not create a second connecter.
            _sharedLogic.Data.self.player.nameChanged -= PlayerOnNameChanged;
            CreateConnecter();
        }

        void CreateConnecter()
        {
            var go = new GameObject("Chat");
            var connector = go.AddComponent<ChatConnecter>();
            connector.Init(this);

            IsAvailable = true;
            // Remove-then-add leaves exactly one subscription whether or not Init already added
            // it.
            _sharedLogic.Data.self.clanIdChanged -= OnClanIdChanged;
            _sharedLogic.Data.self.clanIdChanged += OnClanIdChanged;
        }

        public void Reconnect()
        {
            Disconnect();
            Connect();
        }

        public void Connect()
        {
            if (Config.Instance.ChatHosts.Count == 0)
            {
                Debug.LogError("no hosts for chat");
                return;
            }

            var urlIndex = 0;
            // Clan members pick a host from their clan id, so a clan keeps using the same host;
            // example: id "7" with 3 hosts gives index 1. A non-numeric id parses to 0 and uses
            // host 0.
            if (_sharedLogic.Data.self.clanId != null)
            {
                long clanUids;
                long.TryParse(_sharedLogic.Data.self.clanId, out clanUids);
                urlIndex = (int)(clanUids % Config.Instance.ChatHosts.Count);
            }
            else
            {
                // Players without a clan get a random host; Random.Range with int bounds excludes
                // the upper one.
                urlIndex = UnityEngine.Random.Range(0, Config.Instance.ChatHosts.Count);
            }
            var url = Config.Instance.ChatHosts[urlIndex];

            Connect(url, Config.Instance.ChatPort,
                _sharedLogic.Data.self.player.name,
                _sessionId,
                _sharedLogic.Data.self.player.region,
                _sharedLogic.Data.self.clanId,
                _sharedLogic.Data.self.userId,
                _sharedLogic.Data.self.primaryMap);

            // Every connect starts with the country channel selected.
            CurrentChannel = ChatChannel.country;
        }

        void Save()
        {
            // Load parses the keys back with Enum.Parse, so they have to be stored as channel
            // names.
            var viewedTimeString = JsonFx.Json.JsonWriter.Serialize(_channelViewedTime);
            PlayerPrefs.SetString("chat_channelViewedTime", viewedTimeString);

            var blockedUsersString = JsonFx.Json.JsonWriter.Serialize(_blockedUsers);
            PlayerPrefs.SetString("chat_blockedUsers", blockedUsersString);

            PlayerPrefs.Save();
        }
        void Load()
        {
            var viewedTimeString = PlayerPrefs.GetString("chat_channelViewedTime");
            if (!string.IsNullOrEmpty(viewedTimeString))
            {
                // Existing entries are cleared only when saved data exists; otherwise the
                // in-memory values stay.
                _channelViewedTime.Clear();
                var viewedTime = JsonFx.Json.JsonReader.Deserialize<Dictionary<string, long>>(viewedTimeString);
                foreach (var record in viewedTime)
                {
                    // Unlike the message handler, this parse is case-sensitive and throws on a
                    // name that does not match a channel.
                    var chatChannel = (ChatChannel)System.Enum.Parse(typeof(ChatChannel), record.Key);
                    _channelViewedTime[chatChannel] = record.Value;
                }
            }

            var blockedUsersString = PlayerPrefs.GetString("chat_blockedUsers");
            if (!string.IsNullOrEmpty(blockedUsersString))
            {
                var users = JsonFx.Json.JsonReader.Deserialize<ChatUser[]>(blockedUsersString);
                // Replaces the list object instead of filling it, so references handed out earlier
                // by GetBlockedUsers keep the old contents.
                _blockedUsers = new List<ChatUser>(users);
            }
        }

        public void SetCurrentChannel(ChatChannel channel)
        {
            // Only changes the selection; no subscription or message is sent.
            CurrentChannel = channel;
        }
    }
}
