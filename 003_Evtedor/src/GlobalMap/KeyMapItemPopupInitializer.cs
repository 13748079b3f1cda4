/*
 * Picks and fills the popup for a key map item. A key that has paid tribute at some point and
 * belongs to another player uses the generic item popup; every other key uses the key-specific
 * popup. Init detects which prefab was built by probing for the key popup component, then binds
 * the matching data.
 */
using Elravan.Locale;
using Evtedor.Gui;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class KeyMapItemPopupInitializer : GlobalMapItemPopupInitializerBase
    {
        private readonly GuiManager _guiManager;
        private readonly KeyMapItem _keyItem;

        protected override string PrefabId
        {
            get
            {
                // Example: a LastTributeTime of 0 always yields the key popup, whoever owns the
                // key.
                if (_keyItem.LastTributeTime != 0 && _keyItem.PlayerId != _dataCenter.PlayerModel.PlayerId)
                {
                    return "Gui/GlobalMap/GlobalItemPopup";
                }

                return "Gui/GlobalMap/KeyGlobalItemPopup";
            }
        }

        public KeyMapItemPopupInitializer(GlobalMapItem item, DataCenter dataCenter, GuiManager guiManager, Vector2 canvasSize) : base (item, dataCenter, canvasSize)
        {
            _guiManager = guiManager;
            _keyItem = (KeyMapItem)_item;
        }

        public override IGlobalItemPopup Init(Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor,
                                              System.Collections.Generic.Dictionary<CanvasButtonType, UnityAction> entries)
        {
            // Init requires the popup object to exist already; otherwise it throws.
            if (_popupObject == null)
            {
                throw new System.Exception("Create popup object first");
            }
           
            IGlobalItemPopup popup = _popupObject.GetComponent<KeyGlobalItemPopup>();

            if (popup != null)
            {
                // Position and anchors go through the shared interface, then the concrete type
                // receives the model and the menu entries.
                popup.Init(followPoint, topAnchor, bottomAnchor);
                ((KeyGlobalItemPopup)popup).Init(_keyItem, _dataCenter, _guiManager, entries);
            }
            else
            {
                popup = _popupObject.GetComponent<GlobalItemPopup>();
                popup.Init(followPoint, topAnchor, bottomAnchor);
                ((GlobalItemPopup)popup).Init(_item, _dataCenter, entries);
            }

            return popup;
        }
    }
}
