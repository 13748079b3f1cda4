/*
 * Builds the standard cell popup from a fixed prefab path for the menu manager, which calls Create
 * before Init.
 */
using System;
using System.Collections.Generic;
using Evtedor.Common;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using Elravan.Server;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using lanvetor.evtedor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.queries;
using Elravan.Common;
using EventTriggerType = UnityEngine.EventSystems.EventTriggerType;

namespace Evtedor.GlobalMap
{
    public class GlobalMapItemPopupInitializer : GlobalMapItemPopupInitializerBase
    {
        protected override string PrefabId { get { return "Gui/GlobalMap/GlobalItemPopup"; } }

        public GlobalMapItemPopupInitializer(GlobalMapItem item, DataCenter dataCenter, Vector2 canvasSize)
            : base(item, dataCenter, canvasSize)
        { }

        /// <summary>
        /// Throws if Create has not instantiated the popup object yet. It then gives the
        /// GlobalItemPopup component the anchors first and then the item, data center and button
        /// entries, and returns that component as the popup interface.
        /// </summary>
        public override IGlobalItemPopup Init(Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> entries)
        {
            if (_popupObject == null)
            {
                throw new Exception("Create popup object first");
            }

            //Cell popup
            var componemt = _popupObject.GetComponent<GlobalItemPopup>();
            componemt.Init(followPoint, topAnchor, bottomAnchor);
            componemt.Init(_item, _dataCenter, entries);
            return componemt;
        }
    }
}
