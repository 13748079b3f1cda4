using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.SharedLogic;
using UnityEngine;

namespace Elravan.Server
{
    /// <summary>
    /// Sends the client's requests to the game server one at a time, in the order they were asked
    /// for. Commands run locally are kept in the BatchStorage (and so survive a restart) until a
    /// batch carrying them has been answered. A task starts on the frame after it is queued, so
    /// its caller can subscribe to Started first.
    /// </summary>
    public class ProcessingQueue
    {
        private readonly string _sessionId;
        private readonly BatchStorage _batchStorage;
        private readonly List<ProcessingTask> _waiting = new List<ProcessingTask>();
        private ProcessingTask _current;
        private bool _autoSending = true;
        private ProcessingListener _listener;
        private Timer _startTimer;
        private float _currentStartTime;

        /// <summary>
        /// A batch, server command or ping was answered; handlers read its changes, clan changes and
        /// services before the task's own Complete handlers run.
        /// </summary>
        public event Action<IProcessingTask> BatchTaskComplete;
        public event Action<IProcessingTask> ProcessingTaskError;
        public event Action<IProcessingTask> SwitchRoomTaskStarted;
        public event Action<IProcessingTask> SwitchRoomTaskComplete;

        public ProcessingQueue(string sessionId)
        {
            _sessionId = sessionId;
            _batchStorage = new BatchStorage();
        }

        /// <summary>
        /// Seconds the request in flight has waited for its answer; 0 when none (or a ping) is.
        /// </summary>
        public float WaitingTime
        {
            get { return _current != null && !(_current is PingTask) ? Time.time - _currentStartTime : 0f; }
        }

        public void AddBatchItem(BatchItem item)
        {
            _batchStorage.Store(item);
        }

        /// <summary>
        /// A batch queued last and not sent yet takes the new commands too, so it is returned
        /// again. Without force, nothing is queued (null) while no command is stored.
        /// </summary>
        public SendBatchTask SendBatch(bool force = false)
        {
            var last = _waiting.Count > 0 ? _waiting[_waiting.Count - 1] as SendBatchTask : null;
            if (last != null)
            {
                return last;
            }
            if (!force && _batchStorage.Count == 0)
            {
                return null;
            }
            return Enqueue(new SendBatchTask(_sessionId, _batchStorage));
        }

        /// <summary>
        /// Sends the stored commands unless auto sending is off (during a battle, behind an error
        /// dialog).
        /// </summary>
        public void SendBatchAuto()
        {
            if (_autoSending)
            {
                SendBatch();
            }
        }

        public void SetAutoSending(bool autoSending)
        {
            _autoSending = autoSending;
        }

        /// <summary>
        /// The stored commands go first, then the switch.
        /// </summary>
        public SendSwitchTask SendSwitch(string mapId, bool npc)
        {
            SendBatch();
            return Enqueue(new SendSwitchTask(_sessionId, mapId, npc));
        }

        /// <summary>
        /// The stored commands go first, then the server command.
        /// </summary>
        public ServerCommandTask SendServerCommand(ServerCommandParamsProvider paramsProvider, string name, string argsJson)
        {
            SendBatch();
            return Enqueue(new ServerCommandTask(_sessionId, paramsProvider, name, argsJson));
        }

        /// <summary>
        /// With commands waiting to go (and auto sending on), they are the sign of life; else a ping.
        /// </summary>
        public void SendPing()
        {
            if (_autoSending && _batchStorage.Count > 0)
            {
                SendBatch();
                return;
            }
            Enqueue(new PingTask(_sessionId));
        }

        public void SetProcessingListener(ProcessingListener listener)
        {
            _listener = listener;
        }

        /// <summary>
        /// Drops every task, sent or not; the stored commands stay saved for the next start.
        /// </summary>
        public void Uninit()
        {
            Timer.DestroyTimer(ref _startTimer);
            _waiting.Clear();
            if (_current != null)
            {
                _current.Stop();
            }
            _listener = null;
            _batchStorage.Dispose();
        }

        internal void Remove(ProcessingTask task)
        {
            if (task == _current)
            {
                _current = null;
                StartNext();
            }
            else
            {
                _waiting.Remove(task);
            }
        }

        private T Enqueue<T>(T task) where T : ProcessingTask
        {
            task.Queue = this;
            task.Done = OnTaskDone;
            _waiting.Add(task);
            if (_current == null && _startTimer == null)
            {
                _startTimer = Timer.Create(0f, StartNext);
            }
            return task;
        }

        private void StartNext()
        {
            _startTimer = null;
            if (_current != null || _waiting.Count == 0)
            {
                return;
            }
            _current = _waiting[0];
            _waiting.RemoveAt(0);
            _currentStartTime = Time.time;
            if (_current is SendSwitchTask && SwitchRoomTaskStarted != null)
            {
                SwitchRoomTaskStarted(_current);
            }
            if (_listener != null)
            {
                _listener.OnSent();
            }
            _current.Start();
        }

        private void OnTaskDone(ProcessingTask task)
        {
            if (task != _current)
            {
                return;
            }
            _current = null;
            if (_listener != null && task.Result.Error != ServerError.NetworkError)
            {
                _listener.OnAnswered();
            }

            if (task.Result.Error == ServerError.None)
            {
                if (task is SendBatchTask)
                {
                    _batchStorage.ClearConsumed();
                }
                if (task is SendSwitchTask)
                {
                    if (SwitchRoomTaskComplete != null)
                    {
                        SwitchRoomTaskComplete(task);
                    }
                }
                else if (BatchTaskComplete != null)
                {
                    BatchTaskComplete(task);
                }
                task.RaiseComplete();
            }
            else
            {
                task.RaiseError();
                // A failed ping is the listener's to judge, by the time without an answer.
                if (!(task is PingTask) && ProcessingTaskError != null)
                {
                    ProcessingTaskError(task);
                }
            }
            StartNext();
        }
    }
}
