using System;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Common;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The market: the buildings of one market type, each a MarketElement the player buys from.
    /// CloseCallback is raised when it closes.
    /// </summary>
    public class ScreenMarket : GuiController
    {
        [SerializeField]
        private Text _title = null;
        [SerializeField]
        private RectTransform _itemsContainer = null;
        [SerializeField]
        private GameObject _itemPrefab = null;
        [SerializeField]
        private GameObject _premiumItemPrefab = null;

        private readonly List<MarketElement> _elements = new List<MarketElement>();
        private readonly List<PremiumElement> _premiumElements = new List<PremiumElement>();

        public event Action CloseCallback;

        public MarketType Type { get; private set; }

        /// <summary>Opens the market named as in the defs (a MarketType name).</summary>
        public void Init(string marketType)
        {
            Init(MarketManager.GetType(marketType));
        }

        public void Init(MarketType type, bool isForceMode, bool saveSelectionOnClose)
        {
            Init(type);
        }

        /// <summary>Opens the market of type, showing item first when it is given.</summary>
        public void Init(MarketType type, string item = null, bool isPay = false, bool forceClose = false)
        {
            Type = type;
            _title.text = Locale.TryGet("market_" + type.ToString().ToLower());
            ClearElements();
            foreach (var pair in _logic.Defs.mapItems)
            {
                if (!pair.Value.canBuy || pair.Value.marketType == null || MarketManager.GetType(pair.Value.marketType) != type)
                {
                    continue;
                }
                var element = _itemPrefab.InstantiateInParent<MarketElement>(_itemsContainer, false);
                var cleaner = Cleaner(pair.Value);
                if (cleaner != null)
                {
                    element.InitCleaner(pair.Key, pair.Value, _dataCenter, _guiManager, cleaner);
                }
                else
                {
                    element.Init(pair.Key, pair.Value, _dataCenter, _guiManager);
                }
                element.Clicked = OnElementClicked;
                _elements.Add(element);
            }
            if (type == MarketType.Premium)
            {
                AddPremiumElements();
            }
            if (item != null)
            {
                ShowItem(item, isPay, false);
            }
        }

        /// <summary>Moves the item to the front of the list, where the player sees it first.</summary>
        public void ShowItem(string defId, bool isPay, bool highlight)
        {
            var element = _elements.Find(e => e.DefId == defId);
            if (element != null)
            {
                element.transform.SetAsFirstSibling();
            }
        }

        /// <summary>
        /// The premium tiles as the market manager lists them: the chests for sale, the free chest,
        /// the buffs, the store's gem packs and the builders' base while it can be upgraded.
        /// </summary>
        private void AddPremiumElements()
        {
            var market = _guiManager.TryGet<ScreenMain>()?.MarketManager ?? new MarketManager(_logic, _dataCenter, _payments);
            foreach (var chestId in _logic.Defs.chests.Keys.Where(market.ActiveChestSelector))
            {
                if (chestId != _logic.Queries.GetFreeChestId() && _logic.Defs.chests[chestId].tutorial != true)
                {
                    AddPremiumElement().InitCommonChestItem(_guiManager, _logic, _dataCenter, chestId);
                }
            }
            AddPremiumElement().InitFreeChestItem(_guiManager, _logic, _dataCenter);
            foreach (var buff in _logic.Defs.buffs)
            {
                AddPremiumElement().InitBuffItem(buff, _guiManager);
            }
            foreach (var inApp in _payments.InAppItems.Where(i => _logic.Defs.productValues[_logic.Defs.products[i.ProductId]].hidden != true))
            {
                AddPremiumElement().InitInApp(_logic, _payments, inApp.ProductId, _guiManager);
            }
            var builders = _dataCenter.MapModel.GetMapItems<BuildersBaseModel>().FirstOrDefault();
            if (builders != null && builders.CanUpgrade(false))
            {
                AddPremiumElement().InitBuilderItem(builders, _guiManager);
            }
        }

        private PremiumElement AddPremiumElement()
        {
            var element = _premiumItemPrefab.InstantiateInParent<PremiumElement>(_itemsContainer, false);
            element.ChestClicked += (tile, chestId) => tile.OnInfo();
            element.BuffClicked += OnBuffClicked;
            element.InAppClicked += OnInAppClicked;
            element.BuilderClicked += OnBuilderClicked;
            _premiumElements.Add(element);
            return element;
        }

        private void OnBuffClicked(KeyValuePair<string, BuffDef> buff)
        {
            ConfirmBuy(buff.Value.buyCost, Locale.TryGet(buff.Value.name), () => _logic.Commands.ActivateBuff(buff.Key, false));
        }

        private void OnBuilderClicked(BuildersBaseModel builders)
        {
            ConfirmBuy(builders.GetInstantUpgradeCost().GetData(), Locale.TryGet(builders.Def.marketTitle), () => builders.Upgrade(true, true));
        }

        /// <summary>
        /// The store takes the purchase; what was paid comes from the server's payment service.
        /// </summary>
        private void OnInAppClicked(string productId)
        {
            _payments.Buy(productId, paid =>
            {
                if (!paid)
                {
                    _guiManager.ShowAlert(Locale.TryGet("payment_not_paid"));
                }
            });
        }

        private void ConfirmBuy(Dictionary<string, int> cost, string desc, Action onConfirmed)
        {
            var dialog = _guiManager.Show<SimpleDialog>(Elravan.Gui.DisplayMode.Modal, true);
            dialog.InitOkDialog("market_buy_title", desc, cost["real"].ToString());
            dialog.InitCostCheck(PlayerResources.Create(cost));
            dialog.OnOkCallback += onConfirmed;
        }

        /// <summary>
        /// A card's tap closes the market and, once the cost and a builder are there (or the player
        /// pays for them), places the item: in its free slot when it goes in one, else as a tool at
        /// the free place nearest the screen's centre, bought where the player accepts it.
        /// </summary>
        private void OnElementClicked(MarketElement element)
        {
            if (element.Locked)
            {
                return;
            }
            string defId = element.DefId;
            string slotType = element.Def.slotType;
            Close();
            // The carrier's cleaner card buys the cleaner's next level.
            var cleaner = Cleaner(element.Def);
            if (cleaner != null)
            {
                cleaner.Purchase(_guiManager, null);
                return;
            }
            var location = MapItemLocation.Create(GameStateManager.GameState, _logic, _dataCenter);
            location.ProcessPurchasing(element.Cost, true, _guiManager, (enough, builders) =>
            {
                if (slotType != null)
                {
                    location.BuyMapItemInSlot(defId, _dataCenter.MapModel.GetAvailableSlot(slotType), enough);
                    return;
                }
                var tool = Instantiate(Resources.Load<GameObject>("Common/MapItemBase")) as GameObject;
                GameObjectManager.Instance.MoveToParent(GoType.Common, tool.transform);
                Vector2 position;
                Vector3? center = CameraManager.Instance.GetGroundCollision(new Vector2(Screen.width / 2f, Screen.height / 2f));
                _dataCenter.MapModel.TryGetNearestFreeRect(Converter.Vector3ToVector2(center ?? Vector3.zero), _logic.Defs.mapItems[defId].size, out position);
                tool.transform.position = Converter.Vector2ToVector3(position);
                tool.AddComponent<MapItemTool>().Init(defId, _dataCenter, (x, y) => location.BuyMapItem(defId, x, y, !enough));
            });
        }

        /// <summary>The carrier's cleaner on the map, when the item is the cleaner.</summary>
        private CarrierCleanerModel Cleaner(MapItemDef def)
        {
            return def is CarrierCleanerDef ? _dataCenter.MapModel.GetMapItems<CarrierCleanerModel>().SingleOrDefault() : null;
        }

        private void ClearElements()
        {
            foreach (var element in _premiumElements)
            {
                element.Dispose();
                Destroy(element.gameObject);
            }
            _premiumElements.Clear();
            foreach (var element in _elements)
            {
                Destroy(element.gameObject);
            }
            _elements.Clear();
        }

        public override void Dispose()
        {
            base.Dispose();
            if (CloseCallback != null)
            {
                CloseCallback();
            }
        }
    }
}
