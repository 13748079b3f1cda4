using System;
using System.Collections.Generic;

namespace Elravan.Common
{
    /// <summary>
    /// Runs added tasks, at most _maxThreads at a time, in the order they were added (or by
    /// Priority, highest first, when asked to). Error reports a failed task; Complete comes with
    /// the last finished task once none is waiting or running. What an error does to the rest
    /// is the queue's TaskQueueMode.
    /// </summary>
    public class TaskQueue<T> where T : class, ITask<T>
    {
        protected int _maxThreads;

        private readonly bool _byPriority;
        private readonly TaskQueueMode _mode;
        private readonly List<T> _waiting = new List<T>();
        private readonly List<T> _running = new List<T>();
        private T _last;
        private bool _nextScheduled;

        public event Action<T> Complete;
        public event Action<T> Error;

        public TaskQueue() : this(1)
        {
        }

        public TaskQueue(int maxThreads) : this(maxThreads, false, TaskQueueMode.ParallelOnce)
        {
        }

        public TaskQueue(int maxThreads, bool byPriority, TaskQueueMode mode)
        {
            _maxThreads = maxThreads;
            _byPriority = byPriority;
            _mode = mode;
        }

        public bool IsRunning { get; private set; }

        /// <summary>
        /// A task added to a running queue starts as soon as a slot is free.
        /// </summary>
        public virtual T Add(T task)
        {
            _waiting.Add(task);
            if (IsRunning)
            {
                StartNext();
            }
            return task;
        }

        /// <summary>
        /// A waiting task is dropped; a running one is stopped and its slot goes to the next.
        /// </summary>
        public void Remove(T task)
        {
            if (_waiting.Remove(task))
            {
                return;
            }
            if (_running.Remove(task))
            {
                Detach(task);
                task.Stop();
                StartNext();
            }
        }

        public void Start()
        {
            IsRunning = true;
            StartNext();
        }

        /// <summary>
        /// Stops the running tasks, which are dropped; the waiting ones stay for a later Start.
        /// </summary>
        public void StopImmediately()
        {
            IsRunning = false;
            StopRunning();
        }

        public void Clear()
        {
            _waiting.Clear();
        }

        private void StopRunning()
        {
            var running = new List<T>(_running);
            _running.Clear();
            foreach (T task in running)
            {
                Detach(task);
                task.Stop();
            }
        }

        private void StartNext()
        {
            if (!IsRunning)
            {
                return;
            }

            if (_waiting.Count == 0 && _running.Count == 0)
            {
                IsRunning = false;
                if (Complete != null)
                {
                    Complete(_last);
                }
                return;
            }

            int slots = _mode == TaskQueueMode.Sequential ? 1 : Math.Max(1, _maxThreads);
            if (_mode == TaskQueueMode.OnlyMain && _running.Count < slots && _waiting.Count > 0)
            {
                // Started from the next main-thread update, never inside another task's callback.
                if (!_nextScheduled)
                {
                    _nextScheduled = true;
                    UpdateProvider.Instance.SubscribeUpdate(StartOnMain);
                }
                return;
            }

            StartWaiting(slots, int.MaxValue);
        }

        private void StartOnMain()
        {
            UpdateProvider.Instance.UnSubscribeUpdate(StartOnMain);
            _nextScheduled = false;
            if (IsRunning)
            {
                // Only the slots free now: one freed by a task ending meanwhile waits a frame.
                int slots = Math.Max(1, _maxThreads);
                StartWaiting(slots, slots - _running.Count);
            }
        }

        private void StartWaiting(int slots, int starts)
        {
            while (IsRunning && starts-- > 0 && _running.Count < slots && _waiting.Count > 0)
            {
                T task = TakeNext();
                _running.Add(task);
                task.Complete += OnTaskComplete;
                task.Error += OnTaskError;
                task.Start();
            }
        }

        private T TakeNext()
        {
            int index = 0;
            if (_byPriority)
            {
                for (int i = 1; i < _waiting.Count; i++)
                {
                    if (_waiting[i].Priority > _waiting[index].Priority)
                    {
                        index = i;
                    }
                }
            }
            T task = _waiting[index];
            _waiting.RemoveAt(index);
            return task;
        }

        private void Detach(T task)
        {
            task.Complete -= OnTaskComplete;
            task.Error -= OnTaskError;
        }

        private void OnTaskComplete(T task)
        {
            if (!_running.Remove(task))
            {
                return;
            }
            Detach(task);
            _last = task;
            StartNext();
        }

        private void OnTaskError(T task)
        {
            if (!_running.Remove(task))
            {
                return;
            }
            Detach(task);
            _last = task;

            if (_mode != TaskQueueMode.ParallelOnce)
            {
                // The queue stops: the tasks still running are stopped, the waiting ones are left.
                IsRunning = false;
                StopRunning();
            }

            if (Error != null)
            {
                Error(task);
            }

            if (_mode == TaskQueueMode.ParallelOnce)
            {
                StartNext();
            }
        }
    }
}
