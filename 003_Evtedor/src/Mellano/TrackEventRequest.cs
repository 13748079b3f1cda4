using System.Collections.Generic;
using System.Reflection;
using Evtedor.SharedLogic;
using JsonFx.Json;

namespace Evtedor.Mellano
{
    /// <summary>
    /// A tracked event: the player and session fields every event carries (EventFactory fills
    /// them), and the event's own fields in its subclasses.
    /// </summary>
    [MellanoRequestClass("track_event")]
    public class TrackEventRequest : BaseMellanoRequest
    {
        [JsonName("event_id")]
        public int EventId { get; set; }

        [JsonName("app_user_id")]
        public string AppUserId { get; set; }

        [JsonName("distinct_id")]
        public string DistinctId { get; set; }

        [JsonName("client_timestamp")]
        public long ClientTimestamp { get; set; }

        [JsonName("logged_at")]
        public long LoggedAt { get; set; }

        [JsonName("platform")]
        public string Platform { get; set; }

        [JsonName("social")]
        public string Social { get; set; }

        [JsonName("social_id")]
        public string SocialId { get; set; }

        [JsonName("client_version")]
        public string ClientVersion { get; set; }

        [JsonName("connection_type")]
        public string ConnetctionType { get; set; }

        [JsonName("if_tester")]
        public bool IfTester { get; set; }

        [JsonName("timezone")]
        public string Timezone { get; set; }

        [JsonName("user_level")]
        public int UserLevel { get; set; }

        [JsonName("user_rating")]
        public int UserRating { get; set; }

        [JsonName("country")]
        public string Country { get; set; }

        [JsonName("content_version")]
        public string ContentVersion { get; set; }

        [JsonName("wood_amt")]
        public int WoodAmt { get; set; }

        [JsonName("iron_amt")]
        public int IronAmt { get; set; }

        [JsonName("bucks_amt")]
        public int BucksAmt { get; set; }

        [JsonName("oil_amt")]
        public int OilAmt { get; set; }

        [JsonName("hq_level")]
        public int HqLevel { get; set; }

        /// <summary>
        /// Kept and sent again after a failed send until the analytics server takes it.
        /// </summary>
        [JsonIgnore]
        public bool Endless { get; set; }

        /// <summary>
        /// The event type's name with a lower case first letter: BuildingAbort is "buildingAbort".
        /// </summary>
        public virtual string DDnaEventName()
        {
            var name = TalbenoEventTypeAttribute.GetEventId(GetType()).ToString();
            return char.ToLowerInvariant(name[0]) + name.Substring(1);
        }

        public virtual void AddDDnaParams(DeltaDNA.GameEvent gameEvent, ISharedLogic logic, Dictionary<string, string> extraParams)
        {
            AddAllParameters(gameEvent, null);
        }

        /// <summary>
        /// Adds the event's own properties (not the common ones) that have a value, named with a
        /// lower case first letter; names in ignore, in lower case, are left out.
        /// </summary>
        protected void AddAllParameters(DeltaDNA.GameEvent gameEvent, HashSet<string> ignore)
        {
            foreach (var property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.DeclaringType == typeof(TrackEventRequest) || property.DeclaringType == typeof(BaseMellanoRequest))
                {
                    continue;
                }
                if (ignore != null && ignore.Contains(property.Name.ToLowerInvariant()))
                {
                    continue;
                }
                var value = property.GetValue(this, null);
                if (value != null)
                {
                    gameEvent.AddParam(char.ToLowerInvariant(property.Name[0]) + property.Name.Substring(1), value);
                }
            }
        }
    }
}
