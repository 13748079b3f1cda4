/*
 * Wraps each marketing milestone in a DeltaDNA GameEvent named trackSomething, with its values
 * attached through chained AddParam calls. Each is passed to Record, which drops the event when
 * there is no Config instance or DeltaDNA is disabled. Otherwise Record hands the event to the
 * DDNA singleton. The instance is created on first access and holds no state.
 */
using DeltaDNA;
using Evtedor.Configuration;

namespace Evtedor.Statistic
{
    /// <summary>
    /// The player's milestones that marketing follows (levels, the first payment, the tutorial's
    /// end, watched ads), recorded as DeltaDNA events unless DeltaDNA is turned off.
    /// </summary>
    public class TrackingSystem
    {
        private static TrackingSystem _instance;

        public static TrackingSystem Instance
        {
            // Created on first use; every method only builds an event and forwards it to Record.
            get { return _instance ?? (_instance = new TrackingSystem()); }
        }

        public void LevelUp(int level)
        {
            Record(new GameEvent("trackLevelUp").AddParam("level", level));
        }

        public void FirstPayment(string currency, int price)
        {
            Record(new GameEvent("trackFirstPayment").AddParam("currency", currency).AddParam("price", price));
        }

        public void TutorEnd()
        {
            Record(new GameEvent("trackTutorialEnd"));
        }

        public void StartWachingAd(string contentId, string placementType, string adProvider)
        {
            Record(new GameEvent("trackAdStarted").AddParam("contentId", contentId).AddParam("placementType", placementType).AddParam("adProvider", adProvider));
        }

        public void AdWatched(string contentId, string placementType, string adProvider, double revenue)
        {
            Record(new GameEvent("trackAdWatched").AddParam("contentId", contentId).AddParam("placementType", placementType).AddParam("adProvider", adProvider).AddParam("revenue", revenue));
        }

        /// <summary>
        /// Every caller here builds a GameEvent, so the cast back from Params matches the object
        /// passed in.
        /// </summary>
        private static void Record(Params gameEvent)
        {
            // With no Config instance, or DeltaDNA disabled, the event is dropped, not kept for
            // later.
            if (Config.Instance == null || Config.Instance.DeltaDnaDisabled)
            {
                return;
            }
            Singleton<DDNA>.Instance.RecordEvent((GameEvent)gameEvent);
        }
    }
}
