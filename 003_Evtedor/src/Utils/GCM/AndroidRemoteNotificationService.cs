/*
 * Android bridge for remote notifications: static calls into a native services class, with results
 * coming back as C# events. The first instance to wake becomes the shared Instance, survives scene
 * loads and passes its GameObject name to the native Init. Registration results and messages
 * arrive as single strings in the private JavaCallback_ methods, which wrap them in event
 * arguments and raise RegistrationFinished or MessageReceived. Each native call opens and disposes
 * its own AndroidJavaClass, and in the editor every call returns early and GetRegistrationId
 * returns an empty string.
 */
using System;
using UnityEngine;

namespace Evtedor.Utils.GCM
{
	public class AndroidRemoteNotificationService : MonoBehaviour
	{
		const string _servicesClass = "com.elravan.remotenotificationsplugin.RemoteNotificationServicesFacade";
		static AndroidRemoteNotificationService _mInstance;

		public event EventHandler<GcmRegistrationResultArgs> RegistrationFinished;
		public event EventHandler<GcmMessageReceivedArgs> MessageReceived;

		public static AndroidRemoteNotificationService Instance
		{
			get { return _mInstance; }
		}

		public void Awake()
		{
			// A later instance returns here and is neither registered nor destroyed, so only the
			// first one receives callbacks.
			if (_mInstance != null)
				return;
			_mInstance = this;
			DontDestroyOnLoad(_mInstance);
			InitPlugin();
		}

		public void InitPlugin()
		{
			if (Application.isEditor)
				return;
			using(var servicesClass = new AndroidJavaClass(_servicesClass))
				servicesClass.CallStatic("Init", new object[]{ gameObject.name});
		}
		
		public void RegisterForRemoteNotifications()
		{
			if (Application.isEditor)
				return;
			using(var servicesClass = new AndroidJavaClass(_servicesClass))
				servicesClass.CallStatic("RegisterForRemoteNotifications", new object[] { });
		}

		public void UnregisterForRemoteNotifications()
		{
			if (Application.isEditor)
				return;
			using(var servicesClass = new AndroidJavaClass(_servicesClass))
				servicesClass.CallStatic("UnregisterForRemoteNotifications", new object[] { });
		}

		public string GetRegistrationId()
		{
			if (Application.isEditor)
				return String.Empty;
			using(var servicesClass = new AndroidJavaClass(_servicesClass))
				return servicesClass.CallStatic<string>("GetRegistrationId", new object[] { });
		}

		private void JavaCallback_RegistrationSucceeded(string registrationId)
		{
			// Success carries an empty Error and failure an empty RegId, so handlers can tell them
			// apart.
			var handleArgs = new GcmRegistrationResultArgs(registrationId, string.Empty);
			Debug.Log("GCM Reg finished:" + registrationId);
			OnRegistrationFinished(handleArgs);
		}

		private void JavaCallback_RegistrationFailed(string error)
		{
			var handleArgs = new GcmRegistrationResultArgs(string.Empty, error);
			OnRegistrationFinished(handleArgs);
		}

		private void JavaCallback_MessageReceived(string message)
		{
			var handleArgs = new GcmMessageReceivedArgs(message);
			Debug.Log("GCM Message:" + message);
			OnMessageReceived(handleArgs);
		}

		protected virtual void OnRegistrationFinished(GcmRegistrationResultArgs e)
		{
			// The delegate is copied to a local first, so a handler removed between the null check
			// and the call cannot leave a null to invoke.
			EventHandler<GcmRegistrationResultArgs> handler = RegistrationFinished;
			if(handler != null)
				handler(this, e);
		}
		protected virtual void OnMessageReceived(GcmMessageReceivedArgs e)
		{
			EventHandler<GcmMessageReceivedArgs> handler = MessageReceived;
			if (handler != null)
				handler(this, e);
		}
	}
}
