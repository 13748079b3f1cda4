// Stand-in for SponsorPay's (Fyber's) plugin holder, which hands out the one plugin instance; there
// is no native side to relay messages from, so it needs no scene object.
namespace SponsorPay
{
    public static class SponsorPayPluginMonoBehaviour
    {
        private static SponsorPayPlugin _pluginInstance;

        public static SponsorPayPlugin PluginInstance
        {
            get
            {
                if (_pluginInstance == null)
                {
                    _pluginInstance = new SponsorPayPlugin();
                }
                return _pluginInstance;
            }
        }
    }
}
