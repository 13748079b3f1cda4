/*
 * Builds the popup for a mine item from a fixed mine popup prefab and fills it. Init first
 * positions the popup against the follow point and anchors, then binds the item, the data center
 * and the menu entries.
 */
using System;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class MineMapItemPopupInitializer : GlobalMapItemPopupInitializerBase
    {
        protected override string PrefabId { get { return "Gui/GlobalMap/MineGlobalItemPopup"; } }

        public MineMapItemPopupInitializer(GlobalMapItem item, DataCenter dataCenter, Vector2 canvasSize) : base(item, dataCenter, canvasSize)
        {
        }

        public override IGlobalItemPopup Init(Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor,
                                              System.Collections.Generic.Dictionary<CanvasButtonType, UnityAction> entries)
        {
            // Init is valid only once the popup object exists; before that it throws.
            if (_popupObject == null)
            {
                throw new Exception("Create popup object first");
            }

            var popup = _popupObject.GetComponent<MineGlobalItemPopup>();
            popup.Init(followPoint, topAnchor, bottomAnchor);
            popup.Init(_item, _dataCenter, entries);

            return popup;
        }
    }
}
