using System;
using Elravan.Common;
using Elravan.Network.WebRequestBridge;
using UnityEngine;

namespace Elravan.Network
{
    /// <summary>
    /// Sends a web request (at a given game time, or at once) and watches it from the update
    /// loop; when it is done, the loader reads the answer and calls Complete, or Error with an
    /// ErrorCode and ErrorMessage. Close stops it without either.
    /// </summary>
    public abstract class RequestLoader
    {
        private float _startTime;
        private bool _sent;

        protected RequestLoader(string name)
        {
            Name = name;
        }

        public event Action<RequestLoader> Complete;
        public event Action<RequestLoader> Error;

        public string Name { get; private set; }

        public WebRequestBase WebRequest { get; private set; }

        public LoaderErrorCode ErrorCode { get; protected set; }

        public string ErrorMessage { get; protected set; }

        public byte[] Bytes
        {
            get { return WebRequest.Bytes; }
        }

        public string RawData
        {
            get { return WebRequest.Text; }
        }

        public void Load(WebRequestBase request)
        {
            Load(request, 0f);
        }

        /// <summary>
        /// The request goes out once Time.time reaches the given time.
        /// </summary>
        public void Load(WebRequestBase request, float time)
        {
            WebRequest = request;
            _startTime = time;
            _sent = false;
            ErrorCode = LoaderErrorCode.None;
            ErrorMessage = null;
            UpdateProvider.Instance.SubscribeUpdate(Check);
        }

        public void Close()
        {
            UpdateProvider.Instance.UnSubscribeUpdate(Check);
            ErrorCode = LoaderErrorCode.Cancelled;
            if (WebRequest != null)
            {
                WebRequest.Dispose();
            }
        }

        public float GetProgress()
        {
            return WebRequest != null && _sent ? WebRequest.Progress : 0f;
        }

        /// <summary>
        /// Reads the finished answer; false (with ErrorCode set) when it can't be used.
        /// </summary>
        protected virtual bool Process()
        {
            return true;
        }

        private void Check()
        {
            if (!_sent)
            {
                if (Time.time < _startTime)
                {
                    return;
                }
                _sent = true;
                WebRequest.Send();
            }

            if (!WebRequest.IsDone)
            {
                return;
            }

            UpdateProvider.Instance.UnSubscribeUpdate(Check);
            if (!string.IsNullOrEmpty(WebRequest.Error))
            {
                ErrorCode = LoaderErrorCode.NetworkError;
                ErrorMessage = WebRequest.Error;
                Debug.LogWarning("Request " + Name + " to " + WebRequest.Url + " failed: " + ErrorMessage);
            }
            else if (Process())
            {
                if (Complete != null)
                {
                    Complete(this);
                }
                return;
            }

            if (Error != null)
            {
                Error(this);
            }
        }
    }
}
