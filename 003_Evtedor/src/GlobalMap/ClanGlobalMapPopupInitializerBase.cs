/*
 * Shared base for clan-map popup initialisers. Create loads a prefab by the subclass's PrefabId,
 * places it under a parent, passes it the canvas size and keeps the instance. A subclass's Init
 * then configures that same instance, so Create must run first.
 */
using System.Collections.Generic;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;

using Elravan.Resources;

namespace Evtedor.GlobalMap
{
	public abstract class ClanGlobalMapPopupInitializerBase : IPopupInitializer
	{
		protected readonly DataCenter _dataCenter;

		protected GameObject _popupObject;

		protected Vector2 _canvasSize;

		protected ClanGlobalMapPopupInitializerBase(DataCenter dataCenter, Vector2 canvasSize)
		{
			_dataCenter = dataCenter;

			_canvasSize = canvasSize;
		}

		public virtual GameObject Create(Transform parent)
		{
			// PrefabId is a resource path supplied by each subclass.
			GameObject prefab = ResourceStorage.Instance.Get<GameObject>(PrefabId).Asset;
			_popupObject = prefab.InstantiateInParent(parent, false);

			GlobalItemPopupBase globalPopup = _popupObject.GetComponent<GlobalItemPopupBase>();
			if (globalPopup != null)
			{
				// A prefab without GlobalItemPopupBase is still returned; only a warning is
				// logged.
				globalPopup.SetCanvasSize(_canvasSize);
			}
			else
			{
				Debug.LogWarning("Can't set canvas size on object: " + _popupObject);
			}

			// Renames the instance to the prefab's name, without any suffix added by
			// instantiation.
			_popupObject.name = prefab.name;

			return _popupObject;
		}

		protected abstract string PrefabId { get; }

		/// <summary>
		/// Implementations read _popupObject, so this is only valid after Create.
		/// </summary>
		public abstract IGlobalItemPopup Init(Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityAction> entries);
	}
}
