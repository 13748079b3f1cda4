/*
 * Mirrors the local player's state from ISharedLogic into properties with change events. The
 * constructor only subscribes to DataInited; Init then copies current values, mostly through the
 * same setters the change handlers use, and attaches those handlers, so later updates flow
 * handler, property, event. Most setters ignore repeated values, and Level stays silent on its
 * first assignment. Dispose clears some events and detaches the handlers.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Elravan.Payments;
using Elravan.SharedLogic;
using Evtedor.Mellano;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using elravan.clientapi;
using Evtedor.Statistic;
using Evtedor.Mellano.Events;
using Evtedor.Configuration;
using Evtedor.SharedLogic;

namespace Evtedor.Models
{
    public class PlayerModel: IDisposable
    {
        readonly ISharedLogic _logic;

        public event Action<int> ExpChanged;

        public event Action<int> LevelChanged;

		public event Action<int> RatingChanged;

        public event Action<int?> MercenaryCenterLevelChanged;

        public event Action<string> NameChanged;

        public event Action FlagChanged;

        /// <summary>
        /// Last limits received; its keys are the available resource types, null until any arrive.
        /// </summary>
        private Dictionary<string, int> _resourceLimits;

        public event Action<string, int> ResourceChanged;

        public event Action<string, int> ResourceLimitChanged;

        public event Action<string> NewResourceTypeAvailable;

		public event Action<Dictionary<string, int>> ClanWarRewardGot;
		
		public PlayerResources Resources { get; private set; }
		
        /// <summary>
        /// Resources stays empty and other properties keep defaults until DataInited runs Init.
        /// </summary>
        public PlayerModel(ISharedLogic logic)
        {
            _logic = logic;
            Resources = new PlayerResources();

            _logic.DataInited += Init;
        }
	
        /// <summary>
        /// Raises NameChanged on every assignment; Init writes _name directly, so the initial name
        /// raises nothing.
        /// </summary>
        public String Name
        {
            get { return _name; }
            private set
            {
                _name = value;
                if (NameChanged != null)
                    NameChanged(_name);
            }
        }

        /// <summary>
        /// Raises FlagChanged on every assignment, empty or not, including the initial value set by
        /// Init.
        /// </summary>
        public String FlagId
        {
            get { return _flagId; }
            private set
            {
                _flagId = value;
                if (FlagChanged != null)
                    if (String.IsNullOrEmpty(_flagId))
                    {
                        FlagChanged();
                    }
                    else
                    {
                        FlagChanged();
                    }
            }
        }

		public Int32 BattleRating
		{
			get { return _rating; }
			private set
			{
				if (_rating == value) 
				{
					return;
				}
				_rating = value;
				
				if (RatingChanged != null)
					RatingChanged(_rating);
			}
		}

        public int? MercenaryCenterLevel
        {
            get { return _mercenaryCenterLevel; }
            private set
            {
                if (_mercenaryCenterLevel == value)
                {
                    return;
                }
                _mercenaryCenterLevel = value;

                if (MercenaryCenterLevelChanged != null)
                    MercenaryCenterLevelChanged(_mercenaryCenterLevel);
            }
        }
		
        public Int32 Experience
        {
            get { return _exp; }
            private set
            {
                if (_exp == value)
                {
                    return;
                }
                _exp = value;

                if (ExpChanged != null)
                    ExpChanged(_exp);
            }
        }

        /// <summary>
        /// The table starts at level 1 in entry 0, so Level 3 reads entry 2; Level 0 gives 0 and
        /// missing logic gives -1.
        /// </summary>
        public int CurLevelExperience
        {
            get
            {
                if (_logic == null)
                {
                    return -1;
                }
				var levelIndex = Level - 1;
				return levelIndex < 0 ? 0 : _logic.Defs.playerLevelsTable[levelIndex].exp;
            }
        }
        public string PlayerId 
        {
            get
            {
                return _logic.Data.self.userId;
            }
        }
        /// <summary>
        /// Reads entry Level; -1 once Level reaches the table length, e.g. Level 10 with 10
        /// entries.
        /// </summary>
        public Int32 NextLevelExperience
        {
            get
            {
                if (_logic == null || _logic.Defs.playerLevelsTable.Length <= Level)
                {
                    return -1;
                }
                return _logic.Defs.playerLevelsTable[Level].exp;
            }
        }

        /// <summary>
        /// The first assignment from 0 only stores the value, so a loaded level-7 player reports
        /// nothing; later changes go to tracking and Mellano stats before LevelChanged.
        /// </summary>
        public Int32 Level
        {
            get
            {
                return _level;
            }
            private set
            {
                var oldLevel = _level;
                
                if (_level == value) 
                {
                    return;
                }
                _level = value;

				if (oldLevel == 0) // Only first set up
				    return;

                TrackingSystem.Instance.LevelUp(value);

				var levelupEvent = MellanoStats.CreateEvent<UserLevelupEvent>(endless:false);
				levelupEvent.Level = _level;
				MellanoStats.SendEvent(levelupEvent);
                
                if (LevelChanged != null)
                    LevelChanged(_level);
            }
        }
		
		/// <summary>
		/// Index Level clamped to the last entry: with 10 entries Level 3 reads entry 3, Level 12
		/// reads entry 9.
		/// </summary>
		public Int32 AttackCost
		{
			get
			{
				var idx = Math.Min(Level, _logic.Defs.playerLevelsTable.Length - 1);
				return _logic.Defs.playerLevelsTable[idx].attackCost;
			}
		}

	    public Dictionary<string, int> ClanWarRewards
	    {
		    get
		    {
			    return _logic.Data.self.clanWarRewards;
		    }
	    }

	    int _exp;
	    int _level;
	    int _rating;
        int? _mercenaryCenterLevel;
	    string _name;
	    string _flagId;
	    string _maxIapPurchased;
		/// <summary>
		/// Used only to price first-payment tracking; without it that tracking is skipped.
		/// </summary>
		protected PaymentManager _payments;

	    public void SetPaymentManager(PaymentManager payments)
		{
			_payments = payments;
		}
		
		/// <summary>
		/// Clears the experience, level, resource and resource-limit events, then detaches
		/// DataInited and the handlers Init attached.
		/// </summary>
		public void Dispose()
		{
            ExpChanged = null;
            LevelChanged = null;
            ResourceChanged = null;
            ResourceLimitChanged = null;
            
            _logic.DataInited -= Init;
            _logic.Data.self.player.nameChanged -= SetName;
            _logic.Data.self.player.flagIdChanged -= SetFlag;
            _logic.Data.self.player.expChanged -= SetExp;
            _logic.Data.self.player.ratingChanged -= SetBattleRating;
            _logic.Data.self.mercenaryCenterLevelChanged -= SetMercenaryCenterLevel;
            _logic.Data.self.player.resources.ItemChanged -= SetResource;
            _logic.Data.self.resourceLimitsChanged -= SetResourceLimits;
            _logic.Data.self.maxIapPurchasedChanged -= SelfOnMaxIapPurchasedChanged;
            _logic.Data.self.clanWarRewardsChanged -= OnClanWarRewardsChanged;
        }
        #region Resources

        public bool IsResourcesEnough(PlayerResources requireResources, out PlayerResources deficitResources)
        {
            return Resources.IsEnough(requireResources, out deficitResources);
        }

        public bool IsResourcesEnough(PlayerResources[] costs, out PlayerResources deficitResources)
        {
            return Resources.IsEnough(costs, out deficitResources);
        }

        public bool IsResourcesEnough(PlayerResources requireResources)
        {
            return Resources.IsEnough(requireResources);
        }

        /// <summary>
        /// Diffs against the previous limits: a new key raises NewResourceTypeAvailable then
        /// ResourceLimitChanged, a changed value raises only ResourceLimitChanged, removed keys
        /// raise nothing. Old {wood:100}, new {wood:150, stone:50} reports wood's change and stone
        /// as new. Null is stored silently.
        /// </summary>
        private void SetResourceLimits(Dictionary<string, int> limits)
        {
            var lastResLimits = _resourceLimits;
            _resourceLimits = limits;
            if (limits == null)
                return;
            foreach (var limit in limits)
            {
                if (lastResLimits == null || !lastResLimits.ContainsKey(limit.Key))
                {
                    if (NewResourceTypeAvailable != null)
                        NewResourceTypeAvailable(limit.Key);
                    if (ResourceLimitChanged != null)
                        ResourceLimitChanged(limit.Key, limit.Value);
                }
                else if (lastResLimits[limit.Key] != limit.Value)
                {
                    if (ResourceLimitChanged != null)
                        ResourceLimitChanged(limit.Key, limit.Value);
                }
            }
        }

        /// <summary>
        /// Unavailable resources give 0; available ones ask the shared-logic query rather than the
        /// stored value.
        /// </summary>
        public int GetCapacity(string resourceName)
        {
            if (_resourceLimits == null || !_resourceLimits.ContainsKey(resourceName))
            {
                return 0;
            }
            return _logic.Queries.GetResourceLimit(resourceName);
        }

		/// <summary>
		/// Null, not an empty sequence, before limits arrive.
		/// </summary>
		public IEnumerable<string> GetAvailableResources()
        {
            return _resourceLimits == null ? null : _resourceLimits.Keys;
        }

	    /// <summary>
	    /// Follows Resources.ResourceOrder, so available resources absent from it are dropped;
	    /// empty list before limits arrive.
	    /// </summary>
	    public IEnumerable<string> GetOrderedAvailableResources()
	    {
			var availableResources = new List<string>();
			if (_resourceLimits != null)
	        {
	            foreach (var resource in Resources.ResourceOrder)
	            {
	                if (_resourceLimits.ContainsKey(resource))
	                {
	                    availableResources.Add(resource);
                    }
				}
			}
			return availableResources;
	    }
	    #endregion

		/// <summary>
		/// Runs on DataInited; each value is applied once before its handler is attached, and
		/// stored clan war rewards are replayed to current listeners.
		/// </summary>
		private void Init(GameData gameData)
		{
			_name = gameData.self.player.name;
            _logic.Data.self.player.nameChanged += SetName;
            _logic.Data.self.player.flagIdChanged += SetFlag;

			_maxIapPurchased = gameData.self.maxIapPurchased;
			gameData.self.maxIapPurchasedChanged += SelfOnMaxIapPurchasedChanged;
			
			SetExp(gameData.self.player.exp);
            gameData.self.player.expChanged += SetExp;

			SetBattleRating(gameData.self.player.rating);
            gameData.self.player.ratingChanged += SetBattleRating;

            SetMercenaryCenterLevel(gameData.self.mercenaryCenterLevel);
            gameData.self.mercenaryCenterLevelChanged += SetMercenaryCenterLevel;

			SetResourceLimits(gameData.self.resourceLimits);
			gameData.self.resourceLimitsChanged += SetResourceLimits;

            foreach (var resource in gameData.self.player.resources)
            {
                SetResource(resource.Key, resource.Value);
            }
			
            gameData.self.player.resources.ItemChanged += SetResource;

            FlagId = gameData.self.player.flagId;

            OnClanWarRewardsChanged(gameData.self.clanWarRewards);
            gameData.self.clanWarRewardsChanged += OnClanWarRewardsChanged;
        }

		/// <summary>
		/// Only when the previous value was null or empty and a payment manager is set: the new
		/// value is matched against product def values (last match wins), the product id is looked
		/// up among in-app items and its price is reported truncated to int. The value is stored
		/// either way, so a purchase seen before SetPaymentManager is never reported.
		/// </summary>
		private void SelfOnMaxIapPurchasedChanged(string s)
		{
			if (string.IsNullOrEmpty(_maxIapPurchased))
			{
				if (_payments != null)
				{
					string productId = String.Empty;
					foreach (var product in _logic.Defs.products)
					{
						if (s == product.Value)
						{
							productId = product.Key;
						}
					}

					if (string.IsNullOrEmpty(productId) == false)
					{
						var item = _payments.InAppItems.FirstOrDefault(iap => iap.ProductId == productId);
						if (item != null)
						{
							TrackingSystem.Instance.FirstPayment(item.Currency, (int) item.Price);
						}
					}
				}
			}
			_maxIapPurchased = s;
		}

        /// <summary>
        /// Null throws ArgumentException; otherwise the query result is wrapped in a new
        /// PlayerResources.
        /// </summary>
        public PlayerResources GetResourcesCost(PlayerResources res)
        {
            if (res == null)
            {
                throw new ArgumentException("res == null");
            }
            return PlayerResources.Create(_logic.Queries.GetResourcesCost(res.GetData()));
        }

        public Int32 GetResource(string resourceName)
		{
			return Resources.GetResource(resourceName); 
		}

		/// <summary>
		/// Null is passed to Resources, but listeners receive 0.
		/// </summary>
		private void SetResource(string resourceName, int? value)
		{
			Resources.SetResource(resourceName, value);
            if (ResourceChanged != null)
                ResourceChanged(resourceName, value.GetValueOrDefault());
		}

        private void SetName(string name)
        {
            Name = name;
        }

        private void SetFlag(string flagId)
        {
            FlagId = flagId;
        }

		/// <summary>
		/// Null is ignored; Level is set first so ExpChanged listeners see the matching level.
		/// </summary>
		private void SetExp(int? exp)
		{
			if (exp == null)
			{
				return;
			}
			Level = GetLevelFromExp(exp.Value);
			Experience = exp.Value;
		}

		private int GetLevelFromExp(int exp)
		{
			return _logic.Queries.GetLevel(exp);
		}

		/// <summary>
		/// A null rating becomes 0.
		/// </summary>
		private void SetBattleRating(int? rating)
		{
			BattleRating = rating ?? 0;
		}
        private void SetMercenaryCenterLevel(int? mercenaryCenterLevel)
        {
            MercenaryCenterLevel = mercenaryCenterLevel;
        }

        /// <summary>
        /// Only issues the shared-logic command; this method raises no event itself.
        /// </summary>
        public void CollectClanWarReward()
        {
            _logic.Commands.CollectClanWarReward();
        }

        /// <summary>
        /// Raises only for a non-null dictionary with listeners attached.
        /// </summary>
        private void OnClanWarRewardsChanged(Dictionary<string, int> resources)
	    {
		    if (resources != null && 
				ClanWarRewardGot != null)
		    {
                ClanWarRewardGot(resources);
		    }
	    }

    }
}
