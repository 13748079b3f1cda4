/*
 * Builds a typed view of one player's state from a loosely typed object, then keeps it current by
 * applying named changes. The constructor checks each known key with haxe.root.Reflect.hasField
 * and reads it with haxe.lang.Runtime.getField. It turns each value into a nullable scalar, a
 * string, a typed object, a typed array or a DispatchingDictionary, and leaves absent keys null.
 * Public read-only properties reach the protected fields through protected getters. Dispatch is
 * the only public way to change state: it pops a field name off a path stack, then either replaces
 * that field and raises its matching event, or hands the rest of the path to the child that owns
 * it.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The client's copy of one player's state ("self", or "owner" of a map on view), kept
	/// up to date by the changes of each command through Dispatch.
	/// </summary>
	public class PlayerData: IDispatcher
	{
		/// <summary>
		/// Each event carries the field's new value. Dispatch raises it only when the path ends at
		/// that field, right after the field is assigned, so a handler that reads the matching
		/// property sees the same value. A change routed into a child (a path longer than one name)
		/// raises no event here, so listeners that need those changes must subscribe on the child.
		/// A subclass that assigns a protected field directly raises nothing either.
		/// </summary>
		public event Action<DispatchingDictionary<string, ResearchItem, ResearchItem>> actionsChanged;

		/// <summary>
		/// battleReports has int keys, made by the key converter passed when the dictionary is
		/// built. Subscribers get the whole replaced dictionary, never a single report.
		/// </summary>
		public event Action<DispatchingDictionary<int, BattleReport, BattleReport>> battleReportsChanged;

		/// <summary>
		/// Counter-style maps (chests, clan donate resources, clan war rewards, hero parts,
		/// resource limits and the like) hold int values, with int? as the third type argument. The
		/// event passes the new dictionary object, which replaces the old one rather than updating
		/// it.
		/// </summary>
		public event Action<DispatchingDictionary<string, int, int?>> chestsChanged;

		/// <summary>
		/// Scalar events pass a nullable value: a change whose value is null clears the field, and
		/// the handler receives null, not zero or false.
		/// </summary>
		public event Action<int?> clanDonateLimitResetsChanged;

		public event Action<DispatchingDictionary<string, int, int?>> clanDonateResourcesChanged;

		public event Action<DispatchingDictionary<string, int, int?>> clanWarRewardsChanged;

		public event Action<double?> clanDonateTimeChanged;

		/// <summary>
		/// String fields have no nested path. A longer path naming one of them throws instead of
		/// raising this event.
		/// </summary>
		public event Action<string> clanIdChanged;

		public event Action<string> clanRoleChanged;

		/// <summary>
		/// Typed-object events (advice, battle, free chest, global map, invites, offers, options,
		/// player, tournament) fire with a freshly built object when the whole field is replaced.
		/// Deeper edits go to that object's own Dispatch and do not raise the event here.
		/// </summary>
		public event Action<AdviceData> currentAdviceChanged;

		public event Action<BattleData> currentBattleChanged;

		public event Action<DispatchingDictionary<string, DailyQuestState, DailyQuestState>> dailyQuestsChanged;

		public event Action<int?> dailySessionChanged;

		public event Action<int?> dockLevelChanged;

		public event Action<bool?> facebookRewardReceivedChanged;

		public event Action<FreeChestData> freeChestChanged;

		public event Action<PlayerGlobalMap> globalMapChanged;

		public event Action<int?> headquartersLevelChanged;

		public event Action<DispatchingDictionary<string, int, int?>> heroBoostConsumablesChanged;

		public event Action<DispatchingDictionary<string, int, int?>> heroPartsChanged;

		public event Action<DispatchingDictionary<string, Hero, Hero>> heroesChanged;

		/// <summary>
		/// The inbox message type is named with its full namespace, so the type used is exactly the
		/// one in lanvetor.evtedor.gameData. The event fires only when the whole message map is
		/// replaced.
		/// </summary>
		public event Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.InboxMessage, global::lanvetor.evtedor.gameData.InboxMessage>> inboxMessagesChanged;

		public event Action<InvitesData> invitesChanged;

		public event Action<string> lastBattleIdChanged;

		public event Action<int?> lastClanWarIdChanged;

		public event Action<string> maxIapPurchasedChanged;

		public event Action<string> mellanoDistinctIdChanged;

		public event Action<int?> mercenaryCenterLevelChanged;

		public event Action<DispatchingDictionary<string, ResearchItem, ResearchItem>> minesChanged;

		public event Action<double?> nextDailyQuestReplaceTimeChanged;

		public event Action<double?> nextDailyQuestTimeChanged;

		public event Action<OffersData> offersChanged;

		public event Action<Options> optionsChanged;

		/// <summary>
		/// player is one of two fields the constructor fills without a presence check. Dispatch can
		/// still replace it with null, and playerChanged then receives null.
		/// </summary>
		public event Action<Player> playerChanged;

		public event Action<string> primaryLocationChanged;

		public event Action<string> primaryMapChanged;

		public event Action<DispatchingDictionary<string, int, int?>> resourceLimitsChanged;

		public event Action<DispatchingDictionary<string, int, int?>> resourcesRateChanged;

		public event Action<int?> safeBoxLevelChanged;

		public event Action<int?> sessionNumberChanged;

		public event Action<double?> sessionStartTimeChanged;

		/// <summary>
		/// squads, like battleReports, is keyed by int. The event fires only on a whole
		/// replacement; changes under a single key are forwarded and stay silent here.
		/// </summary>
		public event Action<DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>> squadsChanged;

		public event Action<Tournament> tournamentChanged;

		public event Action<int?> tutorDoneSessionNumberChanged;

		public event Action<string> tutorialCapturedCellIdChanged;

		public event Action<string> tutorialStageChanged;

		public event Action<int?> tzOffsetChanged;

		public event Action<DispatchingDictionary<string, ResearchItem, ResearchItem>> unitsChanged;

		/// <summary>
		/// userId is the other field read without a presence check. Its event fires with the new
		/// string only on a whole replacement, because a longer path throws.
		/// </summary>
		public event Action<string> userIdChanged;

		public event Action<int?> videoOffersViewCountChanged;

		/// <summary>
		/// achievements values are AchievementState objects from the evtedor.lanvetor.stateTypes
		/// namespace. The event fires only when the whole map is replaced.
		/// </summary>
		public event Action<DispatchingDictionary<string, global::evtedor.lanvetor.stateTypes.AchievementState, global::evtedor.lanvetor.stateTypes.AchievementState>> achievementsChanged;

		/// <summary>
		/// clanPerksTrees nests one dictionary in another: outer string keys map to inner
		/// string-to-int maps. Replacing the whole field rebuilds both levels. A deeper path goes
		/// to the outer dictionary's Dispatch, and this event stays silent.
		/// </summary>
		public event Action<DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>> clanPerksTreesChanged;

		/// <summary>
		/// clanWarSquads is a two-level int-keyed map whose inner values are ClanWarSquad objects.
		/// The event fires with the outer dictionary only when the whole field is replaced.
		/// </summary>
		public event Action<DispatchingDictionary<int, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>>> clanWarSquadsChanged;

		/// <summary>
		/// openChestResults is a plain typed array with no Dispatch of its own. Only a whole
		/// replacement can change it, and any longer path throws.
		/// </summary>
		public event Action<OpenChestResultInfo[]> openChestResultsChanged;

		/// <summary>
		/// preprocessedPrizes maps string keys to arrays of PrizeReward. This event marks a
		/// whole-map replacement; changes under one key go through the dictionary and do not raise
		/// it.
		/// </summary>
		public event Action<DispatchingDictionary<string, global::evtedor.lanvetor.commonTypes.PrizeReward[], global::evtedor.lanvetor.commonTypes.PrizeReward[]>> preprocessedPrizesChanged;

		/// <summary>
		/// videoOfferRewards, like openChestResults, is a plain array: it is replaced whole or not
		/// at all.
		/// </summary>
		public event Action<global::evtedor.lanvetor.commonTypes.PrizeReward[]> videoOfferRewardsChanged;

		/// <summary>
		/// Every public property is read-only and only forwards to its protected getter. There are
		/// no setters, so outside code changes state only through Dispatch. Each property returns
		/// the live object held in the field. After a whole replacement, a caller still holding an
		/// earlier reference sees the old object, not the new one.
		/// </summary>
		public DispatchingDictionary<string, ResearchItem, ResearchItem> actions
		{
			get
			{
				return this._get_actions();
			}
		}

		public DispatchingDictionary<int, BattleReport, BattleReport> battleReports
		{
			get
			{
				return this._get_battleReports();
			}
		}

		/// <summary>
		/// chests returns null both when the source object had no such key and after a change set
		/// the field to null. Callers must check for null before reading entries.
		/// </summary>
		public DispatchingDictionary<string, int, int?> chests
		{
			get
			{
				return this._get_chests();
			}
		}

		/// <summary>
		/// A nullable scalar returns null both when the constructor found no key and when a later
		/// change cleared the value. Callers cannot tell these two cases apart.
		/// </summary>
		public int? clanDonateLimitResets
		{
			get
			{
				return this._get_clanDonateLimitResets();
			}
		}

		public DispatchingDictionary<string, int, int?> clanDonateResources
		{
			get
			{
				return this._get_clanDonateResources();
			}
		}

		public DispatchingDictionary<string, int, int?> clanWarRewards
		{
			get
			{
				return this._get_clanWarRewards();
			}
		}

		public double? clanDonateTime
		{
			get
			{
				return this._get_clanDonateTime();
			}
		}

		public string clanId
		{
			get
			{
				return this._get_clanId();
			}
		}

		public string clanRole
		{
			get
			{
				return this._get_clanRole();
			}
		}

		public AdviceData currentAdvice
		{
			get
			{
				return this._get_currentAdvice();
			}
		}

		public BattleData currentBattle
		{
			get
			{
				return this._get_currentBattle();
			}
		}

		public DispatchingDictionary<string, DailyQuestState, DailyQuestState> dailyQuests
		{
			get
			{
				return this._get_dailyQuests();
			}
		}

		public int? dailySession
		{
			get
			{
				return this._get_dailySession();
			}
		}

		public int? dockLevel
		{
			get
			{
				return this._get_dockLevel();
			}
		}

		public bool? facebookRewardReceived
		{
			get
			{
				return this._get_facebookRewardReceived();
			}
		}

		public FreeChestData freeChest
		{
			get
			{
				return this._get_freeChest();
			}
		}

		/// <summary>
		/// globalMap is a PlayerGlobalMap that takes deeper changes itself. A caller holding this
		/// reference sees those changes until the whole field is replaced.
		/// </summary>
		public PlayerGlobalMap globalMap
		{
			get
			{
				return this._get_globalMap();
			}
		}

		public int? headquartersLevel
		{
			get
			{
				return this._get_headquartersLevel();
			}
		}

		public DispatchingDictionary<string, int, int?> heroBoostConsumables
		{
			get
			{
				return this._get_heroBoostConsumables();
			}
		}

		public DispatchingDictionary<string, int, int?> heroParts
		{
			get
			{
				return this._get_heroParts();
			}
		}

		public DispatchingDictionary<string, Hero, Hero> heroes
		{
			get
			{
				return this._get_heroes();
			}
		}

		/// <summary>
		/// The returned dictionary is the instance currently held. A later whole replacement of
		/// inboxMessages swaps in a new instance, and this reference does not follow it.
		/// </summary>
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.InboxMessage, global::lanvetor.evtedor.gameData.InboxMessage> inboxMessages
		{
			get
			{
				return this._get_inboxMessages();
			}
		}

		public InvitesData invites
		{
			get
			{
				return this._get_invites();
			}
		}

		public string lastBattleId
		{
			get
			{
				return this._get_lastBattleId();
			}
		}

		public int? lastClanWarId
		{
			get
			{
				return this._get_lastClanWarId();
			}
		}

		public string maxIapPurchased
		{
			get
			{
				return this._get_maxIapPurchased();
			}
		}

		public string mellanoDistinctId
		{
			get
			{
				return this._get_mellanoDistinctId();
			}
		}

		public int? mercenaryCenterLevel
		{
			get
			{
				return this._get_mercenaryCenterLevel();
			}
		}

		public DispatchingDictionary<string, ResearchItem, ResearchItem> mines
		{
			get
			{
				return this._get_mines();
			}
		}

		public double? nextDailyQuestReplaceTime
		{
			get
			{
				return this._get_nextDailyQuestReplaceTime();
			}
		}

		public double? nextDailyQuestTime
		{
			get
			{
				return this._get_nextDailyQuestTime();
			}
		}

		public OffersData offers
		{
			get
			{
				return this._get_offers();
			}
		}

		public Options options
		{
			get
			{
				return this._get_options();
			}
		}

		/// <summary>
		/// player is always assigned by the constructor, unlike most other properties, which stay
		/// null when the source object lacks the key. Dispatch can still set it to null later.
		/// </summary>
		public Player player
		{
			get
			{
				return this._get_player();
			}
		}

		public string primaryLocation
		{
			get
			{
				return this._get_primaryLocation();
			}
		}

		public string primaryMap
		{
			get
			{
				return this._get_primaryMap();
			}
		}

		public DispatchingDictionary<string, int, int?> resourceLimits
		{
			get
			{
				return this._get_resourceLimits();
			}
		}

		public DispatchingDictionary<string, int, int?> resourcesRate
		{
			get
			{
				return this._get_resourcesRate();
			}
		}

		public int? safeBoxLevel
		{
			get
			{
				return this._get_safeBoxLevel();
			}
		}

		public int? sessionNumber
		{
			get
			{
				return this._get_sessionNumber();
			}
		}

		public double? sessionStartTime
		{
			get
			{
				return this._get_sessionStartTime();
			}
		}

		/// <summary>
		/// squads returns the int-keyed dictionary as stored, or null if the key was absent or
		/// cleared.
		/// </summary>
		public DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad> squads
		{
			get
			{
				return this._get_squads();
			}
		}

		public Tournament tournament
		{
			get
			{
				return this._get_tournament();
			}
		}

		public int? tutorDoneSessionNumber
		{
			get
			{
				return this._get_tutorDoneSessionNumber();
			}
		}

		public string tutorialCapturedCellId
		{
			get
			{
				return this._get_tutorialCapturedCellId();
			}
		}

		public string tutorialStage
		{
			get
			{
				return this._get_tutorialStage();
			}
		}

		public int? tzOffset
		{
			get
			{
				return this._get_tzOffset();
			}
		}

		public DispatchingDictionary<string, ResearchItem, ResearchItem> units
		{
			get
			{
				return this._get_units();
			}
		}

		/// <summary>
		/// userId, like player, is assigned by the constructor whether or not the key is present.
		/// </summary>
		public string userId
		{
			get
			{
				return this._get_userId();
			}
		}

		public int? videoOffersViewCount
		{
			get
			{
				return this._get_videoOffersViewCount();
			}
		}

		public DispatchingDictionary<string, global::evtedor.lanvetor.stateTypes.AchievementState, global::evtedor.lanvetor.stateTypes.AchievementState> achievements
		{
			get
			{
				return this._get_achievements();
			}
		}

		/// <summary>
		/// The outer and inner perk dictionaries are both live objects. Reading an inner map and
		/// keeping it is affected the same way by replacements one level up.
		/// </summary>
		public DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> clanPerksTrees
		{
			get
			{
				return this._get_clanPerksTrees();
			}
		}

		/// <summary>
		/// Both levels of clanWarSquads are int-keyed. A null result means no clan war squads were
		/// received or they were cleared.
		/// </summary>
		public DispatchingDictionary<int, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>> clanWarSquads
		{
			get
			{
				return this._get_clanWarSquads();
			}
		}

		/// <summary>
		/// The array returned here is the stored array itself, not a copy.
		/// </summary>
		public OpenChestResultInfo[] openChestResults
		{
			get
			{
				return this._get_openChestResults();
			}
		}

		public DispatchingDictionary<string, global::evtedor.lanvetor.commonTypes.PrizeReward[], global::evtedor.lanvetor.commonTypes.PrizeReward[]> preprocessedPrizes
		{
			get
			{
				return this._get_preprocessedPrizes();
			}
		}

		public global::evtedor.lanvetor.commonTypes.PrizeReward[] videoOfferRewards
		{
			get
			{
				return this._get_videoOfferRewards();
			}
		}

		/// <summary>
		/// Backing fields are protected and are written only by the constructor and Dispatch in
		/// this class. A null field means either the key was missing at construction or a change
		/// set it to null. When a container or object field is null, any deeper dispatch into it
		/// throws.
		/// </summary>
		protected DispatchingDictionary<string, ResearchItem, ResearchItem> _actions;

		protected DispatchingDictionary<int, BattleReport, BattleReport> _battleReports;

		protected DispatchingDictionary<string, int, int?> _chests;

		/// <summary>
		/// Scalar backing fields are nullable so that an absent or cleared value stays distinct
		/// from zero, false or a zero time.
		/// </summary>
		protected int? _clanDonateLimitResets;

		protected DispatchingDictionary<string, int, int?> _clanDonateResources;

		protected DispatchingDictionary<string, int, int?> _clanWarRewards;

		protected double? _clanDonateTime;

		/// <summary>
		/// String fields hold whatever haxe.lang.Runtime.toString produced for the incoming value.
		/// </summary>
		protected string _clanId;

		protected string _clanRole;

		/// <summary>
		/// Object-valued fields such as this one own their nested state and receive deeper changes
		/// through their own Dispatch.
		/// </summary>
		protected AdviceData _currentAdvice;

		protected BattleData _currentBattle;

		protected DispatchingDictionary<string, DailyQuestState, DailyQuestState> _dailyQuests;

		protected int? _dailySession;

		protected int? _dockLevel;

		protected bool? _facebookRewardReceived;

		protected FreeChestData _freeChest;

		protected PlayerGlobalMap _globalMap;

		protected int? _headquartersLevel;

		protected DispatchingDictionary<string, int, int?> _heroBoostConsumables;

		protected DispatchingDictionary<string, int, int?> _heroParts;

		protected DispatchingDictionary<string, Hero, Hero> _heroes;

		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.InboxMessage, global::lanvetor.evtedor.gameData.InboxMessage> _inboxMessages;

		protected InvitesData _invites;

		protected string _lastBattleId;

		protected int? _lastClanWarId;

		protected string _maxIapPurchased;

		protected string _mellanoDistinctId;

		protected int? _mercenaryCenterLevel;

		protected DispatchingDictionary<string, ResearchItem, ResearchItem> _mines;

		protected double? _nextDailyQuestReplaceTime;

		protected double? _nextDailyQuestTime;

		protected OffersData _offers;

		protected Options _options;

		/// <summary>
		/// _player and _userId are the only fields the constructor assigns without first checking
		/// that the key exists.
		/// </summary>
		protected Player _player;

		protected string _primaryLocation;

		protected string _primaryMap;

		protected DispatchingDictionary<string, int, int?> _resourceLimits;

		protected DispatchingDictionary<string, int, int?> _resourcesRate;

		protected int? _safeBoxLevel;

		protected int? _sessionNumber;

		protected double? _sessionStartTime;

		/// <summary>
		/// _squads is replaced as a whole on a leaf change and forwarded to on a deeper one.
		/// </summary>
		protected DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad> _squads;

		protected Tournament _tournament;

		protected int? _tutorDoneSessionNumber;

		protected string _tutorialCapturedCellId;

		protected string _tutorialStage;

		protected int? _tzOffset;

		protected DispatchingDictionary<string, ResearchItem, ResearchItem> _units;

		protected string _userId;

		protected int? _videoOffersViewCount;

		protected DispatchingDictionary<string, global::evtedor.lanvetor.stateTypes.AchievementState, global::evtedor.lanvetor.stateTypes.AchievementState> _achievements;

		/// <summary>
		/// Both levels of _clanPerksTrees are DispatchingDictionary instances, built together by
		/// one outer value converter.
		/// </summary>
		protected DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> _clanPerksTrees;

		protected DispatchingDictionary<int, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>> _clanWarSquads;

		/// <summary>
		/// The array fields hold typed arrays built by TypedArray.Of. They take no part in the
		/// dispatch chain, so Dispatch treats them like scalars.
		/// </summary>
		protected OpenChestResultInfo[] _openChestResults;

		protected DispatchingDictionary<string, global::evtedor.lanvetor.commonTypes.PrizeReward[], global::evtedor.lanvetor.commonTypes.PrizeReward[]> _preprocessedPrizes;

		protected global::evtedor.lanvetor.commonTypes.PrizeReward[] _videoOfferRewards;

		/// <summary>
		/// Reads one raw player object key by key. Every field except player and userId sits behind
		/// a presence check, so a missing key leaves its field null. Present keys are converted at
		/// once, and nested containers are built eagerly, so construction cost grows with the size
		/// of the incoming data. No events are raised here, because no handler can be attached yet.
		/// Dispatch repeats the same conversions, so a change to how one field is built must be
		/// made in both places.
		/// </summary>
		public PlayerData(object value)
		{
			// hasField tests only that the key exists. Unlike Dispatch, the constructor has no
			// null-value branch, so whatever getField returns for a present key goes straight to
			// the converter.
			if (haxe.root.Reflect.hasField(value, "actions"))
			{
				// Each dictionary is built from three parts: a key converter (the identity lambda
				// for string keys), a value converter that wraps each raw entry, and the raw
				// object itself. For actions each entry becomes a ResearchItem. mines and units
				// use the same shape.
				this._actions = new DispatchingDictionary<string, ResearchItem, ResearchItem>((string k) => k, (object v) => new ResearchItem(v), haxe.lang.Runtime.getField(value, "actions", 1731068925, true));
			}
			if (haxe.root.Reflect.hasField(value, "battleReports"))
			{
				// Int-keyed dictionaries take their key converter from PlayerData_new_514__Fun_52.
				// The constructor uses the same class for squads and for both levels of
				// clanWarSquads.
				this._battleReports = new DispatchingDictionary<int, BattleReport, BattleReport>(new PlayerData_new_514__Fun_52().Delegate, (object v) => new BattleReport(v), haxe.lang.Runtime.getField(value, "battleReports", 755030759, true));
			}
			if (haxe.root.Reflect.hasField(value, "chests"))
			{
				// chests, clanDonateResources, heroBoostConsumables, heroParts and resourceLimits
				// take their value converter from PlayerData_new_514__Fun_45. clanWarRewards and
				// resourcesRate instead convert each value with an inline haxe.lang.Runtime.toInt
				// call.
				this._chests = new DispatchingDictionary<string, int, int?>((string k) => k, new PlayerData_new_514__Fun_45().Delegate, haxe.lang.Runtime.getField(value, "chests", 974865042, true));
			}
			if (haxe.root.Reflect.hasField(value, "clanDonateLimitResets"))
			{
				this._clanDonateLimitResets = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "clanDonateLimitResets", 782726010, true)));
			}
			if (haxe.root.Reflect.hasField(value, "clanDonateResources"))
			{
				this._clanDonateResources = new DispatchingDictionary<string, int, int?>((string k) => k, new PlayerData_new_514__Fun_45().Delegate, haxe.lang.Runtime.getField(value, "clanDonateResources", 1731559744, true));
			}
			if (haxe.root.Reflect.hasField(value, "clanWarRewards"))
			{
				this._clanWarRewards = new DispatchingDictionary<string, int, int?>((string k) => k, (object v) => haxe.lang.Runtime.toInt(v), haxe.lang.Runtime.getField(value, "clanWarRewards", 933508434, true));
			}
			if (haxe.root.Reflect.hasField(value, "clanDonateTime"))
			{
				// Time-like fields such as clanDonateTime, nextDailyQuestTime and sessionStartTime
				// are kept as double?, with no unit conversion applied here.
				this._clanDonateTime = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "clanDonateTime", 533635218, true)));
			}
			if (haxe.root.Reflect.hasField(value, "clanId"))
			{
				// String fields are stored exactly as haxe.lang.Runtime.toString returns them.
				this._clanId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "clanId", 84724049, true));
			}
			if (haxe.root.Reflect.hasField(value, "clanRole"))
			{
				this._clanRole = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "clanRole", 2127176300, true));
			}
			if (haxe.root.Reflect.hasField(value, "currentAdvice"))
			{
				// Typed objects (advice, battle, free chest, global map, invites, offers, options,
				// tournament) are built by passing the raw sub-object to their constructors. Each
				// of these types later receives deeper changes through its own Dispatch.
				this._currentAdvice = new AdviceData(haxe.lang.Runtime.getField(value, "currentAdvice", 240890897, true));
			}
			if (haxe.root.Reflect.hasField(value, "currentBattle"))
			{
				this._currentBattle = new BattleData(haxe.lang.Runtime.getField(value, "currentBattle", 960054865, true));
			}
			if (haxe.root.Reflect.hasField(value, "dailyQuests"))
			{
				// Each daily quest entry is wrapped in a DailyQuestState under its string key.
				this._dailyQuests = new DispatchingDictionary<string, DailyQuestState, DailyQuestState>((string k) => k, (object v) => new DailyQuestState(v), haxe.lang.Runtime.getField(value, "dailyQuests", 82769674, true));
			}
			if (haxe.root.Reflect.hasField(value, "dailySession"))
			{
				this._dailySession = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "dailySession", 1228020861, true)));
			}
			if (haxe.root.Reflect.hasField(value, "dockLevel"))
			{
				this._dockLevel = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "dockLevel", 364481937, true)));
			}
			if (haxe.root.Reflect.hasField(value, "facebookRewardReceived"))
			{
				this._facebookRewardReceived = ((bool?)haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "facebookRewardReceived", 505246102, true)));
			}
			if (haxe.root.Reflect.hasField(value, "freeChest"))
			{
				this._freeChest = new FreeChestData(haxe.lang.Runtime.getField(value, "freeChest", 663620213, true));
			}
			if (haxe.root.Reflect.hasField(value, "globalMap"))
			{
				this._globalMap = new PlayerGlobalMap(haxe.lang.Runtime.getField(value, "globalMap", 1487753465, true));
			}
			if (haxe.root.Reflect.hasField(value, "headquartersLevel"))
			{
				this._headquartersLevel = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "headquartersLevel", 1064478749, true)));
			}
			if (haxe.root.Reflect.hasField(value, "heroBoostConsumables"))
			{
				this._heroBoostConsumables = new DispatchingDictionary<string, int, int?>((string k) => k, new PlayerData_new_514__Fun_45().Delegate, haxe.lang.Runtime.getField(value, "heroBoostConsumables", 758636583, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroParts"))
			{
				this._heroParts = new DispatchingDictionary<string, int, int?>((string k) => k, new PlayerData_new_514__Fun_45().Delegate, haxe.lang.Runtime.getField(value, "heroParts", 2041093830, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroes"))
			{
				// Each hero entry becomes a Hero object under its string key. The key is kept as
				// given by the identity lambda.
				this._heroes = new DispatchingDictionary<string, Hero, Hero>((string k) => k, (object v) => new Hero(v), haxe.lang.Runtime.getField(value, "heroes", 138740456, true));
			}
			if (haxe.root.Reflect.hasField(value, "inboxMessages"))
			{
				// Inbox messages use the fully qualified InboxMessage type, in both the dictionary
				// type and its value converter.
				this._inboxMessages = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.InboxMessage, global::lanvetor.evtedor.gameData.InboxMessage>((string k) => k, (object v) => new global::lanvetor.evtedor.gameData.InboxMessage(v), haxe.lang.Runtime.getField(value, "inboxMessages", 24930866, true));
			}
			if (haxe.root.Reflect.hasField(value, "invites"))
			{
				this._invites = new InvitesData(haxe.lang.Runtime.getField(value, "invites", 1083678346, true));
			}
			if (haxe.root.Reflect.hasField(value, "lastBattleId"))
			{
				this._lastBattleId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "lastBattleId", 2081738665, true));
			}
			if (haxe.root.Reflect.hasField(value, "lastClanWarId"))
			{
				this._lastClanWarId = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "lastClanWarId", 1209087543, true)));
			}
			if (haxe.root.Reflect.hasField(value, "maxIapPurchased"))
			{
				this._maxIapPurchased = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "maxIapPurchased", 1694498191, true));
			}
			if (haxe.root.Reflect.hasField(value, "mellanoDistinctId"))
			{
				this._mellanoDistinctId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "mellanoDistinctId", 389837281, true));
			}
			if (haxe.root.Reflect.hasField(value, "mercenaryCenterLevel"))
			{
				this._mercenaryCenterLevel = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "mercenaryCenterLevel", 355567385, true)));
			}
			if (haxe.root.Reflect.hasField(value, "mines"))
			{
				// mines shares the ResearchItem value type with actions and units, so all three
				// maps are built the same way.
				this._mines = new DispatchingDictionary<string, ResearchItem, ResearchItem>((string k) => k, (object v) => new ResearchItem(v), haxe.lang.Runtime.getField(value, "mines", 141062784, true));
			}
			if (haxe.root.Reflect.hasField(value, "nextDailyQuestReplaceTime"))
			{
				this._nextDailyQuestReplaceTime = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "nextDailyQuestReplaceTime", 1769308069, true)));
			}
			if (haxe.root.Reflect.hasField(value, "nextDailyQuestTime"))
			{
				this._nextDailyQuestTime = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "nextDailyQuestTime", 369342025, true)));
			}
			if (haxe.root.Reflect.hasField(value, "offers"))
			{
				// OffersData wraps the raw offers object. Later offer changes with a longer path
				// go into this instance.
				this._offers = new OffersData(haxe.lang.Runtime.getField(value, "offers", 1614086999, true));
			}
			if (haxe.root.Reflect.hasField(value, "options"))
			{
				this._options = new Options(haxe.lang.Runtime.getField(value, "options", 1610494814, true));
			}
			// player is read with no presence check, so the Player constructor runs for every
			// PlayerData, using whatever getField yields for that key.
			this._player = new Player(haxe.lang.Runtime.getField(value, "player", 934865761, true));
			if (haxe.root.Reflect.hasField(value, "primaryLocation"))
			{
				this._primaryLocation = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "primaryLocation", 1648163863, true));
			}
			if (haxe.root.Reflect.hasField(value, "primaryMap"))
			{
				this._primaryMap = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "primaryMap", 1995130874, true));
			}
			if (haxe.root.Reflect.hasField(value, "resourceLimits"))
			{
				this._resourceLimits = new DispatchingDictionary<string, int, int?>((string k) => k, new PlayerData_new_514__Fun_45().Delegate, haxe.lang.Runtime.getField(value, "resourceLimits", 404853830, true));
			}
			if (haxe.root.Reflect.hasField(value, "resourcesRate"))
			{
				this._resourcesRate = new DispatchingDictionary<string, int, int?>((string k) => k, (object v) => haxe.lang.Runtime.toInt(v), haxe.lang.Runtime.getField(value, "resourcesRate", 162049381, true));
			}
			if (haxe.root.Reflect.hasField(value, "safeBoxLevel"))
			{
				this._safeBoxLevel = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "safeBoxLevel", 2070072806, true)));
			}
			if (haxe.root.Reflect.hasField(value, "sessionNumber"))
			{
				this._sessionNumber = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "sessionNumber", 294139583, true)));
			}
			if (haxe.root.Reflect.hasField(value, "sessionStartTime"))
			{
				this._sessionStartTime = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "sessionStartTime", 720663385, true)));
			}
			if (haxe.root.Reflect.hasField(value, "squads"))
			{
				// Squads are int-keyed like battle reports, and each value becomes a Squad from
				// lanvetor.evtedor.gameData.
				this._squads = new DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>(new PlayerData_new_514__Fun_52().Delegate, (object v) => new global::lanvetor.evtedor.gameData.Squad(v), haxe.lang.Runtime.getField(value, "squads", 1492251769, true));
			}
			if (haxe.root.Reflect.hasField(value, "tournament"))
			{
				// A Tournament object is built only when the key is present. Otherwise _tournament
				// stays null, and any deeper tournament change throws until a whole value arrives.
				this._tournament = new Tournament(haxe.lang.Runtime.getField(value, "tournament", 1585520105, true));
			}
			if (haxe.root.Reflect.hasField(value, "tutorDoneSessionNumber"))
			{
				this._tutorDoneSessionNumber = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "tutorDoneSessionNumber", 1077213255, true)));
			}
			if (haxe.root.Reflect.hasField(value, "tutorialCapturedCellId"))
			{
				this._tutorialCapturedCellId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "tutorialCapturedCellId", 1522355737, true));
			}
			if (haxe.root.Reflect.hasField(value, "tutorialStage"))
			{
				this._tutorialStage = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "tutorialStage", 1499459136, true));
			}
			if (haxe.root.Reflect.hasField(value, "tzOffset"))
			{
				// tzOffset is stored as an int? after toInt. No arithmetic is applied here.
				this._tzOffset = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "tzOffset", 1357535673, true)));
			}
			if (haxe.root.Reflect.hasField(value, "units"))
			{
				this._units = new DispatchingDictionary<string, ResearchItem, ResearchItem>((string k) => k, (object v) => new ResearchItem(v), haxe.lang.Runtime.getField(value, "units", 652700015, true));
			}
			// userId is the second field read without a presence check. Whatever getField yields
			// is stored through toString.
			this._userId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "userId", 1106197254, true));
			if (haxe.root.Reflect.hasField(value, "videoOffersViewCount"))
			{
				this._videoOffersViewCount = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "videoOffersViewCount", 857088920, true)));
			}
			if (haxe.root.Reflect.hasField(value, "achievements"))
			{
				this._achievements = new DispatchingDictionary<string, global::evtedor.lanvetor.stateTypes.AchievementState, global::evtedor.lanvetor.stateTypes.AchievementState>((string k) => k, (object v) => new global::evtedor.lanvetor.stateTypes.AchievementState(v), haxe.lang.Runtime.getField(value, "achievements", 107716900, true));
			}
			if (haxe.root.Reflect.hasField(value, "clanPerksTrees"))
			{
				// Builds a two-level structure. Each outer value is turned into its own
				// DispatchingDictionary, with an identity lambda for string keys and toInt for
				// values, so both levels are dispatching dictionaries.
				this._clanPerksTrees = new DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>((string k) => k, (object v) => new DispatchingDictionary<string, int, int?>((string p) => p, (object g) => haxe.lang.Runtime.toInt(g), v), haxe.lang.Runtime.getField(value, "clanPerksTrees", 1311026886, true));
			}
			if (haxe.root.Reflect.hasField(value, "clanWarSquads"))
			{
				// Same idea with int keys at both levels. The outer value converter builds an
				// inner DispatchingDictionary whose values become ClanWarSquad objects.
				this._clanWarSquads = new DispatchingDictionary<int, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>>(new PlayerData_new_514__Fun_52().Delegate, (object v) => new DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>(new PlayerData_new_514__Fun_52().Delegate, (object s) => new ClanWarSquad(s), v), haxe.lang.Runtime.getField(value, "clanWarSquads", 414590219, true));
			}
			if (haxe.root.Reflect.hasField(value, "openChestResults"))
			{
				// TypedArray.Of turns the raw array into a typed one, using the lambda to build
				// each OpenChestResultInfo element.
				this._openChestResults = TypedArray.Of(haxe.lang.Runtime.getField(value, "openChestResults", 635206431, true), (object v) => new OpenChestResultInfo(v));
			}
			if (haxe.root.Reflect.hasField(value, "preprocessedPrizes"))
			{
				// preprocessedPrizes combines both helpers: a dictionary whose value converter
				// calls TypedArray.Of, so each key holds a PrizeReward array.
				this._preprocessedPrizes = new DispatchingDictionary<string, global::evtedor.lanvetor.commonTypes.PrizeReward[], global::evtedor.lanvetor.commonTypes.PrizeReward[]>((string k) => k, (object v) => TypedArray.Of(v, (object p) => new global::evtedor.lanvetor.commonTypes.PrizeReward(p)), haxe.lang.Runtime.getField(value, "preprocessedPrizes", 771630092, true));
			}
			if (haxe.root.Reflect.hasField(value, "videoOfferRewards"))
			{
				// videoOfferRewards is a single PrizeReward array, built the same way as
				// openChestResults.
				this._videoOfferRewards = TypedArray.Of(haxe.lang.Runtime.getField(value, "videoOfferRewards", 963117315, true), (object v) => new global::evtedor.lanvetor.commonTypes.PrizeReward(v));
			}
		}

		/// <summary>
		/// Protected getters return the stored field with no copying or conversion, and each public
		/// property forwards to exactly one of them. They are not virtual, so a subclass that
		/// declares a getter with the same name does not change what the public properties return.
		/// </summary>
		protected DispatchingDictionary<string, ResearchItem, ResearchItem> _get_actions()
		{
			return this._actions;
		}

		protected DispatchingDictionary<int, BattleReport, BattleReport> _get_battleReports()
		{
			return this._battleReports;
		}

		protected DispatchingDictionary<string, int, int?> _get_chests()
		{
			return this._chests;
		}

		/// <summary>
		/// Returns the nullable count as stored. Null means absent or cleared, never a default of
		/// zero.
		/// </summary>
		protected int? _get_clanDonateLimitResets()
		{
			return this._clanDonateLimitResets;
		}

		protected DispatchingDictionary<string, int, int?> _get_clanDonateResources()
		{
			return this._clanDonateResources;
		}

		protected DispatchingDictionary<string, int, int?> _get_clanWarRewards()
		{
			return this._clanWarRewards;
		}

		protected double? _get_clanDonateTime()
		{
			return this._clanDonateTime;
		}

		protected string _get_clanId()
		{
			return this._clanId;
		}

		protected string _get_clanRole()
		{
			return this._clanRole;
		}

		protected AdviceData _get_currentAdvice()
		{
			return this._currentAdvice;
		}

		protected BattleData _get_currentBattle()
		{
			return this._currentBattle;
		}

		protected DispatchingDictionary<string, DailyQuestState, DailyQuestState> _get_dailyQuests()
		{
			return this._dailyQuests;
		}

		protected int? _get_dailySession()
		{
			return this._dailySession;
		}

		protected int? _get_dockLevel()
		{
			return this._dockLevel;
		}

		protected bool? _get_facebookRewardReceived()
		{
			return this._facebookRewardReceived;
		}

		protected FreeChestData _get_freeChest()
		{
			return this._freeChest;
		}

		protected PlayerGlobalMap _get_globalMap()
		{
			return this._globalMap;
		}

		protected int? _get_headquartersLevel()
		{
			return this._headquartersLevel;
		}

		protected DispatchingDictionary<string, int, int?> _get_heroBoostConsumables()
		{
			return this._heroBoostConsumables;
		}

		protected DispatchingDictionary<string, int, int?> _get_heroParts()
		{
			return this._heroParts;
		}

		protected DispatchingDictionary<string, Hero, Hero> _get_heroes()
		{
			return this._heroes;
		}

		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.InboxMessage, global::lanvetor.evtedor.gameData.InboxMessage> _get_inboxMessages()
		{
			return this._inboxMessages;
		}

		protected InvitesData _get_invites()
		{
			return this._invites;
		}

		protected string _get_lastBattleId()
		{
			return this._lastBattleId;
		}

		protected int? _get_lastClanWarId()
		{
			return this._lastClanWarId;
		}

		protected string _get_maxIapPurchased()
		{
			return this._maxIapPurchased;
		}

		protected string _get_mellanoDistinctId()
		{
			return this._mellanoDistinctId;
		}

		protected int? _get_mercenaryCenterLevel()
		{
			return this._mercenaryCenterLevel;
		}

		protected DispatchingDictionary<string, ResearchItem, ResearchItem> _get_mines()
		{
			return this._mines;
		}

		protected double? _get_nextDailyQuestReplaceTime()
		{
			return this._nextDailyQuestReplaceTime;
		}

		protected double? _get_nextDailyQuestTime()
		{
			return this._nextDailyQuestTime;
		}

		protected OffersData _get_offers()
		{
			return this._offers;
		}

		protected Options _get_options()
		{
			return this._options;
		}

		/// <summary>
		/// May return null after a Dispatch that set player to null, even though the constructor
		/// always assigns it.
		/// </summary>
		protected Player _get_player()
		{
			return this._player;
		}

		protected string _get_primaryLocation()
		{
			return this._primaryLocation;
		}

		protected string _get_primaryMap()
		{
			return this._primaryMap;
		}

		protected DispatchingDictionary<string, int, int?> _get_resourceLimits()
		{
			return this._resourceLimits;
		}

		protected DispatchingDictionary<string, int, int?> _get_resourcesRate()
		{
			return this._resourcesRate;
		}

		protected int? _get_safeBoxLevel()
		{
			return this._safeBoxLevel;
		}

		protected int? _get_sessionNumber()
		{
			return this._sessionNumber;
		}

		protected double? _get_sessionStartTime()
		{
			return this._sessionStartTime;
		}

		/// <summary>
		/// Returns the current squads dictionary instance, which changes identity on every whole
		/// replacement.
		/// </summary>
		protected DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad> _get_squads()
		{
			return this._squads;
		}

		protected Tournament _get_tournament()
		{
			return this._tournament;
		}

		protected int? _get_tutorDoneSessionNumber()
		{
			return this._tutorDoneSessionNumber;
		}

		protected string _get_tutorialCapturedCellId()
		{
			return this._tutorialCapturedCellId;
		}

		protected string _get_tutorialStage()
		{
			return this._tutorialStage;
		}

		protected int? _get_tzOffset()
		{
			return this._tzOffset;
		}

		protected DispatchingDictionary<string, ResearchItem, ResearchItem> _get_units()
		{
			return this._units;
		}

		/// <summary>
		/// Reflects the latest whole replacement of userId, or the value read at construction if
		/// none has happened.
		/// </summary>
		protected string _get_userId()
		{
			return this._userId;
		}

		protected int? _get_videoOffersViewCount()
		{
			return this._videoOffersViewCount;
		}

		protected DispatchingDictionary<string, global::evtedor.lanvetor.stateTypes.AchievementState, global::evtedor.lanvetor.stateTypes.AchievementState> _get_achievements()
		{
			return this._achievements;
		}

		/// <summary>
		/// Returns the outer perk dictionary. Inner maps are reached through its entries.
		/// </summary>
		protected DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> _get_clanPerksTrees()
		{
			return this._clanPerksTrees;
		}

		protected DispatchingDictionary<int, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>> _get_clanWarSquads()
		{
			return this._clanWarSquads;
		}

		protected OpenChestResultInfo[] _get_openChestResults()
		{
			return this._openChestResults;
		}

		protected DispatchingDictionary<string, global::evtedor.lanvetor.commonTypes.PrizeReward[], global::evtedor.lanvetor.commonTypes.PrizeReward[]> _get_preprocessedPrizes()
		{
			return this._preprocessedPrizes;
		}

		/// <summary>
		/// Returns the array as stored, so a caller that writes into its elements changes what
		/// every other reader of this property sees.
		/// </summary>
		protected global::evtedor.lanvetor.commonTypes.PrizeReward[] _get_videoOfferRewards()
		{
			return this._videoOfferRewards;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// The top of the stack is the name for this level, so callers push path names in
			// reverse order: for a change under one heroes key, the key goes on first and "heroes"
			// last. An empty stack makes Pop throw InvalidOperationException before any field is
			// touched.
			string field = path.Pop();
			// cond is true when names remain after the pop. Example: a stack holding "heroes"
			// above one key has count 2; after Pop the count is 1, so cond is true and the change
			// is handed down. A stack holding only "dockLevel" leaves count 0 after Pop, so the
			// field itself is replaced.
			bool cond = path.Count > 0;
			// Each case takes one of two shapes. Container and object fields either replace the
			// whole field or forward deeper. Scalars, strings and arrays accept only a replacement
			// and throw on a longer path. A switch on a null name matches no case and falls to
			// default.
			switch (field)
			{
			    // Every leaf replacement follows the same order: build the new value (null stays
			    // null), assign the field, then raise the event. Handlers therefore see the state
			    // already updated.
			    case "actions" :
			    {
			        if (!cond)
			        {
			            // The null test comes before construction, so a null change clears the
			            // field rather than being passed to the DispatchingDictionary constructor.
			            // A non-null value builds a brand-new dictionary and drops the previous
			            // instance without merging, so keys missing from the new value disappear.
			            this._actions = (value == null) ? null : new DispatchingDictionary<string, ResearchItem, ResearchItem>((string k) => k, (object v) => new ResearchItem(v), value);
			            // The null check on the event skips raising it when nothing is subscribed.
			            // Handlers run synchronously inside Dispatch, and an exception thrown by
			            // one leaves Dispatch after the field has already been assigned.
			            if (this.actionsChanged != null)
			            {
			                this.actionsChanged(this._actions);
			            }
			            
			        }
			        else
			        {
			            // A deeper path needs an existing child. If actions was never received or
			            // was cleared, there is nothing to forward to, so the change is rejected
			            // with an exception. The popped name is not pushed back, so the stack is
			            // left one name shorter.
			            if (this._actions == null)
			            {
			                throw new System.Exception("Invalid change dispatch: actions");
			            }
			            
			            // Returns the child's own result rather than true, so whatever the child
			            // reports, true or false, goes straight back to the caller. No
			            // actionsChanged event is raised on this route.
			            return this._actions.Dispatch(path, value);
			        }
			        
			        // Reached only after a leaf replacement. break leads to the final return true.
			        break;
			    }
			    
			    
			    case "battleReports" :
			    {
			        if (!cond)
			        {
			            // On this path, int keys for battle reports come from
			            // PlayerData_Dispatch_514__Fun_52, a separate class from the
			            // PlayerData_new_514__Fun_52 used by the constructor.
			            this._battleReports = (value == null) ? null : new DispatchingDictionary<int, BattleReport, BattleReport>(new PlayerData_Dispatch_514__Fun_52().Delegate, (object v) => new BattleReport(v), value);
			            if (this.battleReportsChanged != null)
			            {
			                this.battleReportsChanged(this._battleReports);
			            }
			            
			        }
			        else
			        {
			            if (this._battleReports == null)
			            {
			                throw new System.Exception("Invalid change dispatch: battleReports");
			            }
			            
			            return this._battleReports.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "chests" :
			    {
			        if (!cond)
			        {
			            // Value conversion comes from PlayerData_Dispatch_514__Fun_45 here, while
			            // the constructor builds the same field with PlayerData_new_514__Fun_45.
			            this._chests = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new PlayerData_Dispatch_514__Fun_45().Delegate, value);
			            if (this.chestsChanged != null)
			            {
			                this.chestsChanged(this._chests);
			            }
			            
			        }
			        else
			        {
			            if (this._chests == null)
			            {
			                throw new System.Exception("Invalid change dispatch: chests");
			            }
			            
			            return this._chests.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    // First scalar case: a nullable int with no children to forward to.
			    case "clanDonateLimitResets" :
			    {
			        if (!cond)
			        {
			            // A null change yields an empty int? rather than 0, so listeners can tell
			            // a cleared count from a real zero. Example: a value of 3 stores 3 and
			            // raises the event with 3; a null value stores null and raises the event
			            // with null.
			            this._clanDonateLimitResets = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.clanDonateLimitResetsChanged != null)
			            {
			                this.clanDonateLimitResetsChanged(this._clanDonateLimitResets);
			            }
			            
			        }
			        else
			        {
			            // A longer path under a scalar has nowhere to go, so it throws. As in the
			            // container case, the popped name is not restored.
			            throw new System.Exception("Invalid change dispatch: clanDonateLimitResets");
			        }
			        
			        break;
			    }
			    
			    
			    case "clanDonateResources" :
			    {
			        if (!cond)
			        {
			            this._clanDonateResources = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new PlayerData_Dispatch_514__Fun_45().Delegate, value);
			            if (this.clanDonateResourcesChanged != null)
			            {
			                this.clanDonateResourcesChanged(this._clanDonateResources);
			            }
			            
			        }
			        else
			        {
			            if (this._clanDonateResources == null)
			            {
			                throw new System.Exception("Invalid change dispatch: clanDonateResources");
			            }
			            
			            return this._clanDonateResources.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "clanWarRewards" :
			    {
			        if (!cond)
			        {
			            // clanWarRewards converts each value with an inline toInt, matching how
			            // the constructor builds it.
			            this._clanWarRewards = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, (object v) => haxe.lang.Runtime.toInt(v), value);
			            if (this.clanWarRewardsChanged != null)
			            {
			                this.clanWarRewardsChanged(this._clanWarRewards);
			            }
			            
			        }
			        else
			        {
			            if (this._clanWarRewards == null)
			            {
			                throw new System.Exception("Invalid change dispatch: clanWarRewards");
			            }
			            
			            return this._clanWarRewards.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "clanDonateTime" :
			    {
			        if (!cond)
			        {
			            this._clanDonateTime = (value == null) ? default(double?) : ((double?)haxe.lang.Runtime.toDouble(value));
			            if (this.clanDonateTimeChanged != null)
			            {
			                this.clanDonateTimeChanged(this._clanDonateTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: clanDonateTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "clanId" :
			    {
			        if (!cond)
			        {
			            // clanId passes every incoming value, null included, straight to toString.
			            // lastBattleId is the one string case with its own null branch.
			            this._clanId = haxe.lang.Runtime.toString(value);
			            if (this.clanIdChanged != null)
			            {
			                this.clanIdChanged(this._clanId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: clanId");
			        }
			        
			        break;
			    }
			    
			    
			    case "clanRole" :
			    {
			        if (!cond)
			        {
			            this._clanRole = haxe.lang.Runtime.toString(value);
			            if (this.clanRoleChanged != null)
			            {
			                this.clanRoleChanged(this._clanRole);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: clanRole");
			        }
			        
			        break;
			    }
			    
			    
			    case "currentAdvice" :
			    {
			        if (!cond)
			        {
			            // Typed objects are replaced with a new instance. Anyone keeping the old
			            // AdviceData stops seeing updates, because later deeper changes go to the
			            // new one.
			            this._currentAdvice = (value == null) ? null : new AdviceData(value);
			            if (this.currentAdviceChanged != null)
			            {
			                this.currentAdviceChanged(this._currentAdvice);
			            }
			            
			        }
			        else
			        {
			            if (this._currentAdvice == null)
			            {
			                throw new System.Exception("Invalid change dispatch: currentAdvice");
			            }
			            
			            // The rest of the path goes to AdviceData's own Dispatch, and its result
			            // is returned as is.
			            return this._currentAdvice.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "currentBattle" :
			    {
			        if (!cond)
			        {
			            // The same replacement rule applies to the current battle: null clears it,
			            // and anything else becomes a new BattleData.
			            this._currentBattle = (value == null) ? null : new BattleData(value);
			            if (this.currentBattleChanged != null)
			            {
			                this.currentBattleChanged(this._currentBattle);
			            }
			            
			        }
			        else
			        {
			            if (this._currentBattle == null)
			            {
			                throw new System.Exception("Invalid change dispatch: currentBattle");
			            }
			            
			            return this._currentBattle.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "dailyQuests" :
			    {
			        if (!cond)
			        {
			            // Daily quests are rebuilt as a whole here. Changes under a single key
			            // come by the deeper path into the existing dictionary.
			            this._dailyQuests = (value == null) ? null : new DispatchingDictionary<string, DailyQuestState, DailyQuestState>((string k) => k, (object v) => new DailyQuestState(v), value);
			            if (this.dailyQuestsChanged != null)
			            {
			                this.dailyQuestsChanged(this._dailyQuests);
			            }
			            
			        }
			        else
			        {
			            if (this._dailyQuests == null)
			            {
			                throw new System.Exception("Invalid change dispatch: dailyQuests");
			            }
			            
			            return this._dailyQuests.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "dailySession" :
			    {
			        if (!cond)
			        {
			            this._dailySession = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.dailySessionChanged != null)
			            {
			                this.dailySessionChanged(this._dailySession);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: dailySession");
			        }
			        
			        break;
			    }
			    
			    
			    case "dockLevel" :
			    {
			        if (!cond)
			        {
			            this._dockLevel = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.dockLevelChanged != null)
			            {
			                this.dockLevelChanged(this._dockLevel);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: dockLevel");
			        }
			        
			        break;
			    }
			    
			    
			    case "facebookRewardReceived" :
			    {
			        if (!cond)
			        {
			            // toBool turns the value into the reward-received flag. A null change
			            // leaves the flag null, not false.
			            this._facebookRewardReceived = (value == null) ? default(bool?) : ((bool?)haxe.lang.Runtime.toBool(value));
			            if (this.facebookRewardReceivedChanged != null)
			            {
			                this.facebookRewardReceivedChanged(this._facebookRewardReceived);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: facebookRewardReceived");
			        }
			        
			        break;
			    }
			    
			    
			    case "freeChest" :
			    {
			        if (!cond)
			        {
			            this._freeChest = (value == null) ? null : new FreeChestData(value);
			            if (this.freeChestChanged != null)
			            {
			                this.freeChestChanged(this._freeChest);
			            }
			            
			        }
			        else
			        {
			            if (this._freeChest == null)
			            {
			                throw new System.Exception("Invalid change dispatch: freeChest");
			            }
			            
			            return this._freeChest.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "globalMap" :
			    {
			        if (!cond)
			        {
			            // A new PlayerGlobalMap replaces the old one entirely. Deeper map changes
			            // afterwards go into the new instance.
			            this._globalMap = (value == null) ? null : new PlayerGlobalMap(value);
			            if (this.globalMapChanged != null)
			            {
			                this.globalMapChanged(this._globalMap);
			            }
			            
			        }
			        else
			        {
			            if (this._globalMap == null)
			            {
			                throw new System.Exception("Invalid change dispatch: globalMap");
			            }
			            
			            return this._globalMap.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "headquartersLevel" :
			    {
			        if (!cond)
			        {
			            this._headquartersLevel = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.headquartersLevelChanged != null)
			            {
			                this.headquartersLevelChanged(this._headquartersLevel);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: headquartersLevel");
			        }
			        
			        break;
			    }
			    
			    
			    case "heroBoostConsumables" :
			    {
			        if (!cond)
			        {
			            this._heroBoostConsumables = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new PlayerData_Dispatch_514__Fun_45().Delegate, value);
			            if (this.heroBoostConsumablesChanged != null)
			            {
			                this.heroBoostConsumablesChanged(this._heroBoostConsumables);
			            }
			            
			        }
			        else
			        {
			            if (this._heroBoostConsumables == null)
			            {
			                throw new System.Exception("Invalid change dispatch: heroBoostConsumables");
			            }
			            
			            return this._heroBoostConsumables.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "heroParts" :
			    {
			        if (!cond)
			        {
			            this._heroParts = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new PlayerData_Dispatch_514__Fun_45().Delegate, value);
			            if (this.heroPartsChanged != null)
			            {
			                this.heroPartsChanged(this._heroParts);
			            }
			            
			        }
			        else
			        {
			            if (this._heroParts == null)
			            {
			                throw new System.Exception("Invalid change dispatch: heroParts");
			            }
			            
			            return this._heroParts.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "heroes" :
			    {
			        if (!cond)
			        {
			            // heroes follows the dictionary pattern. A deeper path is forwarded to the
			            // existing dictionary, which receives the same stack holding the remaining
			            // names.
			            this._heroes = (value == null) ? null : new DispatchingDictionary<string, Hero, Hero>((string k) => k, (object v) => new Hero(v), value);
			            if (this.heroesChanged != null)
			            {
			                this.heroesChanged(this._heroes);
			            }
			            
			        }
			        else
			        {
			            if (this._heroes == null)
			            {
			                throw new System.Exception("Invalid change dispatch: heroes");
			            }
			            
			            return this._heroes.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "inboxMessages" :
			    {
			        if (!cond)
			        {
			            this._inboxMessages = (value == null) ? null : new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.InboxMessage, global::lanvetor.evtedor.gameData.InboxMessage>((string k) => k, (object v) => new global::lanvetor.evtedor.gameData.InboxMessage(v), value);
			            if (this.inboxMessagesChanged != null)
			            {
			                this.inboxMessagesChanged(this._inboxMessages);
			            }
			            
			        }
			        else
			        {
			            if (this._inboxMessages == null)
			            {
			                throw new System.Exception("Invalid change dispatch: inboxMessages");
			            }
			            
			            return this._inboxMessages.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "invites" :
			    {
			        if (!cond)
			        {
			            // InvitesData is rebuilt from the raw value. A null change clears it, and
			            // later deeper invite changes then throw.
			            this._invites = (value == null) ? null : new InvitesData(value);
			            if (this.invitesChanged != null)
			            {
			                this.invitesChanged(this._invites);
			            }
			            
			        }
			        else
			        {
			            if (this._invites == null)
			            {
			                throw new System.Exception("Invalid change dispatch: invites");
			            }
			            
			            return this._invites.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "lastBattleId" :
			    {
			        if (!cond)
			        {
			            // The only string case with an explicit null branch: a null change stores
			            // null directly, and toString is not called.
			            this._lastBattleId = (value == null) ? null : haxe.lang.Runtime.toString(value);
			            if (this.lastBattleIdChanged != null)
			            {
			                this.lastBattleIdChanged(this._lastBattleId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: lastBattleId");
			        }
			        
			        break;
			    }
			    
			    
			    case "lastClanWarId" :
			    {
			        if (!cond)
			        {
			            this._lastClanWarId = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.lastClanWarIdChanged != null)
			            {
			                this.lastClanWarIdChanged(this._lastClanWarId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: lastClanWarId");
			        }
			        
			        break;
			    }
			    
			    
			    case "maxIapPurchased" :
			    {
			        if (!cond)
			        {
			            // maxIapPurchased and mellanoDistinctId are stored through toString like
			            // the other strings, and neither accepts a deeper path.
			            this._maxIapPurchased = haxe.lang.Runtime.toString(value);
			            if (this.maxIapPurchasedChanged != null)
			            {
			                this.maxIapPurchasedChanged(this._maxIapPurchased);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: maxIapPurchased");
			        }
			        
			        break;
			    }
			    
			    
			    case "mellanoDistinctId" :
			    {
			        if (!cond)
			        {
			            this._mellanoDistinctId = haxe.lang.Runtime.toString(value);
			            if (this.mellanoDistinctIdChanged != null)
			            {
			                this.mellanoDistinctIdChanged(this._mellanoDistinctId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: mellanoDistinctId");
			        }
			        
			        break;
			    }
			    
			    
			    case "mercenaryCenterLevel" :
			    {
			        if (!cond)
			        {
			            this._mercenaryCenterLevel = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.mercenaryCenterLevelChanged != null)
			            {
			                this.mercenaryCenterLevelChanged(this._mercenaryCenterLevel);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: mercenaryCenterLevel");
			        }
			        
			        break;
			    }
			    
			    
			    case "mines" :
			    {
			        if (!cond)
			        {
			            this._mines = (value == null) ? null : new DispatchingDictionary<string, ResearchItem, ResearchItem>((string k) => k, (object v) => new ResearchItem(v), value);
			            if (this.minesChanged != null)
			            {
			                this.minesChanged(this._mines);
			            }
			            
			        }
			        else
			        {
			            if (this._mines == null)
			            {
			                throw new System.Exception("Invalid change dispatch: mines");
			            }
			            
			            return this._mines.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "nextDailyQuestReplaceTime" :
			    {
			        if (!cond)
			        {
			            this._nextDailyQuestReplaceTime = (value == null) ? default(double?) : ((double?)haxe.lang.Runtime.toDouble(value));
			            if (this.nextDailyQuestReplaceTimeChanged != null)
			            {
			                this.nextDailyQuestReplaceTimeChanged(this._nextDailyQuestReplaceTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: nextDailyQuestReplaceTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "nextDailyQuestTime" :
			    {
			        if (!cond)
			        {
			            this._nextDailyQuestTime = (value == null) ? default(double?) : ((double?)haxe.lang.Runtime.toDouble(value));
			            if (this.nextDailyQuestTimeChanged != null)
			            {
			                this.nextDailyQuestTimeChanged(this._nextDailyQuestTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: nextDailyQuestTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "offers" :
			    {
			        if (!cond)
			        {
			            this._offers = (value == null) ? null : new OffersData(value);
			            if (this.offersChanged != null)
			            {
			                this.offersChanged(this._offers);
			            }
			            
			        }
			        else
			        {
			            if (this._offers == null)
			            {
			                throw new System.Exception("Invalid change dispatch: offers");
			            }
			            
			            // Deeper offer changes are forwarded to OffersData, and offersChanged is
			            // not raised for them.
			            return this._offers.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "options" :
			    {
			        if (!cond)
			        {
			            this._options = (value == null) ? null : new Options(value);
			            if (this.optionsChanged != null)
			            {
			                this.optionsChanged(this._options);
			            }
			            
			        }
			        else
			        {
			            if (this._options == null)
			            {
			                throw new System.Exception("Invalid change dispatch: options");
			            }
			            
			            return this._options.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "player" :
			    {
			        if (!cond)
			        {
			            // A null change is accepted here even though the constructor always builds
			            // a Player. Afterwards, any deeper path into player throws until a new
			            // Player value is sent.
			            this._player = (value == null) ? null : new Player(value);
			            if (this.playerChanged != null)
			            {
			                this.playerChanged(this._player);
			            }
			            
			        }
			        else
			        {
			            if (this._player == null)
			            {
			                throw new System.Exception("Invalid change dispatch: player");
			            }
			            
			            // Player changes with more path left go to Player.Dispatch, and
			            // playerChanged stays silent for them.
			            return this._player.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "primaryLocation" :
			    {
			        if (!cond)
			        {
			            this._primaryLocation = haxe.lang.Runtime.toString(value);
			            if (this.primaryLocationChanged != null)
			            {
			                this.primaryLocationChanged(this._primaryLocation);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: primaryLocation");
			        }
			        
			        break;
			    }
			    
			    
			    case "primaryMap" :
			    {
			        if (!cond)
			        {
			            this._primaryMap = haxe.lang.Runtime.toString(value);
			            if (this.primaryMapChanged != null)
			            {
			                this.primaryMapChanged(this._primaryMap);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: primaryMap");
			        }
			        
			        break;
			    }
			    
			    
			    case "resourceLimits" :
			    {
			        if (!cond)
			        {
			            // resourceLimits uses the same value converter class as chests, so both
			            // maps are built the same way.
			            this._resourceLimits = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new PlayerData_Dispatch_514__Fun_45().Delegate, value);
			            if (this.resourceLimitsChanged != null)
			            {
			                this.resourceLimitsChanged(this._resourceLimits);
			            }
			            
			        }
			        else
			        {
			            if (this._resourceLimits == null)
			            {
			                throw new System.Exception("Invalid change dispatch: resourceLimits");
			            }
			            
			            return this._resourceLimits.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "resourcesRate" :
			    {
			        if (!cond)
			        {
			            // resourcesRate converts with an inline toInt rather than a converter
			            // class, matching how the constructor builds it.
			            this._resourcesRate = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, (object v) => haxe.lang.Runtime.toInt(v), value);
			            if (this.resourcesRateChanged != null)
			            {
			                this.resourcesRateChanged(this._resourcesRate);
			            }
			            
			        }
			        else
			        {
			            if (this._resourcesRate == null)
			            {
			                throw new System.Exception("Invalid change dispatch: resourcesRate");
			            }
			            
			            return this._resourcesRate.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "safeBoxLevel" :
			    {
			        if (!cond)
			        {
			            this._safeBoxLevel = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.safeBoxLevelChanged != null)
			            {
			                this.safeBoxLevelChanged(this._safeBoxLevel);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: safeBoxLevel");
			        }
			        
			        break;
			    }
			    
			    
			    case "sessionNumber" :
			    {
			        if (!cond)
			        {
			            this._sessionNumber = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.sessionNumberChanged != null)
			            {
			                this.sessionNumberChanged(this._sessionNumber);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: sessionNumber");
			        }
			        
			        break;
			    }
			    
			    
			    case "sessionStartTime" :
			    {
			        if (!cond)
			        {
			            this._sessionStartTime = (value == null) ? default(double?) : ((double?)haxe.lang.Runtime.toDouble(value));
			            if (this.sessionStartTimeChanged != null)
			            {
			                this.sessionStartTimeChanged(this._sessionStartTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: sessionStartTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "squads" :
			    {
			        if (!cond)
			        {
			            // Squads are int-keyed like battle reports. Replacing them drops every
			            // squad that is not in the new value.
			            this._squads = (value == null) ? null : new DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>(new PlayerData_Dispatch_514__Fun_52().Delegate, (object v) => new global::lanvetor.evtedor.gameData.Squad(v), value);
			            if (this.squadsChanged != null)
			            {
			                this.squadsChanged(this._squads);
			            }
			            
			        }
			        else
			        {
			            if (this._squads == null)
			            {
			                throw new System.Exception("Invalid change dispatch: squads");
			            }
			            
			            return this._squads.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "tournament" :
			    {
			        if (!cond)
			        {
			            // A new Tournament replaces the old one. Nested tournament changes rely on
			            // this field being non-null.
			            this._tournament = (value == null) ? null : new Tournament(value);
			            if (this.tournamentChanged != null)
			            {
			                this.tournamentChanged(this._tournament);
			            }
			            
			        }
			        else
			        {
			            if (this._tournament == null)
			            {
			                throw new System.Exception("Invalid change dispatch: tournament");
			            }
			            
			            return this._tournament.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "tutorDoneSessionNumber" :
			    {
			        if (!cond)
			        {
			            this._tutorDoneSessionNumber = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.tutorDoneSessionNumberChanged != null)
			            {
			                this.tutorDoneSessionNumberChanged(this._tutorDoneSessionNumber);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: tutorDoneSessionNumber");
			        }
			        
			        break;
			    }
			    
			    
			    case "tutorialCapturedCellId" :
			    {
			        if (!cond)
			        {
			            this._tutorialCapturedCellId = haxe.lang.Runtime.toString(value);
			            if (this.tutorialCapturedCellIdChanged != null)
			            {
			                this.tutorialCapturedCellIdChanged(this._tutorialCapturedCellId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: tutorialCapturedCellId");
			        }
			        
			        break;
			    }
			    
			    
			    case "tutorialStage" :
			    {
			        if (!cond)
			        {
			            this._tutorialStage = haxe.lang.Runtime.toString(value);
			            if (this.tutorialStageChanged != null)
			            {
			                this.tutorialStageChanged(this._tutorialStage);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: tutorialStage");
			        }
			        
			        break;
			    }
			    
			    
			    case "tzOffset" :
			    {
			        if (!cond)
			        {
			            // tzOffset is stored as int? after toInt, and null clears it.
			            this._tzOffset = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.tzOffsetChanged != null)
			            {
			                this.tzOffsetChanged(this._tzOffset);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: tzOffset");
			        }
			        
			        break;
			    }
			    
			    
			    case "units" :
			    {
			        if (!cond)
			        {
			            this._units = (value == null) ? null : new DispatchingDictionary<string, ResearchItem, ResearchItem>((string k) => k, (object v) => new ResearchItem(v), value);
			            if (this.unitsChanged != null)
			            {
			                this.unitsChanged(this._units);
			            }
			            
			        }
			        else
			        {
			            if (this._units == null)
			            {
			                throw new System.Exception("Invalid change dispatch: units");
			            }
			            
			            return this._units.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "userId" :
			    {
			        if (!cond)
			        {
			            // userId can be replaced like any other string, even though the
			            // constructor treats it as always present.
			            this._userId = haxe.lang.Runtime.toString(value);
			            if (this.userIdChanged != null)
			            {
			                this.userIdChanged(this._userId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: userId");
			        }
			        
			        break;
			    }
			    
			    
			    case "videoOffersViewCount" :
			    {
			        if (!cond)
			        {
			            this._videoOffersViewCount = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.videoOffersViewCountChanged != null)
			            {
			                this.videoOffersViewCountChanged(this._videoOffersViewCount);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: videoOffersViewCount");
			        }
			        
			        break;
			    }
			    
			    
			    case "achievements" :
			    {
			        if (!cond)
			        {
			            this._achievements = (value == null) ? null : new DispatchingDictionary<string, global::evtedor.lanvetor.stateTypes.AchievementState, global::evtedor.lanvetor.stateTypes.AchievementState>((string k) => k, (object v) => new global::evtedor.lanvetor.stateTypes.AchievementState(v), value);
			            if (this.achievementsChanged != null)
			            {
			                this.achievementsChanged(this._achievements);
			            }
			            
			        }
			        else
			        {
			            if (this._achievements == null)
			            {
			                throw new System.Exception("Invalid change dispatch: achievements");
			            }
			            
			            return this._achievements.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "clanPerksTrees" :
			    {
			        if (!cond)
			        {
			            // A replacement rebuilds both levels of the perk trees at once. The inner
			            // lambda converts each inner value with toInt.
			            this._clanPerksTrees = (value == null) ? null : new DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>((string k) => k, (object v) => new DispatchingDictionary<string, int, int?>((string p) => p, (object g) => haxe.lang.Runtime.toInt(g), v), value);
			            if (this.clanPerksTreesChanged != null)
			            {
			                this.clanPerksTreesChanged(this._clanPerksTrees);
			            }
			            
			        }
			        else
			        {
			            if (this._clanPerksTrees == null)
			            {
			                throw new System.Exception("Invalid change dispatch: clanPerksTrees");
			            }
			            
			            // The remaining names go to the outer dictionary's Dispatch, and its
			            // result is returned unchanged.
			            return this._clanPerksTrees.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "clanWarSquads" :
			    {
			        if (!cond)
			        {
			            // Both levels share one int key converter class, and the inner value
			            // converter wraps each entry in a ClanWarSquad.
			            this._clanWarSquads = (value == null) ? null : new DispatchingDictionary<int, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>>(new PlayerData_new_514__Fun_52().Delegate, (object v) => new DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>(new PlayerData_new_514__Fun_52().Delegate, (object s) => new ClanWarSquad(s), v), value);
			            if (this.clanWarSquadsChanged != null)
			            {
			                this.clanWarSquadsChanged(this._clanWarSquads);
			            }
			            
			        }
			        else
			        {
			            if (this._clanWarSquads == null)
			            {
			                throw new System.Exception("Invalid change dispatch: clanWarSquads");
			            }
			            
			            // Deeper clan war squad changes go to the outer dictionary, and
			            // clanWarSquadsChanged is not raised for them.
			            return this._clanWarSquads.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "openChestResults" :
			    {
			        if (!cond)
			        {
			            // An array has no Dispatch, so the only change it accepts is a full
			            // replacement, and TypedArray.Of rebuilds every element.
			            this._openChestResults = (value == null) ? null : TypedArray.Of(value, (object v) => new OpenChestResultInfo(v));
			            if (this.openChestResultsChanged != null)
			            {
			                this.openChestResultsChanged(this._openChestResults);
			            }
			            
			        }
			        else
			        {
			            // Any deeper path into openChestResults throws, because single elements
			            // cannot be addressed from here.
			            throw new System.Exception("Invalid change dispatch: openChestResults");
			        }
			        
			        break;
			    }
			    
			    
			    case "preprocessedPrizes" :
			    {
			        if (!cond)
			        {
			            // Each key's raw array becomes a PrizeReward array inside the new
			            // dictionary.
			            this._preprocessedPrizes = (value == null) ? null : new DispatchingDictionary<string, global::evtedor.lanvetor.commonTypes.PrizeReward[], global::evtedor.lanvetor.commonTypes.PrizeReward[]>((string k) => k, (object v) => TypedArray.Of(v, (object p) => new global::evtedor.lanvetor.commonTypes.PrizeReward(p)), value);
			            if (this.preprocessedPrizesChanged != null)
			            {
			                this.preprocessedPrizesChanged(this._preprocessedPrizes);
			            }
			            
			        }
			        else
			        {
			            if (this._preprocessedPrizes == null)
			            {
			                throw new System.Exception("Invalid change dispatch: preprocessedPrizes");
			            }
			            
			            // The rest of the path goes to the dictionary's own Dispatch, and its
			            // result is returned.
			            return this._preprocessedPrizes.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "videoOfferRewards" :
			    {
			        if (!cond)
			        {
			            // Same rule as openChestResults: a full replacement only, with null
			            // clearing the array.
			            this._videoOfferRewards = (value == null) ? null : TypedArray.Of(value, (object v) => new global::evtedor.lanvetor.commonTypes.PrizeReward(v));
			            if (this.videoOfferRewardsChanged != null)
			            {
			                this.videoOfferRewardsChanged(this._videoOfferRewards);
			            }
			            
			        }
			        else
			        {
			            // As with every array field, a longer path throws, and the popped name is
			            // not restored.
			            throw new System.Exception("Invalid change dispatch: videoOfferRewards");
			        }
			        
			        break;
			    }
			    
			    
			    // An unknown name is not an error here, unlike a bad deeper path under a known
			    // field.
			    default :
			    {
			        // Pushing the name back returns the stack to exactly how it arrived. Example:
			        // with an unknown name on top, Pop removes it, no case matches, Push restores
			        // it, and the caller sees the original count.
			        path.Push(field);
			        // false tells the caller that nothing was assigned and no event was raised.
			        return false;
			    }
			    
			}
			
			// Reached only after a leaf replacement. Deeper changes have already returned the
			// child's result, and errors have thrown, so true here means a field of this object
			// was assigned and its event was raised if anyone subscribed.
			return true;
		}
	}
}
