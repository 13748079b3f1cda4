using UnityEngine;
using JsonFx.Json;
using Elravan.Audio;
using Elravan.Gui;
using Elravan.Locale;

namespace Evtedor.Chat
{
    public class ChatConnecter : MonoBehaviour
    {
        private ChatRoom _chat;

        public void Init(ChatRoom chat)
        {
            _chat = chat;
        }

        void Start()
        {
            // Connects at start; needs Init called beforehand so _chat is set.
            _chat.Connect();
        }

        /// <summary>
        /// Drives the room each frame on the main thread, where queued socket messages get handled.
        /// </summary>
        void Update()
        {
            _chat.Update();
        }

        /// <summary>
        /// Disconnects from the chat when the application is paused and reconnects when it resumes.
        /// </summary>
        /// <param name="pausedState">If set to <c>true</c> the application is paused.</param>
        void OnApplicationPause(bool pausedState)
        {
            // The link is dropped while paused and rebuilt on resume, so no socket stays open in
            // the background.
            if (pausedState)
            {
                _chat.Disconnect();
            }
            else
            {
                _chat.Connect();
            }
        }

        void OnApplicationQuit()
        {
            _chat.Disconnect();
        }
    }
}
