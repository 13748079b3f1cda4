using System.Linq;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using UnityEngine;

namespace Evtedor.Views.Common
{
    /// <summary>
    /// An empty slot of the island (a dock's place): a tap on an available slot opens the market
    /// at the item that goes there; an unavailable one says it is locked.
    /// </summary>
    public class MapSlotView : MonoBehaviour
    {
        private MapSlotModel _slot;
        private DataCenter _dataCenter;
        private GuiManager _guiManager;

        public void Init(MapSlotModel slot, DataCenter dataCenter, GuiManager guiManager)
        {
            _slot = slot;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            name = "Slot_" + slot.Id;
        }

        public void OnClick()
        {
            if (!_slot.Available)
            {
                _guiManager.ShowAlert(Locale.TryGet("slot_unavailable"));
                return;
            }
            string itemDefId = _dataCenter.Defs.mapItems.Where(kv => kv.Value.slotType == _slot.Def.type)
                .Select(kv => kv.Key).FirstOrDefault();
            _guiManager.Show<ScreenMarket>(DisplayMode.Hide).Init(MarketType.Economy, itemDefId);
        }
    }
}
