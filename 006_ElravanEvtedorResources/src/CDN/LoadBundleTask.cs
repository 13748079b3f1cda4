/*
 * Wraps one BundleLoader and its web request as a queue task. Start subscribes to the loader and
 * calls Load with the stored time. The loader's outcome is passed on once, through Complete or
 * Error, after both handlers are removed. Stop closes the loader.
 */
using System;
using Elravan.Common;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using Elravan.Resources;
using UnityEngine;

namespace Elravan.Evtedor.Resources.CDN
{
	internal class LoadBundleTask : ITask<LoadBundleTask>
	{
		private readonly WebRequestBase _bundleRequest;
		/// <summary>
		/// Passed to Loader.Load; the CDN bundle sets it to Time.time plus the retry delay.
		/// </summary>
		private readonly float          _time;

		public LoadBundleTask( BundleLoader loader, WebRequestBase bundleRequest, float time )
		{
			_time = time;
			Loader = loader;
			_bundleRequest = bundleRequest;
		}

		public Action<LoadBundleTask> Complete { get; set; }

		public Action<LoadBundleTask> Error { get; set; }

		public int Priority { get; set; }

		public BundleLoader Loader { get; private set; }

		public void Start()
		{
			Loader.Complete += LoaderOnComplete;
			Loader.Error += LoaderOnError;

			Loader.Load(_bundleRequest, _time);
		}

		private void LoaderOnError( RequestLoader loader )
		{
			// Both handlers are unsubscribed first, so a later loader event cannot reach this task
			// again.
			Loader.Complete -= LoaderOnComplete;
			Loader.Error -= LoaderOnError;

			if(Error != null)
			{
				Error(this);
			}
		}

		private void LoaderOnComplete( RequestLoader loader )
		{
			Loader.Complete -= LoaderOnComplete;
			Loader.Error -= LoaderOnError;

			if(Complete != null)
			{
				Complete(this);
			}
		}

		public void Stop()
		{
			Loader.Close();
		}

		public float GetProgress()
		{
			return Loader.GetProgress();
		}
	}
}
