/*
 * Turns the game's tracking requests into DeltaDNA GameEvent objects and records them through the
 * DDNA singleton. Init must run first to start the SDK, and SetData must run before converting
 * battle, level-up or purchase events, because those read the player's exp through the stored
 * shared logic. SendMellanoEvent passes each request to ConvertEvent, which takes the event name
 * from ConvertEventName and fills parameters per event type. Some types get hand-picked
 * parameters. Others copy the request's public properties by reflection in AddAllParameters, minus
 * the names in IGNORE_PARAMS.
 */
using System;
using System.Collections.Generic;
using DeltaDNA;
using UnityEngine;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using Evtedor.SharedLogic;
using System.Reflection;
using Evtedor.Configuration;
using Evtedor.Mellano.Events;

namespace Evtedor.Mellano
{
    class DeltaDNAStats
    {
        public const string DDNA_ENVIRONMENT_KEY_DEV = "YOUR_DDNA_DEV_ENVIRONMENT_KEY";
        public const string DDNA_ENVIRONMENT_KEY_PROD = "YOUR_DDNA_PROD_ENVIRONMENT_KEY";
        /// <summary>
        /// Collect and engage endpoints passed to both StartSDK calls in Init.
        /// </summary>
        public const string DDNA_COLLECT_URL = "http://collectYOUR_ACCOUNT_ID.deltadna.net/collect/api";
        public const string DDNA_ENGAGE_URL = "http://engageYOUR_ACCOUNT_ID.deltadna.net";

        /// <summary>
        /// Set only by SetData; stays null until then, so conversions that read player exp need
        /// SetData called first.
        /// </summary>
        private ISharedLogic _logic;

        /// <summary>
        /// Property names skipped by AddAllParameters, all in lower case, because the check
        /// lowercases the property name first; for example a property named DistinctId is never
        /// sent.
        /// </summary>
        static HashSet<string> IGNORE_PARAMS = new HashSet<string>{ 
            "distinctid", "platform", "social", "eventid", "loggedat", "clienttimestamp", "timezone", "appuserid", "socialid", "clientversion",
            "connetctiontype", "iftester", "country", "contentversion", "goldamtmax", "oilamtmax", "woodamtmax", "ironamtmax", "platformosversion", 
            "referrertype", "contentversion", "goldamtmax", "oilamtmax", "woodamtmax", "ironamtmax", "platformosversion", "referrertype", "referrercampaign",
            "referrersource",  "sessionnum", "screenheight", "screenwidth", "regdate",  "realbuycount", "devicemodel", "platfromid", "realspent", "requestid",
            "appid", "debug", "platformid", "serverversion", "abcode", "abgroup"};


        public DeltaDNAStats() {
        }

        /// <summary>
        /// Starts the SDK with the production key, after setting ClientVersion from the game
        /// config.
        /// </summary>
        public void Init(string userId)
        {
            string envKey = DDNA_ENVIRONMENT_KEY_PROD;
            DDNA.Instance.ClientVersion = Evtedor.Configuration.Config.Instance.Version;

            // A null userId calls the StartSDK overload that takes no user id; any other value is
            // passed through as given.
            if (userId == null)
            {
            	DDNA.Instance.StartSDK(envKey, DDNA_COLLECT_URL, DDNA_ENGAGE_URL);
            }
            else
            {
            	DDNA.Instance.StartSDK(envKey, DDNA_COLLECT_URL, DDNA_ENGAGE_URL, userId);
            }
        }

        /// <summary>
        /// Only the shared logic is kept; it supplies player.exp for the userXP parameter.
        /// </summary>
        public void SetData(ISharedLogic logic, DataCenter dataCenter) 
        {
            _logic = logic;
        }

        /// <summary>
        /// Builds a GameEvent for one request. The event type is the id that
        /// TalbenoEventTypeAttribute.GetEventId returns for the request's runtime type. Each case
        /// casts evt to its concrete request class, so a request whose id does not match its class
        /// throws InvalidCastException. extraParams is read only for PurchaseDone.
        /// </summary>
        public GameEvent ConvertEvent(TrackEventRequest evt, Dictionary<string, string> extraParams)
        {
            var eventType = TalbenoEventTypeAttribute.GetEventId(evt.GetType());
            var gameEventName = ConvertEventName(eventType);

            GameEvent gameEvent = new GameEvent(gameEventName);

            switch (eventType)
            {
                case MellanoEventType.SessionStart:
                    // Special case for session start, catch's all  
                    AddAllParameters(evt, gameEvent, new HashSet<string> {"distinctid", "realbuycount", "appid", "realspent"});
                    break;

                case MellanoEventType.BattleStart:
                        var battleStartEvent = (BattleStartEvent)evt;
                        gameEvent
                            .AddParam("isTutorial", false)
                            .AddParam("missionID", battleStartEvent.DefenceUserId + "-" + battleStartEvent.IsNpc)
                            .AddParam("missionName", battleStartEvent.DefenceUserId + "-" + battleStartEvent.IsNpc)
                            .AddParam("userLevel", battleStartEvent.UserLevel)
                            .AddParam("userScore", battleStartEvent.UserRating)
                            .AddParam("userXP", _logic.Data.self.player.exp);
                    break;

                case MellanoEventType.BattleWon:
                    var battleWonEvent = (BattleWonEvent)evt;
                    gameEvent
                        .AddParam("isTutorial", false)
                        .AddParam("missionID", battleWonEvent.DefenceUserId + "-" + battleWonEvent.IsNpc)
                        .AddParam("missionName", battleWonEvent.DefenceUserId + "-" + battleWonEvent.IsNpc)
                        .AddParam("userLevel", battleWonEvent.UserLevel)
                        .AddParam("userScore", battleWonEvent.UserRating)
                        .AddParam("userXP", _logic.Data.self.player.exp);

                    // The reward is a Product holding a name plus a nested Product of everything
                    // granted: rating as an item, the optional object, and the four resources as
                    // GRIND currency.
                    var reward = new Product() 
                        .AddParam("rewardName", "Won Reward");

                    var products = new Product();
                    products.AddItem("Rating", "Rating", battleWonEvent.RatingAmt);
                    // The object item is added only when ObjectType is non-empty, with a count of
                    // 1.
                    if (!String.IsNullOrEmpty(battleWonEvent.ObjectType))
                    {                    
                        products.AddItem(battleWonEvent.ObjectType, "ObjectType", 1);
                    }
                    products.AddVirtualCurrency("Gold", "GRIND", battleWonEvent.GoldAmtReward);
                    products.AddVirtualCurrency("Wood", "GRIND", battleWonEvent.WoodAmtReward);
                    products.AddVirtualCurrency("Iron", "GRIND", battleWonEvent.IronAmtReward);
                    products.AddVirtualCurrency("Oil", "GRIND", battleWonEvent.OilAmtReward);
                    reward.AddParam("rewardProducts", products);
                    gameEvent.AddParam("reward", reward);
                    break;

                case MellanoEventType.BattleLose:
                    var battleLoseEvent = (BattleLoseEvent)evt;
                    // Same mission fields as a win, with the destroy progress sent as
                    // terminationReason.
                    gameEvent
                        .AddParam("isTutorial", false)
                        .AddParam("missionID", battleLoseEvent.DefenceUserId + "-" + battleLoseEvent.IsNpc)
                        .AddParam("missionName", battleLoseEvent.DefenceUserId + "-" + battleLoseEvent.IsNpc)
                        .AddParam("userLevel", battleLoseEvent.UserLevel)
                        .AddParam("userScore", battleLoseEvent.UserRating)
                        .AddParam("userXP",  _logic.Data.self.player.exp)
                        .AddParam("terminationReason", battleLoseEvent.DestroyProgress);
                    break;
            
                case MellanoEventType.UserLevelup:
                    var levelUpEvent = (UserLevelupEvent)evt;
                        gameEvent
                        .AddParam("isTutorial", false)
                        .AddParam("userLevel", levelUpEvent.Level)
                        .AddParam("userScore", levelUpEvent.UserRating)
                        .AddParam("userXP", _logic.Data.self.player.exp)
                        .AddParam("bucksAmt", levelUpEvent.BucksAmt)
                        .AddParam("ironAmt", levelUpEvent.IronAmt)
                        .AddParam("userRating", levelUpEvent.UserRating);
                    break;

                case MellanoEventType.PurchaseDone:
                    var purchaseDoneEvent = (PurchaseDoneEvent) evt;
                    gameEvent
                        .AddParam("paymentCountry", purchaseDoneEvent.Country)
                        .AddParam("transactionID", !string.IsNullOrEmpty(purchaseDoneEvent.TransId) ? purchaseDoneEvent.TransId : "FAKE")
                        .AddParam("transactionName", "BUCKS PURCHASE")
                        .AddParam("transactionOfferName", purchaseDoneEvent.OfferName)
                        .AddParam("transactionServer", Application.platform == RuntimePlatform.IPhonePlayer ? "APPLE" : "GOOGLE")
                        .AddParam("transactionType", !string.IsNullOrEmpty(purchaseDoneEvent.OfferName) ? "OFFER" : "PURCHASE")
                        .AddParam("userLevel", purchaseDoneEvent.UserLevel)
                        .AddParam("userScore", purchaseDoneEvent.UserRating)
                        .AddParam("userRating", purchaseDoneEvent.UserRating)
                        .AddParam("userXP", _logic.Data.self.player.exp)
                        .AddParam("woodAmt", evt.WoodAmt)
                        .AddParam("productID", purchaseDoneEvent.TierName);
                    // Bought bucks go in as PREMIUM virtual currency; the real money spent is
                    // recorded from the transaction's currency and sum.
                    gameEvent.AddParam("productsReceived", new Product().AddVirtualCurrency("BUCKS", "PREMIUM", purchaseDoneEvent.BoughtAmt));
                    gameEvent.AddParam("productsSpent", new Product().SetRealCurrency(purchaseDoneEvent.TransCurrency, purchaseDoneEvent.TransSum));
                    gameEvent.AddParam("ironAmt", evt.IronAmt);
                    gameEvent.AddParam("bucksAmt", evt.BucksAmt);
                    gameEvent.AddParam("bucksAmt", evt.BucksAmt);
                    gameEvent.AddParam("oilAmt", evt.OilAmt);
                    gameEvent.AddParam("hqLevel", evt.HqLevel);
                    // When extraParams is not null it must contain both "receipt" and "sig", or
                    // the indexer throws KeyNotFoundException.
                    if (extraParams != null)
                    {
                        gameEvent
                            .AddParam("transactionReceipt", extraParams["receipt"])
                            .AddParam("transactionReceiptSignature", extraParams["sig"]);
                    }
                    break;
            
                // These types, like the default case, get no hand-picked fields; every
                // non-ignored, non-null property is sent as is.
                case MellanoEventType.BattleBase:

                case MellanoEventType.RateUs:
                case MellanoEventType.GuildJoinCand:
                case MellanoEventType.GuildInviteUsed:
                case MellanoEventType.GuildReqSpeedup:
                case MellanoEventType.GuildTransferCand:
                case MellanoEventType.GuildTransferDone:
                case MellanoEventType.GuildContribution:
                case MellanoEventType.GuildReqAttackAccept:
                case MellanoEventType.GuildDeclineAttack:
                case MellanoEventType.GuildQuit:
                case MellanoEventType.GuildBossLancher:

                case MellanoEventType.GuildCreatedSucc:
                case MellanoEventType.GuildJoined:
                case MellanoEventType.GuildJoinAcceptedByOwner:
                case MellanoEventType.GuildJoinAcceptedAuto:
                case MellanoEventType.GuildJoinAcceptedByElder:
                    AddAllParameters(evt, gameEvent);
                    break;

                case MellanoEventType.AchievementUnlocked:
                    var accEvent = (AchievementUnlockedEvent) evt;
                    // The Reward property is sent as rewardAmount, and "reward" is excluded from
                    // the reflection pass so it is not also sent under its own name.
                    gameEvent.AddParam("rewardAmount", accEvent.Reward);
                    AddAllParameters(evt, gameEvent, new HashSet<string>{"reward"});
                    break;

                case MellanoEventType.VideoOfferWatchEnd:
                    var watchEndEvt = (VideoOfferWatchEndEvent)evt;
                    // Revenue is scaled by 100 and truncated: 0.015 becomes 1.5, then 1. "revenue"
                    // is excluded below so the reflection pass does not add the unscaled value
                    // under the same name.
                    gameEvent.AddParam("revenue", (int)(watchEndEvt.Revenue * 100));
                    gameEvent.AddParam("videoAdProvider", watchEndEvt.AdProvider);
                    AddAllParameters(evt, gameEvent, new HashSet<string>{"revenue", "adprovider"});
                    break;

                case MellanoEventType.VideoOfferAvailible:
                case MellanoEventType.VideoOfferWatchBegin:
                    // These two request types are not cast. Both must expose a public AdProvider
                    // string property, or GetProperty returns null and the call throws. The value
                    // is renamed videoAdProvider.
                    var adProvider = (string) evt.GetType().GetProperty("AdProvider").GetValue(evt, null);
                    gameEvent.AddParam("videoAdProvider", adProvider);
                    AddAllParameters(evt, gameEvent, new HashSet<string>{"adprovider"});
                    break;

                case MellanoEventType.LoadingProgress:
                    // Only these three fields are sent; the request's other properties are not
                    // added.
                    var loadingProgressEvt = (LoadingProgressEvent)evt;
                    gameEvent.AddParam("stage", loadingProgressEvt.Stage);
                    gameEvent.AddParam("loadingTime", loadingProgressEvt.LoadingTime);
                    gameEvent.AddParam("ifFirstLoading", loadingProgressEvt.IfFirstLoading);
                    break;

                case MellanoEventType.SessionError:
                    var sessionError = (SessionErrorEvent)evt;
                    gameEvent.AddParam("errorCode", sessionError.ErrorCode);
                    gameEvent.AddParam("errorMessage", sessionError.ErrorMessage);
                    break;

                default:
                    AddAllParameters(evt, gameEvent);
                    break;
            }
            return gameEvent;
        }


        /// <summary>
        /// Copies each public property of the request's runtime type into the event. A property is
        /// skipped if its lowercased name is in IGNORE_PARAMS or additionIgnore, or if its value is
        /// null. Names are sent with a lowercase first letter, so GoldAmtReward becomes
        /// goldAmtReward.
        /// </summary>
        static void AddAllParameters(TrackEventRequest evt, GameEvent gameEvent, HashSet<string> additionIgnore = null) 
        {

            var properties = evt.GetType().GetProperties();

            foreach (var property in properties) {
                
                if (IGNORE_PARAMS.Contains(property.Name.ToLower())) continue;
                if ((additionIgnore != null) && additionIgnore.Contains(property.Name.ToLower())) continue;
                        
                var val = property.GetValue(evt, null);
                if(val==null) continue;

                gameEvent.AddParam(toLowerFirstLetter(property.Name), property.GetValue(evt, null));
            }

        }

        /// <summary>
        /// Converts and records in one step; any exception from ConvertEvent stops the record.
        /// </summary>
        public void SendMellanoEvent(TrackEventRequest evt, Dictionary<string, string> extraParams)
        {
            var gameEvent = ConvertEvent(evt, extraParams);
            DDNA.Instance.RecordEvent(gameEvent);
        }

        /// <summary>
        /// The five mapped types use DeltaDNA's standard event names. Every other type sends its
        /// enum name with a lowercase first letter, so GuildQuit becomes "guildQuit".
        /// </summary>
        static string ConvertEventName(MellanoEventType eventType)
        {
            var eventNameForEventType = new Dictionary<MellanoEventType, string>
            {
                { MellanoEventType.BattleStart, "missionStarted" },
                { MellanoEventType.BattleWon, "missionCompleted" },
                { MellanoEventType.BattleLose, "missionFailed" },
                { MellanoEventType.UserLevelup, "levelUp" },
                { MellanoEventType.PurchaseDone, "transaction" },
            };
            if (eventNameForEventType.ContainsKey(eventType))
            {
                return eventNameForEventType[eventType];
            }
            return toLowerFirstLetter(eventType.ToString());
        }

        /// <summary>
        /// Lowercases only the first character and keeps the rest, so "SessionStart" becomes
        /// "sessionStart". The text must not be empty, since indexing [0] would throw.
        /// </summary>
        static string toLowerFirstLetter(string text)
        {
            return text.ToLower()[0] + text.Substring(1);
        }
    }
}
