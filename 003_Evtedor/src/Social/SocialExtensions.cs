/*
 * Publishes Open Graph stories about in-game progress to the user's Facebook timeline, and grants
 * a one-time reward on Facebook login. Init must run first, because every posting method reads the
 * app namespace, the default object URL and the asset URI provider it stores. Each public Post
 * method builds a localized title and description and resolves an icon URL through GetCdnIconName.
 * It then calls PostCustomStory, which checks login and publish permission before
 * DoPostCustomStory builds a form and POSTs it to the Graph API. FacebookReward listens to the
 * social manager's LoggedIn event and asks the shared logic to apply the Facebook reward if it was
 * not yet received.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Elravan.Social;
using UnityEngine;

namespace Evtedor.Social
{
    public static class FacebookOpenGraph
    {
        const string CDN_ICON_FILENAME_TEMPLATE = "facebook/{0}.jpeg";
        const string DEFAULT_ICON_NAME = "default";
        const string PUBLISH_PERMISSION_ID = "publish_actions";

        /// <summary>
        /// These static fields are written only by Init; a post made before Init sends an empty
        /// namespace and default URL, and the icon lookup dereferences _assetsUriProvider.
        /// </summary>
        static string _appNamespace;
        static string _ogObjectDefaultUrl;
        static RawCdnAssetsUriProvider _assetsUriProvider;

        /// <summary>
        /// Reported through the optional callback: PostedAwaitingResponse is raised once FB.API has
        /// been called, Success or FailedErrorOccured from the response handler, and
        /// FailedNoPermissionGranted only when the user refuses the permission prompt.
        /// </summary>
        public enum PostingState
        {
            FailedNoPermissionGranted,
            FailedErrorOccured,
            PostedAwaitingResponse,
            Success
        }

        /// <summary>
        /// Passing an instance marks a post as explicitly shared. It adds the fb:explicitly_shared
        /// field, logs an app event, and is the only case in which a missing publish permission
        /// leads to a prompt instead of the post being dropped.
        /// </summary>
        public class ExplicitData
        {
            public enum UIType
            {
                win,
                battle_report,
                new_hero,
                fuse_hero,
                tournament
            }

            public enum BattleReasonType
            {
                npc,
                player,
                revenge,
                mine,
                key,
                city
            }

            public UIType UI;
            public string Reason;
            public bool SkipEvent;

            /// <summary>
            /// Readable summary for logs; the enum prints by its lowercase member name, for example
            /// UI=battle_report.
            /// </summary>
            public override string ToString()
            {
                return string.Format("ExplicitData(UI={0}, Reason={1}, SkipEvent={2})", UI, Reason, SkipEvent);
            }
        }

        public static void Init(string appNamespace, string ogObjectDefaultUrl, RawCdnAssetsUriProvider assetsUriProvider)
        {
            _appNamespace = appNamespace;
            _ogObjectDefaultUrl = ogObjectDefaultUrl;
            _assetsUriProvider = assetsUriProvider;
        }

        /// <summary>
        /// Entry point for every story, responsible only for the login and permission gate.
        /// </summary>
        static void PostCustomStory(
            string actionType,
            string objectType,
            string objectUrl,
            string objectTitle,
            string objectDescription,
            string objectImageUrl,
            ExplicitData explicitData = null,
            Dictionary<string, string> additionalObjectParams = null,
            Dictionary<string, string> additionalActionParams = null,
            Action<PostingState> onPostingStateChanged = null)
        {
            // A user who is not logged in gets no post and no callback.
            if (!SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook))
            {
                return;
            }

            if (SocialManager.Instance.CheckPermission(SocialPlatform.Facebook, PUBLISH_PERMISSION_ID))
            {
                DoPostCustomStory(actionType, objectType, objectUrl, objectTitle, objectDescription, objectImageUrl,
                    explicitData, additionalObjectParams, additionalActionParams, onPostingStateChanged);
            }
            else
            {
                // Without the permission and without explicitData the story is dropped silently,
                // so routine progress stories never open a permission dialog.
                if (explicitData != null)
                {
                    // The lambda captures all arguments, so the post is rebuilt in full once the
                    // user answers.
                    SocialManager.Instance.RequestPermission(SocialPlatform.Facebook, PUBLISH_PERMISSION_ID, allowed =>
                    {
                        if (allowed)
                        {
                            DoPostCustomStory(actionType, objectType, objectUrl, objectTitle, objectDescription, objectImageUrl,
                                explicitData, additionalObjectParams, additionalActionParams, onPostingStateChanged);
                        }
                        else
                        {
                            UnityEngine.Debug.Log("FB. User didn't allow publish_actions permission");
                            if (onPostingStateChanged != null)
                            {
                                onPostingStateChanged(PostingState.FailedNoPermissionGranted);
                            }
                        }
                    });
                }
            }
        }

        static void DoPostCustomStory(
            string actionType,
            string objectType,
            string objectUrl,
            string objectTitle,
            string objectDescription,
            string objectImageUrl,
            ExplicitData explicitData = null,
            Dictionary<string, string> additionalObjectParams = null,
            Dictionary<string, string> additionalActionParams = null,
            Action<PostingState> onPostingStateChanged = null)
        {
            // The story falls back to en_US when the current locale has no Facebook locale.
            var lang = Elravan.Locale.Locale.Current.FbLocale;
            if (string.IsNullOrEmpty(lang))
            {
                lang = "en_US";
            }

            // Base object properties; entries in additionalObjectParams overwrite these by key, so
            // passing "og:image" there would replace the resolved icon.
            var objectParams = new Dictionary<string, string>
            {
                {"og:url", objectUrl},
                {"og:locale", lang},
                {"og:title", objectTitle},
                {"og:description", objectDescription},
                {"og:image", objectImageUrl}
            };

            if (additionalObjectParams != null)
            {
                foreach (var kv in additionalObjectParams)
                {
                    objectParams[kv.Key] = kv.Value;
                }
            }

            var form = new WWWForm();
            // The whole object goes as one JSON field named after the object type, for example a
            // "quest" field holding {"og:url":...,"og:title":...}.
            form.AddField(objectType, JsonFx.Json.JsonWriter.Serialize(objectParams));

            if (explicitData != null)
            {
                // Explicit shares are logged as an app event carrying only the action and object
                // type, with no numeric value.
                form.AddField("fb:explicitly_shared", "true");

                string eventName = "shared event on FB";
                float? valueToSum = null;
                var eventParams = new Dictionary<string, object>
				{
   					{"action", actionType},
					{"object", objectType}
				};
                Facebook.Unity.FB.LogAppEvent(eventName, valueToSum, eventParams);
            }

            // Entries with null or empty values are skipped, so an empty message adds no field to
            // the form.
            if (additionalActionParams != null)
            {
                foreach (var kv in additionalActionParams)
                {
                    if (string.IsNullOrEmpty(kv.Value))
                    {
                        continue;
                    }

                    form.AddField(kv.Key, kv.Value);
                }
            }

            // The action path joins namespace and action, for example namespace "game" with action
            // "complete" gives "/me/game:complete".
            Facebook.Unity.FB.API(
                    string.Format("/me/{0}:{1}", _appNamespace, actionType), Facebook.Unity.HttpMethod.POST,
                    r =>
                    {
                        // A failure can show up either as a transport error string or as an
                        // "error" key in an otherwise parsed result, and both cases report
                        // FailedErrorOccured.
                        if (!string.IsNullOrEmpty(r.Error))
                        {
                            UnityEngine.Debug.LogWarning("Error posting OG Story:\n" + r.Error);
                            if (onPostingStateChanged != null)
                            {
                                onPostingStateChanged(PostingState.FailedErrorOccured);
                            }
                        }
                        else if (r.ResultDictionary != null && r.ResultDictionary.ContainsKey("error"))
                        {
                            UnityEngine.Debug.LogWarning("Error posting OG Story:\n" + r.Error);
                            if (onPostingStateChanged != null)
                            {
                                onPostingStateChanged(PostingState.FailedErrorOccured);
                            }
                        }
                        else
                        {
                            UnityEngine.Debug.Log("Successfully posted OG Story:\n" + r.RawResult);
                            if (onPostingStateChanged != null)
                            {
                                onPostingStateChanged(PostingState.Success);
                            }
                        }
                    }, form);
            // Raised as soon as FB.API has been called, without waiting for the response handler.
            if (onPostingStateChanged != null)
            {
                onPostingStateChanged(PostingState.PostedAwaitingResponse);
            }

            // Sent for every post that reaches this point, even when explicitData is null.
            Mellano.Events.ExplicitSharedEvent.Send(explicitData);
        }

        /// <summary>
        /// Progress stories below pass no explicitData, so they only post when publish permission
        /// was already granted.
        /// </summary>
        public static void PostDailyQuestStory(string dailyQuestName)
        {
            string objectDescription = Locale.TryGet("open_graph_story_daily_quest");
            string imageUrl = GetCdnIconName("daily_quest", DEFAULT_ICON_NAME);

            PostCustomStory("complete", "quest", _ogObjectDefaultUrl, dailyQuestName, objectDescription, imageUrl);
        }

        public static void PostAcademyResearchStory(string upgradeName, string defId)
        {
            string objectDescription = Locale.TryGet("open_graph_story_academy_research");
            // The icon name is built from the definition id, for example defId "mage" tries
            // "facebook/mage_academy_research.jpeg" and then "facebook/default.jpeg".
            string imageUrl = GetCdnIconName(defId + "_academy_research", DEFAULT_ICON_NAME);

            PostCustomStory("research", "technology", _ogObjectDefaultUrl, upgradeName, objectDescription, imageUrl);
        }

        public static void PostAbilityUnlockStory(string abilityName, string objectName, string defId)
        {
            string objectDescription = Locale.TryGet("open_graph_story_ability_unlock", abilityName);
            string imageUrl = GetCdnIconName(defId + "_ability_unlocked", DEFAULT_ICON_NAME);
            
            PostCustomStory("unlock", "ability", _ogObjectDefaultUrl, abilityName, objectDescription, imageUrl);
        }

        public static void PostUnitUnlockStory(string unitName, string defId)
        {
            string objectDescription = Locale.TryGet("open_graph_story_unit_unlock", unitName);
            string imageUrl = GetCdnIconName(defId + "_unit_unlocked", DEFAULT_ICON_NAME);

            PostCustomStory("unlock", "new_troops", _ogObjectDefaultUrl, unitName, objectDescription, imageUrl);
        }

        public static void PostConstructBuildingStory(string buildingName)
        {
            string objectDescription = Locale.TryGet("open_graph_story_construct_building");
            string imageUrl = GetCdnIconName("item_built", DEFAULT_ICON_NAME);

            PostCustomStory("construct", "building", _ogObjectDefaultUrl, buildingName, objectDescription, imageUrl);
        }

        public static void PostUpgradeBuildingStory(string buildingName, int level)
        {
            string objectDescription = Locale.TryGet("open_graph_story_upgrade_building", buildingName, level);
            string imageUrl = GetCdnIconName("item_upgrade", DEFAULT_ICON_NAME);

            PostCustomStory("upgrade", "building", _ogObjectDefaultUrl, buildingName, objectDescription, imageUrl);
        }

        public static void PostUpgradeHeadquartersStory(int level)
        {
            string objectDescription = Locale.TryGet("open_graph_story_upgrade_hq", level);
            string imageUrl = GetCdnIconName("hq_upgrade", DEFAULT_ICON_NAME);

            // The title is the localized headquarters name, not a parameter.
            PostCustomStory("upgrade", "building", _ogObjectDefaultUrl, Locale.TryGet("headquarters_name"),
                            objectDescription, imageUrl);
        }

        public static void PostLevelUpStory(int level)
        {
            string objectDescription = Locale.TryGet("open_graph_story_level_up");
            string imageUrl = GetCdnIconName("level_up", DEFAULT_ICON_NAME);

            // The title is the localized formatted level, such as the "formated_level" text for
            // level 12.
            PostCustomStory("reach", "new_level", _ogObjectDefaultUrl, Locale.TryGet("formated_level", level),
                            objectDescription, imageUrl);
        }

        public static void PostReplayStory(string actionName, string objectName, string title, string desc, string iconName, string fallbackIconName, string battleId, string attackerName, ExplicitData explicitData, string userMessage = null, Action<PostingState> onPostingStateChanged = null)
        {
            // The attacker name is UTF-8 encoded and then Base64 encoded; a null or empty name
            // leaves the attacker parameter out entirely.
            var encodedName = String.IsNullOrEmpty(attackerName) ? 
                null : Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(attackerName));

            // With a default URL U, battleId "42" and no attacker this yields "U?battleId=42";
            // with an attacker it appends "&attacker=" and the encoded name.
            string ogUrl = string.Format(
                "{0}?battleId={1}{2}", _ogObjectDefaultUrl, battleId,
                encodedName == null ? string.Empty : string.Format("&attacker={0}", encodedName));
            // Icon candidates are tried in order: iconName, fallbackIconName (skipped when null),
            // "default_attack", then "default".
            string imageUrl = GetCdnIconName(iconName, fallbackIconName, "default_attack", DEFAULT_ICON_NAME);
            // A message field is sent only when userMessage is non-null; an empty string is later
            // dropped by the empty-value filter.
            Dictionary<string, string> additionalActionParams = userMessage == null ? null :
                new Dictionary<string, string>
                {
                    {"message", userMessage}
                };

            title = Locale.TryGet("replay_click_to_watch_title");
            PostCustomStory(actionName, objectName, ogUrl, title, desc, imageUrl, explicitData, null, additionalActionParams, onPostingStateChanged);
        }

        public static void PostRecruitNewMercStory(string heroId, ExplicitData explicitData)
        {
            var icon = GetCdnIconName(heroId + "_merc", DEFAULT_ICON_NAME);
            PostCustomStory("recruit", "new_mercenary", _ogObjectDefaultUrl, Locale.TryGet("open_graph_story_new_merc_title"),
                            Locale.TryGet("open_graph_story_new_merc_desc"), icon, explicitData);
        }

        public static void PostFuseMercStory(string heroId, ExplicitData explicitData)
        {
            var icon = GetCdnIconName(heroId + "_merc", DEFAULT_ICON_NAME);
            PostCustomStory("increase", "mercenary_rank", _ogObjectDefaultUrl, Locale.TryGet("open_graph_story_fuse_merc_title"),
                            Locale.TryGet("open_graph_story_fuse_merc_desc"), icon, explicitData);
        }

        public static void PostTournamentStartedStory()
        {
            var iconName = GetCdnIconName("tournament_start", DEFAULT_ICON_NAME);
            PostCustomStory("participate_in", "tournament", _ogObjectDefaultUrl, Locale.TryGet("tournament_start_og_title"), Locale.TryGet("tournament_og_desc_started"), iconName);
        }

        /// <summary>
        /// Promotion switches both the action and the object, join/new_league instead of
        /// complete_tourney/tournament, and chooses the description key; the place is passed to the
        /// localized text.
        /// </summary>
        public static void PostTournamentRewardStory(bool promoted, int place, ExplicitData explicitData)
        {
            var iconName = GetCdnIconName("tournament_end", DEFAULT_ICON_NAME);
            var objectName = promoted ? "new_league" : "tournament";
            var actionName = promoted ? "join" : "complete_tourney";
            PostCustomStory(actionName, objectName, _ogObjectDefaultUrl, Locale.TryGet("tournament_og_title"),
                            Locale.TryGet(promoted ? "tournament_og_desc_promoted" : "tournament_og_desc_completed", place), iconName, explicitData);
        }

        static string GetCdnIconName(string name, params string[] fallbackNames)
        {
            return GetCdnIconNameFromManifest(name, fallbackNames);
        }

        /// <summary>
        /// Maps each name to "facebook/{name}.jpeg" and asks the asset provider for its URI. The
        /// first non-null URI wins, trying the primary name before the fallbacks in order.
        /// </summary>
        static string GetCdnIconNameFromManifest(string name, params string[] fallbackNames)
        {
            var filename = string.Format(CDN_ICON_FILENAME_TEMPLATE, name);
            var url = _assetsUriProvider.GetAssetUri(filename);
            if (url != null)
            {
                return url;
            }

            // Null fallbacks are skipped, which lets callers pass optional fallback names without
            // checking them first.
            foreach (var fileName in fallbackNames)
            {
                if (fileName == null)
                {
                    continue;
                }

                filename = string.Format(CDN_ICON_FILENAME_TEMPLATE, fileName);
                url = _assetsUriProvider.GetAssetUri(filename);
                if (url != null)
                {
                    return url;
                }
            }

            // This fixed URL is returned when no candidate resolves, so callers always get a
            // non-null image URL.
            return "http://cdn.example/files/game/files/facebook/default.1.jpeg";
        }
    }

    /// <summary>
    /// Subscribes to LoggedIn on construction, so the owner must call Dispose to unsubscribe; until
    /// then the manager's event keeps this instance reachable.
    /// </summary>
    public class FacebookReward : IDisposable
    {
        public FacebookReward(Evtedor.SharedLogic.ISharedLogic logic, Elravan.Social.ISocialManager socialManager)
        {
            _logic = logic;
            _socialManager = socialManager;

            _socialManager.LoggedIn += OnLoggedIn;
        }

        /// <summary>
        /// Logins on other platforms are ignored, and the Facebook login is checked again through
        /// the SocialManager singleton rather than the injected manager.
        /// </summary>
        private void OnLoggedIn(SocialPlatform platform)
        {
            if (platform != SocialPlatform.Facebook || 
                !SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook))
            {
                return;
            }

            // The received flag in shared player data keeps the reward from being applied more
            // than once.
            if (_logic.Data.self.facebookRewardReceived == true)
            {
                return;
            }

            var accepted = true; // if you want apply coupon on login event
            _logic.Commands.ApplyFacebookReward(accepted);
        }

        public void Dispose()
        {
            // Guards against a null manager; the constructor does not reject null, though
            // subscribing to a null manager would already have thrown.
            if (_socialManager != null)
            {
               _socialManager.LoggedIn -= OnLoggedIn;
            }
        }
        
        readonly Evtedor.SharedLogic.ISharedLogic _logic;
        readonly Elravan.Social.ISocialManager _socialManager;
    }
}
