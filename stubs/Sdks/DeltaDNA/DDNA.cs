// Stand-in for DeltaDNA's DDNA analytics entry point: nothing is sent anywhere; what it is given
// goes to the log.
using UnityEngine;

namespace DeltaDNA
{
    public class DDNA : Singleton<DDNA>
    {
        public string ClientVersion { get; set; }

        public void StartSDK(string envKey, string collectUrl, string engageUrl)
        {
            StartSDK(envKey, collectUrl, engageUrl, null);
        }

        public void StartSDK(string envKey, string collectUrl, string engageUrl, string userId)
        {
            Debug.Log("DeltaDNA (stand-in, nothing sent): started for user " + (userId ?? "(none)") + ", client " + ClientVersion);
        }

        public void RecordEvent(GameEvent gameEvent)
        {
            Debug.Log("DeltaDNA (stand-in, nothing sent): " + gameEvent);
        }
    }
}
