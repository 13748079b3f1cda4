/*
 * Keeps a TCP chat connection alive and passes received messages to the thread that polls it.
 * Socket callbacks and System.Threading timers run on other threads and only append ServerMessage
 * objects to a shared list under a lock. RecieveMessages copies and clears that list, then raises
 * MessageReceived for each message. In both directions, messages are JSON texts ended by a
 * separator string. After connecting, a ping timer sends pings and a pong timer reconnects if no
 * pong arrives in time. Failed connects retry on a one-shot timer, and Disconnect sets a flag that
 * stops retries and reconnects.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using JsonFx.Json;

namespace Evtedor.Chat
{
    public class ChatConnection
    {
        /// <summary>
        /// Appended to each outgoing JSON message and searched for in the incoming stream to split
        /// it into messages.
        /// </summary>
        private const string _pckgSeparator = "#\"#";

        /// <summary>
        /// Milliseconds: a ping every 30 s, then up to 60 s to wait for its pong before
        /// reconnecting.
        /// </summary>
        private int _pingPongTimeout = 60000;
        private int _pingTime = 30000;

        /// <summary>
        /// Set only by Disconnect; ConnectCallback and Reconnect check it, so no retry or reconnect
        /// follows a user disconnect.
        /// </summary>
        private bool _closed = false;

        private IPEndPoint _endPoint;
        private IPAddress _ip;

        private StateObject _so;

        private Timer _pingTimer;
        private Timer _pongTimer;
        private Timer _retryTimer;

        /// <summary>
        /// Shared with the socket threads through StateObject.Messages and guarded by _locker.
        /// </summary>
        private List<ServerMessage> _messages = new List<ServerMessage>();

        public void ConnectToChat(string url, int port)
        {
            // IPAddress.Parse accepts only a literal IP address, not a host name, and throws on a
            // malformed string.
            _ip = IPAddress.Parse(url);

            _endPoint = new IPEndPoint(_ip, port);

            // Reconnects reuse this state object, so its Messages list stays the one that
            // RecieveMessages drains.
            _so = new StateObject();
            _so.Messages = _messages;
            Connect(_so);
        }

        public void RecieveMessages()
        {
            List<ServerMessage> msgs;
            lock (_locker)
            {
                // Copies and clears under the lock, so the events below are raised without holding
                // it.
                msgs = new List<ServerMessage>(_messages);
                _messages.Clear();
            }

            // With no subscriber the copied messages are lost, because the shared list was already
            // cleared.
            if (MessageReceived != null)
            {
                foreach (ServerMessage msg in msgs)
                {
                    MessageReceived(msg);
                }
            }
        }

        /// <summary>
        /// Static, so every instance shares this one lock.
        /// </summary>
        static object _locker = new object();

        public event Action<ServerMessage> MessageReceived;

        /// <summary>
        /// Closes the socket and disposes all three timers, then queues a disconnected message for
        /// the next RecieveMessages.
        /// </summary>
        public void Disconnect()
        {
            _closed = true;
            if (_so != null && _so.WorkSocket != null)
            {
                _so.WorkSocket.Close();
            }
            _so = null;

            if (_pingTimer != null)
                _pingTimer.Dispose();
            _pingTimer = null;

            if (_pongTimer != null)
                _pongTimer.Dispose();
            _pongTimer = null;

            if (_retryTimer != null)
                _retryTimer.Dispose();
            _retryTimer = null;

            lock (_locker)
            {
                _messages.Add(new ServerMessage(ServerMessageType.disconnected));
            }
        }

        public bool Send(ServerMessage message)
        {
            // Only post, auth, complaint and subscribe may be sent from outside; pings go straight
            // to SendMessageToServer.
            if (message.Type != ServerMessageType.post
                && message.Type != ServerMessageType.auth
                && message.Type != ServerMessageType.complaint
                && message.Type != ServerMessageType.subscribe)
            {
                Debug.LogWarning("Wrong data type to send : " + message.Type);
                return false;
            }

            return SendMessageToServer(message);
        }

        private bool SendMessageToServer(ServerMessage message)
        {
            // Without a connected socket, the failure is reported twice: the method returns false
            // and an error message with code disconnected is queued.
            if(_so == null || _so.WorkSocket == null ||  !_so.WorkSocket.Connected)
            {
                SendDisconnectedMessage("socket should be connected");
                return false;
            }


            string stringMessage = JsonWriter.Serialize(message);
            // The wire form is the serialized JSON plus the separator, encoded as UTF-8.
            byte[] byteData = Encoding.UTF8.GetBytes(stringMessage + _pckgSeparator);

            Debug.Log("Send : " + stringMessage);
            try
            {
                _so.WorkSocket.BeginSend(byteData, 0, byteData.Length, 0, SendBeginCallback, _so);
            }
            catch(Exception ex)
            {
                SendDisconnectedMessage(ex.Message);
                return false;
            }

            return true;
        }

        private void SendDisconnectedMessage(string msg)
        {
            ServerMessage message = new ServerMessage(ServerMessageType.error);

            message.Params.Add("code", "disconnected");
            message.Params.Add("message", msg);

            Debug.Log(msg);

            lock (_locker)
            {
                _messages.Add(message);
            }
        }

        private void Connect(StateObject so)
        {
            // A fresh builder and decoder keep a partial message or character from the old socket
            // out of the new stream.
            so.Sb = new StringBuilder();
            so.Decoder = Encoding.UTF8.GetDecoder();
            Debug.Log("connect chat chanel to " + _endPoint);
            so.WorkSocket = new Socket(_ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

            so.WorkSocket.SendTimeout = 23300;
            so.WorkSocket.ReceiveTimeout = 23300;

            // Completion arrives in ConnectCallback on a pool thread.
            so.WorkSocket.BeginConnect(_endPoint, ConnectCallback, so);
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            StateObject so = ar.AsyncState as StateObject;

            bool error = false;

            try
            {
                so.WorkSocket.EndConnect(ar);

                if (!so.WorkSocket.Connected)
                {
                    error = true;
                }

            }
            catch (Exception ex)
            {
                error = true;
                Debug.Log("Connection failed : " + ex.Message);
            }
            finally
            {
                // A failure schedules a single retry after 10 s unless Disconnect was called; a
                // period of -1 makes the timer fire once.
                if (error && !_closed)
                {
                    Debug.Log("not Connected... retry after 10 seconds");
                    _retryTimer = new Timer(RetryTimerCallback, so, 10000, -1);
                }
            }

            if (!error)
            {
                Debug.Log("Connected");
                // The first ping fires after _pingTime, and the next ones follow every _pingTime.
                _pingTimer = new Timer(PingTimerCallback, so, _pingTime, _pingTime);

                so.WorkSocket.BeginReceive(so.Buffer, 0, StateObject.BUFFER_SIZE, 0, new AsyncCallback(BeginRecieveCallback), so);

                lock (_locker)
                {
                    // connected is queued only after the receive loop has been started.
                    so.Messages.Add(new ServerMessage(ServerMessageType.connected));
                }
            }
        }

        private void RetryTimerCallback(object state)
        {
            Connect(state as StateObject);
            // Disposes the one-shot timer after the new connect attempt has started.
            _retryTimer.Dispose();
            _retryTimer = null;
        }

        private void BeginRecieveCallback(IAsyncResult ar)
        {
            StateObject so = ar.AsyncState as StateObject;
            if (!so.WorkSocket.Connected)
            {
                Reconnect(so);
                return;
            }

            try
            {
                int bytesRead = so.WorkSocket.EndReceive(ar);

                if (bytesRead > 0)
                {
                    // The decoder is kept across reads, so a multi-byte character split over two
                    // 1024-byte reads still decodes.
                    char[] chars = new char[so.Decoder.GetCharCount(so.Buffer, 0, bytesRead)];
                    int charCount = so.Decoder.GetChars(so.Buffer, 0, bytesRead, chars, 0);
                    string packets = new string(chars, 0, charCount);

                    // Suppose Sb holds the start of a message and this chunk holds its end, the
                    // separator, then the start of another message. The loop appends the end,
                    // parses the whole message and resets Sb, and the leftover start is appended
                    // after the loop to wait for more bytes.
                    int end = packets.IndexOf(_pckgSeparator);

                    while (end >= 0)
                    {
                        so.Sb.Append(packets.Substring(0, end));

                        // remove readed part
                        packets = packets.Substring(end + _pckgSeparator.Length, packets.Length - end - _pckgSeparator.Length);
                        end = packets.IndexOf(_pckgSeparator);


                        Debug.Log("message : " + so.Sb.ToString());


                        ServerMessage serverMessage = JsonReader.Deserialize<ServerMessage>(so.Sb.ToString());

                        // A pong only cancels the pending pong timer and is never queued for
                        // listeners.
                        if (serverMessage.Type == ServerMessageType.pong)
                        {
                            Debug.Log("pong message");
                            if (_pongTimer != null)
                            {
                                _pongTimer.Dispose();
                                _pongTimer = null;
                            }
                        }
                        else
                        {
                            lock (_locker)
                            {
                                so.Messages.Add(serverMessage);
                            }
                        }

                        // clean server message
                        so.Sb = new StringBuilder();
                    }

                    // add rest of messge
                    so.Sb.Append(packets);

                    // Each completed read starts the next one, so the receive loop continues only
                    // while reads succeed.
                    so.WorkSocket.BeginReceive(so.Buffer, 0, StateObject.BUFFER_SIZE, 0, new AsyncCallback(BeginRecieveCallback), so);
                }
                else
                {
                    // A read of zero bytes means the peer closed the connection.
                    Reconnect(so);
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading or parsing restarts the connection.
                Debug.LogError(ex.GetType() + " " + ex.Message);
                Reconnect(so);
            }
        }

        private void PingTimerCallback(object state)
        {
            Debug.Log("Ping timer called");
            // No new ping is sent while an earlier one still waits for its pong.
            if (_pongTimer != null)
                return;

            SendMessageToServer(new ServerMessage(ServerMessageType.ping));

            // One-shot timer: if no pong clears it within _pingPongTimeout, the connection is
            // rebuilt.
            _pongTimer = new Timer(PongTimerCallback, state, _pingPongTimeout, -1);
            Debug.Log("Pong timer created");
        }

        private void PongTimerCallback(object state)
        {
            _pongTimer.Dispose();
            _pongTimer = null;

            Reconnect(state as StateObject);
        }

        /// <summary>
        /// Queues disconnected, closes and clears the socket, drops both ping timers, then connects
        /// again with the same state object; after Disconnect it does nothing.
        /// </summary>
        private void Reconnect(StateObject so)
        {
            Debug.Log("try to reconnect");

            if (_closed)
            {
                Debug.Log("socket was closed by user.");
                return;
            }

            lock (_locker)
            {
                _messages.Add(new ServerMessage(ServerMessageType.disconnected));
            }

            lock (so.WorkSocket)
            {
                if (so.WorkSocket == null)
                {
                    Debug.Log("no socket to reconnect");
                    return;
                }
                so.WorkSocket.Close();
                so.WorkSocket = null;
            }

            if (_pingTimer != null)
                _pingTimer.Dispose();
            _pingTimer = null;

            if (_pongTimer != null)
                _pongTimer.Dispose();
            _pongTimer = null;

            Connect(so);
        }

        private void SendBeginCallback(IAsyncResult ar)
        {
            StateObject so = ar.AsyncState as StateObject;

            so.WorkSocket.EndSend(ar);

            Debug.Log("Send done");
        }



        /// <summary>
        /// Per-connection state carried through every async call and timer: the socket, a 1024-byte
        /// receive buffer, the partial-message builder and the UTF-8 decoder kept across reads.
        /// </summary>
        private class StateObject
        {
            public const int BUFFER_SIZE = 1024;
            public Socket WorkSocket;
            public byte[] Buffer = new byte[BUFFER_SIZE];
            public StringBuilder Sb = new StringBuilder();
            public Decoder Decoder = Encoding.UTF8.GetDecoder();
            public List<ServerMessage> Messages;
        }
    }
}
