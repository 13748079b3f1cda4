/*
 * Holds one player's profile and ranking data for social and leaderboard views, filled either by
 * property setters or from a server PlayerInfoResult. Level is never set directly: each Experience
 * assignment recomputes it through a static experience-to-level converter shared by all instances.
 * That converter must be installed with SetupLevelConverter before any Experience is assigned,
 * including through the server-result constructor. CompareTo orders players by Rating, then
 * Experience, then Name.
 */
using System;

namespace Evtedor.Social
{
    public class PlayerGameData : IComparable<PlayerGameData>
    {
        public string UserId { get; set; }
        public Elravan.Social.SocialPlatform Platform { get; set; }
        public string PictureUrl { get; set; }
        public string MapId { get; set; }
        public string FlagId { get; set; }
        public string Name { get; set; }
        public int Rating { get; set; }

        /// <summary>
        /// Level follows Experience only while a converter is installed; with none, Level keeps its
        /// previous value, which is 0 on a new instance.
        /// </summary>
        public int Experience
        {
            get { return _exp; }
            set
            {
                _exp = value;
                if (_expToLevelConverter != null)
                {
                    Level = _expToLevelConverter(_exp);
                }
            }
        }

        public int Level { get; private set; }
        public int TopPlacementChange { get; set; }
        public bool NewInTop { get; set; }
        public int League { get; set; }
        public int ClanDonateExp { get; set; }

        public PlayerGameData()
        {
        }

        /// <summary>
        /// Copies the server fields and builds a 64x64 picture URL only when the links map has an
        /// "FB" entry; otherwise PictureUrl stays null.
        /// </summary>
        public PlayerGameData(string userId, Evtedor.Server.PlayerInfoResult res)
        {
            UserId = userId;
            Experience = res.Experience;
            MapId = res.MapId;
            Name = res.Name;
            Rating = res.Rating;
            FlagId = res.FlagId;
            League = res.League;
            ClanDonateExp = res.ClanDonateExp;
            if (res.Links != null && res.Links.ContainsKey("FB"))
            {
                PictureUrl = string.Format("https://graph.facebook.com/{0}/picture?width=64&height=64", res.Links["FB"]);
            }
        }

        /// <summary>
        /// Replaces the converter for every instance, but existing objects keep their old Level
        /// until their Experience is set again.
        /// </summary>
        public static void SetupLevelConverter(Func<int, int> expToLevelConverter)
        {
            _expToLevelConverter = expToLevelConverter;
        }

        /// <summary>
        /// Ascending by Rating, then Experience; on ties the name comparison is negated, so with
        /// equal stats "Bob" sorts before "Ann".
        /// </summary>
        public virtual int CompareTo(PlayerGameData other)
        {
            var res = Rating.CompareTo(other.Rating);
            if (res != 0)
                return res;

            var byExp = Experience.CompareTo(other.Experience);
            if (byExp != 0)
            {
                return byExp;
            }

            return -string.Compare(Name, other.Name, StringComparison.Ordinal);
        }

        /// <summary>
        /// Static, so one converter serves all PlayerGameData objects.
        /// </summary>
        static Func<int, int> _expToLevelConverter;
        private int _exp;
    }
}
