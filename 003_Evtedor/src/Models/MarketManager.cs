/*
 * Keeps per-market-type lists of shop entries with their viewed and force-disabled badge flags,
 * persisted as JSON in Preferences.MarketData. Load rebuilds the lists from current definitions:
 * buyable map items, active chests, the free chest, buffs, in-app products, and the builders base
 * when it can upgrade. It reuses saved flags for any entry whose name appears in the saved data.
 * Callers mark entries viewed or force-disabled and read badge counts built from IsItemNew and
 * IsItemLimitedTime. Update, run by the constructor and by SetDisableBadges, discards the lists
 * and reloads them.
 */
using System;
using Evtedor.Gui.Controllers;
using Evtedor.SharedLogic;
using System.Collections.Generic;
using JsonFx.Json;
using elravan.clientapi;
using Elravan.Payments;
using Evtedor;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using UnityEngine;
using System.Linq;

namespace Evtedor.Models
{
    public class MarketManager
    {
        private ISharedLogic _sharedLogic;
        private DataCenter _dataCenter;
        private PaymentManager _payments;

        private bool _disableBadges = false;

        /// <summary>
        /// Live entries keyed by market type. Only entries re-added during Load appear here, so
        /// saved entries with no matching definition are dropped on the next Save.
        /// </summary>
        private Dictionary<MarketType, List<Item>> _items = new Dictionary<MarketType, List<Item>>();

        public MarketManager(ISharedLogic sharedLogic, DataCenter dataCenter, PaymentManager payments)
        {
            _sharedLogic = sharedLogic;
            _dataCenter = dataCenter; 
            _payments = payments;

            Update();
        }

        public void Update()
        {
            _items.Clear();
            Load();
        }

        /// <summary>
        /// Looks the name up in the saved pool and creates a fresh unviewed entry when it is
        /// absent. It then appends the result to the live list for the type in _items, creating
        /// that list on first use; every call appends.
        /// </summary>
        Item GetItemOrCreate(Dictionary<MarketType, List<Item>> pool, MarketType type, string name)
        {
            var item = GetItem(pool, type, name);
            if (item == null)
            {
                item = new Item();
                item.name = name;
            }

            List<Item> list = null;
            _items.TryGetValue(type, out list);
            if (list == null)
            {
                list = new List<Item>();
                _items[type] = list;
            }

            list.Add(item);
            return item;            
        }

        /// <summary>
        /// A linear scan that returns the first entry with a matching name, or null when the type
        /// has no list or no entry matches.
        /// </summary>
        Item GetItem(Dictionary<MarketType, List<Item>> pool, MarketType type, string name)
        {
            List<Item> list = null;
            pool.TryGetValue(type, out list);
            if (list != null)
            {
                foreach (var item in list)
                {
                    if (item.name == name)
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        private Item GetItem(MarketType type, string name)
        {
            return GetItem( _items, type, name );
        }

        private class Item
        {
            [JsonName("name")]
            public string name;

            [JsonName("viewed")]
            public bool viewed = false;

            [JsonName("viewedInSession")]
            public int viewedInSession = 0;
            
            [JsonName("forceDisableNew")]
            public bool forceDisableNew = false;
            
            [JsonIgnore]
            public lanvetor.evtedor.defData.MapItemDef mapItemDef;

            [JsonIgnore]
            public bool isLimitedTime;
        }

        void Load()
        {
            var pool = new Dictionary<MarketType, List<Item>>();

            // Saved keys are type names; names that are not MarketType members map to None through
            // GetType(string).
            string data = Preferences.MarketData;
            if (!string.IsNullOrEmpty(data))
            {
                var saved = JsonReader.Deserialize<Dictionary<string, Item[]>>(data);
                foreach (var kvp in saved)
                {
                    pool[GetType(kvp.Key)] = new List<Item>(kvp.Value);
                }
            }

            foreach (var def in _sharedLogic.Defs.mapItems.Values)
            {
                // Only map items marked buyable get a market entry. Their definition is kept so
                // RestrictionsCheck can compare placed counts.
                if (!def.canBuy) continue;

                var type = GetType(def.marketType);
                var item = GetItemOrCreate(pool, type, def.name);
                item.mapItemDef = def;
                item.isLimitedTime = false;
            }

            string freeChestId = _sharedLogic.Queries.GetFreeChestId();

            var activeChests = _sharedLogic.Defs.chests.Keys.Where(ActiveChestSelector).ToList();

            foreach ( string id in activeChests)
            {
                ChestDef chestDef = _sharedLogic.Defs.chests[id];
                // The free chest and tutorial chests are skipped here; the free chest instead gets
                // a single fixed "free_chest" entry below.
                if (freeChestId == id || chestDef.tutorial == true)
                {
                    continue;
                }

                var item = GetItemOrCreate(pool, MarketType.Premium, id);
                // Chests with a limited window are flagged limited-time. ActiveChestSelector has
                // already kept only those whose window is open now.
                item.isLimitedTime = chestDef.limited != null;
            }

            GetItemOrCreate(pool, MarketType.Premium, "free_chest");

            foreach (var kvp in _sharedLogic.Defs.buffs)
            {
                GetItemOrCreate(pool, MarketType.Premium, kvp.Key);
            }

            if( _payments != null )
            {
                foreach (var inAppItem in _payments.InAppItems)
                {
                    // The entry name is the value the products table maps the payment product id
                    // to.
                    GetItemOrCreate(pool, MarketType.Premium, _sharedLogic.Defs.products[inAppItem.ProductId]);
                }
            }


            var bbm = _dataCenter.MapModel.GetMapItems<Evtedor.Models.BuildersBaseModel>().FirstOrDefault();

            // The builders base is listed in the premium market only while it can be upgraded.
            if (bbm != null && bbm.CanUpgrade(false))
            {
                var item = GetItemOrCreate(pool, MarketType.Premium, bbm.Def.name);
            }
        }

        public bool ActiveChestSelector(string id)
        {
            var chestdef = _sharedLogic.Defs.chests[id];
            // A chest counts as active when it has no limited window, or when DefTools reports
            // that window available at the provider's current time.
            return chestdef.limited == null || DefTools.IsAvailable(chestdef.limited, _sharedLogic.TimeProvider.GetTime());
        }

        public void Save()
        {
            string data = JsonWriter.Serialize(_items);
            Preferences.MarketData = data;
        }


        void SetItemViewed(Item item)
        {
            // Marking is one-way. An entry that fails RestrictionsCheck stays unviewed and can be
            // marked on a later call once the check passes.
            if (!item.viewed)
            {
                

                if( !RestrictionsCheck(item))
                    return;

                item.viewed = true;
                item.viewedInSession = _sharedLogic.Data.self.sessionNumber.Value; 
            }
        }

        public void SetItemViewed(MarketType type, string name)
        {
            var item = GetItem(type, name);
            if (item == null)
            {
                Debug.LogWarning("market item not found: " + type + "/" + name);
                return;
            }

            SetItemViewed(item);
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException when Load added no entry of this
        /// type. Otherwise all entries are marked and then saved once.
        /// </summary>
        public void SetItemViewed(MarketType type)
        {
            var list = _items[type];
            foreach (var item in list)
            {
                SetItemViewed(item);
            }

            Save();
        }

        public void ForceDisableNew(MarketType type, string name)
        {
            var item = GetItem(type, name);
            if (item == null)
            {
                Debug.LogWarning("market item not found: " + type + "/" + name);
                return;
            }
            
            item.forceDisableNew = true;
            Save();
        }

        /// <summary>
        /// A reverse lookup by reference: returns the first type whose list holds this exact entry,
        /// or None.
        /// </summary>
        MarketType GetType( Item item )
        {
            foreach (var kvp in _items)
            {
                if (kvp.Value.Contains(item))
                {
                    return kvp.Key;
                }
            }

            return MarketType.None;
        }

        bool RestrictionsCheck( Item item )
        {
            // Because && binds tighter than ||, this fails when badges are disabled, or when the
            // entry is Premium and the headquarters level is below 1.
            if (_disableBadges || GetType(item) == MarketType.Premium && _dataCenter.MapModel.HeadquartersLevel < 1)
                return false;
            
      
            if (item.mapItemDef != null)
            {
                var mapItemType = item.mapItemDef.type;
           
                var count = _dataCenter.MapModel.GetMapItemsCount(mapItemType);
                var limit = _dataCenter.MapModel.GetMapItemsLimit(mapItemType);

                // For map items, the entry passes only when none of that type is placed and the
                // limit is above zero. For example, count 0 with limit 2 passes, while count 1
                // with limit 2 fails.
                if (count >= limit)
                    return false;

                if (count > 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Checks run in this order: force-disabled, already viewed, failed restrictions, then the
        /// Premium type, which is never new here. A missing entry logs a warning and returns false.
        /// </summary>
        public bool IsItemNew(MarketType type, string name)
        {
            var item = GetItem(type, name);
            if (item == null)
            {
                Debug.LogWarning("market item not found: " + type + "/" + name);
                return false;
            }
            
            if(item.forceDisableNew)
                return false;

            if (item.viewed)
                return false;

            if (!RestrictionsCheck(item))
                return false;

            if( type == MarketType.Premium)
                return false;
            
            return true;
        }

        public bool IsItemLimitedTime(MarketType type, string name)
        {
            var item = GetItem(type, name);
            if (item == null)
            {
                Debug.LogWarning("market item not found: " + type + "/" + name);
                return false;
            }

            return item.isLimitedTime;
        }

        /// <summary>
        /// Parses by exact enum member name. Undefined names log a warning and yield None instead
        /// of throwing.
        /// </summary>
        public static MarketType GetType(string stringType)
        {
            if (!Enum.IsDefined(typeof (MarketType), stringType))
            {
                Debug.LogWarning("Try to get bad market type : " + stringType);
                return MarketType.None;
            }
            return (MarketType)Enum.Parse(typeof (MarketType), stringType);
        }

        public int GetBadgeCount(MarketType marketType)
        {
            int badgeCount = 0;
            List<Item> items = null;
            _items.TryGetValue(marketType, out items);
            if (items == null)
            {
                Debug.LogWarning("market type not found: " + marketType);
                return badgeCount;
            }

            foreach (var item in items)
            {
                // Premium entries can add to the count only through the limited-time flag, because
                // IsItemNew rejects them.
                if (IsItemLimitedTime(marketType, item.name) || IsItemNew(marketType, item.name))
                    badgeCount++;
            }

            return badgeCount;
        }

        public int GetBadgeCount()
        {
            int badgeCount = 0;
            // Sums every type except None; a type with no list logs a warning and adds zero.
            foreach (MarketType type in Enum.GetValues(typeof (MarketType)))
            {
                if(type == MarketType.None)
                    continue;
                
                badgeCount += GetBadgeCount(type);
            }
            return badgeCount;
        }

        public void SetDisableBadges(bool value)
        {
            if (_disableBadges != value)
            {
                // Reloads from Preferences and definitions, so viewed flags set in memory since
                // the last Save are replaced by their saved state.
                _disableBadges = value;
                Update();
            }
        }
    }
}
