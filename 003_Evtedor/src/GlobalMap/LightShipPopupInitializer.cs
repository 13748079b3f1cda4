/*
 * Configures the light-ship popup in one of two modes: for a clan member, with an enemy flag, or
 * with a plain title only. Init chooses the mode according to which constructor built the
 * initialiser.
 */
using System;
using System.Collections.Generic;
using Evtedor.Gui.Controllers.Elements.ClanShipPopup;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
	public class LightShipPopupInitializer : ClanGlobalMapPopupInitializerBase 
	{
		private ClanInfoManager.ClanMemberInfo _memberInfo;
		private string _title;
		private bool _isEnemy;

		/// <summary>
		/// Member mode; the title stays null.
		/// </summary>
		public LightShipPopupInitializer(DataCenter dataCenter, Vector2 canvasSize, ClanInfoManager.ClanMemberInfo memberInfo, bool isEnemy) : base(dataCenter, canvasSize) 
		{
			_memberInfo = memberInfo;
			_isEnemy = isEnemy;
		}

		/// <summary>
		/// Title-only mode; _memberInfo stays null and _isEnemy stays false.
		/// </summary>
		public LightShipPopupInitializer(DataCenter dataCenter, Vector2 canvasSize, string title) : base(dataCenter, canvasSize) 
		{
			_title = title;
		}

		protected override string PrefabId
		{
			get
			{
				return "Gui/ClanWar/LightShipGlobalItemPopup";
			}
		}

		public override IGlobalItemPopup Init(Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityAction> entries)
		{
			if (_popupObject == null)
			{
				throw new Exception("Create popup object first");
			}

			var result = _popupObject.GetComponent<LightShipGlobalItemPopup>();
			result.Init(followPoint, topAnchor, bottomAnchor);
			// A non-null member means the member constructor was used; otherwise the stored title
			// is shown.
			if (_memberInfo != null)
			{
				result.Init(_memberInfo, _isEnemy, _dataCenter, entries);
			}
			else
			{
				result.Init(_title, _dataCenter, entries);
			}

			return result;
		}
	}
}
