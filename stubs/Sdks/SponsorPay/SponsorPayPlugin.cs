// Stand-in for SponsorPay's (Fyber's) plugin for rewarded videos: no video offer is ever
// available; a request answers "none", and starting a video ends it at once with an error.
using System;

namespace SponsorPay
{
    public class SponsorPayPlugin
    {
        public event Action<string> OnNativeExceptionReceived;
        public event Action<bool> OnBrandEngageRequestResponseReceived;
        public event Action<string> OnBrandEngageRequestErrorReceived;
        public event Action<string> OnBrandEngageResultReceived;

        public void Start(string appId, string userId, string securityToken)
        {
        }

        public void ShowBrandEngageRewardNotification(bool show)
        {
        }

        public void ShowVCSNotifications(bool show)
        {
        }

        public void RequestBrandEngageOffers(string currencyName, bool queryVcs)
        {
            if (OnBrandEngageRequestResponseReceived != null)
            {
                OnBrandEngageRequestResponseReceived(false);
            }
        }

        public void StartBrandEngage()
        {
            if (OnBrandEngageResultReceived != null)
            {
                OnBrandEngageResultReceived("ERROR");
            }
        }
    }
}
