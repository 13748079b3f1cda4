using System;
using System.Collections.Generic;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Common;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Utils;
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

        private readonly List<MarketElement> _elements = new List<MarketElement>();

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
                element.Init(pair.Key, pair.Value, _dataCenter, _guiManager);
                element.Clicked = OnElementClicked;
                _elements.Add(element);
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

        private void ClearElements()
        {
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
