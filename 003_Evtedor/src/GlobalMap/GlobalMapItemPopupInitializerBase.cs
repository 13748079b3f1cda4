/*
 * Shared base for popup initializers. It holds the map item, data center and canvas size, and
 * performs the instantiation step. Subclasses supply the prefab id and the component wiring in
 * Init.
 */
using System.Collections.Generic;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using Elravan.Resources;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.queries;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using EventTriggerType = UnityEngine.EventSystems.EventTriggerType;

namespace Evtedor.GlobalMap
{
    public abstract class GlobalMapItemPopupInitializerBase : IPopupInitializer
    {
        protected readonly GlobalMapItem _item;
        protected readonly DataCenter _dataCenter;
        protected GameObject _popupObject;
        protected Vector2 _canvasSize;

        protected abstract string PrefabId { get; }

        public abstract IGlobalItemPopup Init(Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> entries);

        protected GlobalMapItemPopupInitializerBase(GlobalMapItem item, DataCenter dataCenter, Vector2 canvasSize)
        {
            _item = item;
            _dataCenter = dataCenter;
            _canvasSize = canvasSize;
        }

        /// <summary>
        /// Loads the prefab named by PrefabId from the resource storage and instantiates it under
        /// parent. If the instance has a GlobalItemPopupBase component, that component gets the
        /// canvas size; otherwise only a warning is logged. The instance is renamed after the
        /// prefab. Each call overwrites _popupObject, which Init reads afterwards.
        /// </summary>
        public virtual GameObject Create(Transform parent)
        {
            //Get prefab from storage
            var prefab = ResourceStorage.Instance.Get<GameObject>(PrefabId).Asset;

            //Create GlobalItemPopup
            _popupObject = prefab.InstantiateInParent(parent, false);
            GlobalItemPopupBase item = _popupObject.GetComponent<GlobalItemPopupBase>();
            if (item != null)
	            item.SetCanvasSize(_canvasSize);
            else
	            Debug.LogWarning("Can't set canvas size on object: " + _popupObject);

            _popupObject.name = prefab.name;
            return _popupObject;
        }
    }
}
