/*
 * Queues bundle download tasks and raises the base queue's _maxThreads in stages as tasks finish,
 * then drops back to the first stage for good after any error. Each entry of the thread list is
 * both the limit for its stage and the number of completions needed to leave that stage. With [2,
 * 4, 8] the limit starts at 2, becomes 4 after two completions and 8 after four more, then stays
 * at 8.
 */
using System.Collections.Generic;
using Elravan.Common;

namespace Elravan.Evtedor.Resources.CDN
{
	internal class AdaptiveTaskQueue : TaskQueue<LoadBundleTask>
	{
		private readonly List<int> _threadsList;
		private readonly int _maxPosition;
		private bool _errorOccured;
		private int _doneCounter;
		private int _currentPosition;

		public AdaptiveTaskQueue(List<int> threadsList)
		{
			_threadsList = threadsList;
			// The list must be non-empty, because index 0 throws otherwise.
			_maxThreads = _threadsList[0];
			_currentPosition = 0;
			_maxPosition = threadsList.Count;
		}

		public override LoadBundleTask Add( LoadBundleTask task )
		{
			if(!_errorOccured)
			{
				// Once an error has occurred, later tasks are queued without these handlers, so
				// the limit no longer changes.
				task.Error += TaskOnError;
				task.Complete += TaskOnComplete;
			}
			return base.Add(task);
		}

		private void TaskOnComplete(LoadBundleTask loadBundleTask)
		{
			loadBundleTask.Error -= TaskOnError;
			loadBundleTask.Complete -= TaskOnComplete;

			// Past the last stage the limit stays at the final entry and counting stops.
			if(_errorOccured || _currentPosition >= _maxPosition)
			{
				return;
			}

			_doneCounter++;
			if(_doneCounter >= _threadsList[_currentPosition])
			{
				_doneCounter = 0;
				_currentPosition++;
				if(_currentPosition < _maxPosition)
				{
					_maxThreads = _threadsList[_currentPosition];
				}
			}
		}

		private void TaskOnError(LoadBundleTask loadBundleTask)
		{
			loadBundleTask.Error -= TaskOnError;
			loadBundleTask.Complete -= TaskOnComplete;

			_errorOccured = true;
			_maxThreads = _threadsList[0];
		}
	}
}
