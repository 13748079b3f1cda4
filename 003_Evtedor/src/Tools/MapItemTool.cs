using System;
using System.Collections.Generic;
using Evtedor.Gui;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.Tools
{
    /// <summary>
    /// Placement tool for a building bought in the market, as HeroTool places a hero: it stands on
    /// the island in Buying mode, the player drags it over the free cells, and its Accept hands
    /// the cell on (Cancel drops it).
    /// </summary>
    public class MapItemTool : MapItemBase
    {
        private Action<int, int> _accepted;
        private LocationMapItemMenuManager _menuManager;

        protected override MapItemMenuManager MenuManager
        {
            get { return _menuManager; }
        }

        protected override void CreateMenuManager()
        {
            if (_menuManager == null)
            {
                _menuManager = gameObject.AddComponent<LocationMapItemMenuManager>();
            }
        }

        public void Init(string defId, DataCenter dataCenter, Action<int, int> accepted)
        {
            SetDataCenter(dataCenter);
            Init(dataCenter.Defs.mapItems[defId]);
            _accepted = accepted;
            name = defId + "_tool";
            _curPos = new Vector2(transform.position.x, transform.position.z);
            SetValidPos(dataCenter.MapModel.IsVacantPlace((int)_curPos.x, (int)_curPos.y, _def.size, null));
            ClearSelection();
            EventProvider.Selected = this;
            CreateObject(_def.levels[0].states["idle"].prefabId);
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();
            SetLocationMode(LocationMode.Buying);
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            buttons[CanvasButtonType.Cancel] = Close;
            buttons[CanvasButtonType.Accept] = OnAccepted;
        }

        public void OnAccepted()
        {
            _accepted((int)transform.position.x, (int)transform.position.z);
            Close();
        }

        private void Close()
        {
            Destroy(gameObject);
            SetLocationMode(LocationMode.Normal);
        }

        protected override void ValidPosChanged()
        {
            if (_menuManager != null)
            {
                _menuManager.EnableButton(CanvasButtonType.Accept, IsValidPos);
            }
        }

        /// <summary>Only a clearing switch closes the tool; taps on it keep it selected.</summary>
        public override void SwitchState(bool clear = false)
        {
            if (clear)
            {
                Close();
            }
        }

        protected override void ShowMenu(bool show)
        {
            base.ShowMenu(IsThisSelected);
        }
    }
}
