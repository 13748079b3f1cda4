// Stand-in for the Helpshift support SDK: there is no support desk to talk to, so asking for a
// conversation says so in the log.
using UnityEngine;

namespace Helpshift
{
    public class HelpshiftSdk
    {
        private static HelpshiftSdk _instance;

        public static HelpshiftSdk getInstance()
        {
            if (_instance == null)
            {
                _instance = new HelpshiftSdk();
            }
            return _instance;
        }

        public void showConversation()
        {
            Debug.Log("Helpshift (stand-in): support conversations are not available");
        }
    }
}
