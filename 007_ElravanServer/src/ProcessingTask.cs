using System;
using System.Collections.Generic;
using JsonFx.Json;

namespace Elravan.Server
{
    /// <summary>
    /// Common part of the queue's tasks: one HttpRequest, its answer kept as Response, the outcome
    /// as Result. The queue starts the task in turn and raises its events.
    /// </summary>
    public abstract class ProcessingTask : IProcessingTask
    {
        private readonly UrlType _urlType;
        private readonly string _name;
        private HttpRequest _request;

        internal ProcessingQueue Queue;
        internal Action<ProcessingTask> Done;

        public event Action<IProcessingTask> Started;
        public event Action<IProcessingTask> Complete;
        public event Action<IProcessingTask> Error;

        public Action<IProcessingTask> ErrorUnique { get; set; }

        public Dictionary<string, object> Response { get; private set; }

        public ProcessingResult Result { get; private set; }

        protected ProcessingTask(UrlType urlType, string name)
        {
            _urlType = urlType;
            _name = name;
        }

        protected abstract List<IHttpField> GenerateFields();

        /// <summary>
        /// Takes the task out of the queue; once sent, its answer is dropped and no event comes.
        /// </summary>
        public void Stop()
        {
            if (_request != null)
            {
                _request.Stop();
            }
            if (Queue != null)
            {
                Queue.Remove(this);
            }
        }

        internal void Start()
        {
            if (Started != null)
            {
                Started(this);
            }
            _request = new HttpRequest(_urlType, _name, GenerateFields());
            _request.Complete += OnRequestComplete;
            _request.Error += OnRequestError;
            _request.Start();
        }

        internal void RaiseComplete()
        {
            if (Complete != null)
            {
                Complete(this);
            }
        }

        internal void RaiseError()
        {
            if (Error != null)
            {
                Error(this);
            }
            if (ErrorUnique != null)
            {
                ErrorUnique(this);
            }
        }

        private void OnRequestComplete(HttpRequest request)
        {
            Response = ReadResponse(request.ResponseBody);
            Result = new ProcessingResult(ServerError.None, null);
            Done(this);
        }

        private void OnRequestError(HttpRequest request)
        {
            // A refusal carries the server's answer (clan changes, the message); a network error has none.
            Response = request.ServerError == ServerError.NetworkError ? null : ReadResponse(request.ResponseBody);
            Result = new ProcessingResult(request.ServerError, request.ErrorMessage);
            Done(this);
        }

        private static Dictionary<string, object> ReadResponse(string body)
        {
            if (string.IsNullOrEmpty(body) || body.TrimStart()[0] != '{')
            {
                return null;
            }
            return JsonReader.Deserialize<Dictionary<string, object>>(body);
        }
    }
}
