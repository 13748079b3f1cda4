// Stand-in for UnityEngine.Social and its local user (the device's game service: Game Center, or
// Google Play Games once activated): sign-in is not rebuilt, so the service refuses it.
using System;

namespace UnityEngine
{
    public static class Social
    {
        private static readonly LocalUser _localUser = new LocalUser();

        public static LocalUser localUser
        {
            get { return _localUser; }
        }

        public class LocalUser
        {
            public string id
            {
                get { return ""; }
            }

            public string userName
            {
                get { return ""; }
            }

            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("Social: the game service refuses the sign-in (stand-in)");
                callback(false);
            }
        }
    }
}
