using System;
using Elravan.Common;
using UnityEngine;

namespace Elravan.Server
{
    /// <summary>
    /// Watches the queue's traffic (times in seconds): asks for a ping when nothing was sent for
    /// pingTimeout, and for a reload when the server has not answered for onlineTimeout.
    /// </summary>
    public class ProcessingListener : IDisposable
    {
        private readonly float _pingTimeout;
        private readonly float _onlineTimeout;
        private float _lastSent;
        private float _lastAnswered;
        private Timer _timer;

        public event Action SendPing;
        public event Action ReloadApp;

        public ProcessingListener(int pingTimeout, int onlineTimeout)
        {
            _pingTimeout = pingTimeout;
            _onlineTimeout = onlineTimeout;
            _lastSent = _lastAnswered = Time.time;
            _timer = Timer.Create(1f, Check, true);
        }

        internal void OnSent()
        {
            _lastSent = Time.time;
        }

        internal void OnAnswered()
        {
            _lastAnswered = Time.time;
        }

        private void Check()
        {
            if (Time.time - _lastAnswered >= _onlineTimeout)
            {
                if (ReloadApp != null)
                {
                    ReloadApp();
                }
            }
            else if (Time.time - _lastSent >= _pingTimeout)
            {
                _lastSent = Time.time;
                if (SendPing != null)
                {
                    SendPing();
                }
            }
        }

        public void Dispose()
        {
            Timer.DestroyTimer(ref _timer);
        }
    }
}
