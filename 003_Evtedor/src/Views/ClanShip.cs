/*
 * Base for ships on the clan map. Init stores shared services and wires the menu manager. It sets
 * the parent, settings, top anchor, the subclass's popup initialiser and buttons, in that order,
 * and then tints the model by side. Selecting a ship deselects any other one, shows its menu, and
 * closes that menu when a camera drag starts.
 */
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.GlobalMap;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.Views
{
	public abstract class ClanShip : EventProvider
	{
		[SerializeField]
		protected ClanGlobalMapItemMenuManager _menuManager;
		[SerializeField]
		protected ViewData _viewData;
		[SerializeField]
		protected RenderHelper _renderHelper;
		[SerializeField]
		protected CommonMapItemSettings _settings;
		[SerializeField]
		protected Material _goodMaterial;
		[SerializeField]
		protected Material _evilMaterial;

		protected ISharedLogic _sharedLogic;
		protected DataCenter _dataCenter;
		protected GuiManager _guiManager;
		protected bool _isEnemy;

		/// <summary>
		/// Subclasses store their own data before calling this, because GetPopupInitializer and
		/// GetMenuButtons are called here.
		/// </summary>
		public virtual void Init(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager, bool isEnemy)
		{
			_sharedLogic = sharedLogic;
			_dataCenter = dataCenter;
			_guiManager = guiManager;
			_isEnemy = isEnemy;

			_menuManager.SetParent(gameObject);
			_menuManager.Init(_settings, DynamicCanvas.Instance, transform);
			_menuManager.SetTopGuiAnchor(_viewData.TopGuiAnchor);
			_menuManager.Setup(GetPopupInitializer());
			_menuManager.InitButtons(GetMenuButtons());
			// Enemies get the evil material and own ships get the good one.
			_renderHelper.SetRenderMaterial(isEnemy ? _evilMaterial : _goodMaterial);
		}

		private void OnDestroy()
		{
			// Removes the drag handler in case the ship is destroyed while selected.
			CameraManager.Instance.ActiveGameCamera.DragStarted -= OnDragStarted;
		}

		public override void SwitchState(bool clear = false)
		{
			// Only one ship stays selected: any other selected ship is switched off first.
			if (Selected != null && Selected != this)
			{
				Selected.SwitchState(false);
			}
			
			base.SwitchState(clear);
			_menuManager.ShowMenu(IsThisSelected);

			if (IsThisSelected)
			{
				EventSystemManager.SetClickedObject(gameObject);
				// While this ship is selected, a camera drag hides its menu; the handler is
				// removed again on deselection.
				CameraManager.Instance.ActiveGameCamera.DragStarted += OnDragStarted;
			}
			else
			{
				CameraManager.Instance.ActiveGameCamera.DragStarted -= OnDragStarted;
			}
		}

		private void OnDragStarted()
		{
			_menuManager.ShowMenu(false);
		}

		public void Suicide()
		{
			Object.Destroy(gameObject);
		}

		protected abstract ClanGlobalMapPopupInitializerBase GetPopupInitializer();

		protected abstract Dictionary<CanvasButtonType, UnityAction> GetMenuButtons();
	}
}
