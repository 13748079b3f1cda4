// Stand-in for the game's server: an HTTP server on 127.0.0.1 answering what the client asks
// (auth, world, batches, pings, switches, server commands, clans, player info, replays, analytics, the CDN's files),
// with the chat server beside it. Everything it answers comes from its data files and what it was sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace LocalServer
{
    /// <summary>
    /// Runs a local HTTP listener on a background thread and hands each request to a thread-pool
    /// worker. The worker reads the body, merges form fields with query-string values (the query
    /// wins on a shared key), and asks World for an answer, except analytics bodies, which go raw
    /// to World.Analytics. A null answer becomes a 404 and an exception becomes a 500, both built
    /// by World.Error, and a plain string answer is sent as its own text rather than JSON-quoted.
    /// Dispose stops the chat server first, then the listener, which ends the Listen loop.
    /// </summary>
    public sealed class GameServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;
        private readonly ChatServer _chat;

        public World World { get; }
        public int Port { get; }
        public int ChatPort { get; }

        private GameServer(JsonObject settings, int port, int chatPort)
        {
            Port = port;
            ChatPort = chatPort;
            World = new World(settings, Path.Combine(AppContext.BaseDirectory, "data"));
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            _chat = new ChatServer(World, chatPort);
            _thread = new Thread(Listen) { IsBackground = true, Name = "GameServer" };
            _thread.Start();
        }

        public static JsonObject ReadSettings()
        {
            return JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "server.settings.json"))).AsObject();
        }

        /// <summary>Starts on the ports of server.settings.json.</summary>
        public static GameServer Start()
        {
            var settings = ReadSettings();
            return new GameServer(settings, (int)settings["port"], (int)settings["chatPort"]);
        }

        public static GameServer Start(int port, int chatPort)
        {
            return new GameServer(ReadSettings(), port, chatPort);
        }

        public void Dispose()
        {
            _chat.Dispose();
            try
            {
                _listener.Stop();
                _listener.Close();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var path = context.Request.Url.AbsolutePath.TrimEnd('/');
            JsonNode answer;
            int status = 200;
            try
            {
                if (path == "/analytics")
                {
                    answer = World.Analytics.Track(body);
                }
                else
                {
                    var fields = ReadForm(body);
                    foreach (var key in context.Request.QueryString.AllKeys)
                    {
                        if (key != null)
                        {
                            fields[key] = context.Request.QueryString[key];
                        }
                    }
                    answer = World.Handle(path, fields);
                    if (answer == null)
                    {
                        status = 404;
                        answer = World.Error("NotFound", path);
                    }
                }
            }
            catch (Exception e)
            {
                status = 500;
                answer = World.Error("ServerError", e.Message);
            }
            // A replay goes as its own text, as the client reads it.
            var text = answer is JsonValue value && value.TryGetValue(out string raw) ? raw : answer.ToJsonString();
            var bytes = Encoding.UTF8.GetBytes(text);
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // the client went away
            }
        }

        private static Dictionary<string, string> ReadForm(string body)
        {
            var fields = new Dictionary<string, string>();
            foreach (var pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var eq = pair.IndexOf('=');
                var key = eq < 0 ? pair : pair.Substring(0, eq);
                var value = eq < 0 ? "" : pair.Substring(eq + 1);
                fields[WebUtility.UrlDecode(key)] = WebUtility.UrlDecode(value);
            }
            return fields;
        }
    }
}
