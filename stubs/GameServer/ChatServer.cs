// Stand-in for the game's chat server: TCP on 127.0.0.1, JSON packets {id, type, params} each
// ended by #"#. It checks the session of "auth", keeps each connection's subscriptions, relays a
// "post" as a "message" to the channel's subscribers, and answers "ping" with "pong".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace LocalServer
{
    public sealed class ChatServer : IDisposable
    {
        private const string Separator = "#\"#";

        private readonly World _world;
        private readonly TcpListener _listener;
        private readonly List<Connection> _connections = new List<Connection>();
        private int _nextId;

        public readonly List<JsonObject> Complaints = new List<JsonObject>();

        private class Connection
        {
            public TcpClient Client;
            public Player Player;
            public readonly HashSet<string> Channels = new HashSet<string>();
        }

        public ChatServer(World world, int port)
        {
            _world = world;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "ChatServer" }.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
            lock (_connections)
            {
                foreach (var connection in _connections)
                {
                    connection.Client.Close();
                }
                _connections.Clear();
            }
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                var connection = new Connection { Client = client };
                lock (_connections)
                {
                    _connections.Add(connection);
                }
                new Thread(() => Read(connection)) { IsBackground = true }.Start();
            }
        }

        private void Read(Connection connection)
        {
            var buffer = new byte[1024];
            var pending = new StringBuilder();
            var decoder = Encoding.UTF8.GetDecoder();
            var chars = new char[1024];
            try
            {
                var stream = connection.Client.GetStream();
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    pending.Append(chars, 0, decoder.GetChars(buffer, 0, read, chars, 0));
                    var text = pending.ToString();
                    int end;
                    while ((end = text.IndexOf(Separator, StringComparison.Ordinal)) >= 0)
                    {
                        Receive(connection, JsonNode.Parse(text.Substring(0, end)).AsObject());
                        text = text.Substring(end + Separator.Length);
                    }
                    pending.Clear().Append(text);
                }
            }
            catch (Exception)
            {
                // the connection is gone
            }
            lock (_connections)
            {
                _connections.Remove(connection);
            }
            connection.Client.Close();
        }

        private void Receive(Connection connection, JsonObject packet)
        {
            var type = (string)packet["type"];
            var args = packet["params"] as JsonObject ?? new JsonObject();
            switch (type)
            {
                case "auth":
                case "login":
                    connection.Player = _world.FindBySession((string)args["sessionId"]);
                    if (connection.Player == null)
                        Send(connection, "error", new JsonObject { ["code"] = "auth", ["message"] = "unknown session" });
                    else
                        Send(connection, "authComplete", new JsonObject());
                    return;
                case "ping":
                    Send(connection, "pong", new JsonObject());
                    return;
            }
            if (connection.Player == null)
            {
                Send(connection, "error", new JsonObject { ["code"] = "notAuthorized", ["message"] = type });
                return;
            }
            var channel = args["channelName"] + "/" + args["channelId"];
            switch (type)
            {
                case "subscribe":
                    lock (_connections)
                    {
                        connection.Channels.Add(channel);
                    }
                    break;
                case "post":
                    var message = args["message"]?.DeepClone() as JsonObject ?? new JsonObject();
                    message["time"] = World.Now();
                    message["system"] = false;
                    message["userId"] = connection.Player.UserId;
                    List<Connection> subscribers;
                    lock (_connections)
                    {
                        subscribers = _connections.Where(c => c.Channels.Contains(channel)).ToList();
                    }
                    foreach (var subscriber in subscribers)
                    {
                        Send(subscriber, "message", new JsonObject
                        {
                            ["channelName"] = args["channelName"]?.DeepClone(),
                            ["channelId"] = args["channelId"]?.DeepClone(),
                            ["message"] = message.DeepClone(),
                        });
                    }
                    break;
                case "complaint":
                    lock (Complaints)
                    {
                        Complaints.Add(args);
                    }
                    break;
                default:
                    Send(connection, "error", new JsonObject { ["code"] = "unknownType", ["message"] = type });
                    break;
            }
        }

        private void Send(Connection connection, string type, JsonObject args)
        {
            var packet = new JsonObject { ["id"] = Interlocked.Increment(ref _nextId), ["type"] = type, ["params"] = args };
            var bytes = Encoding.UTF8.GetBytes(packet.ToJsonString() + Separator);
            try
            {
                lock (connection)
                {
                    connection.Client.GetStream().Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception)
            {
                // the reader thread drops the connection
            }
        }
    }
}
