/*
 * Global map cell states and owners, plus popup contracts. IPopupInitializer creates a popup
 * GameObject under a parent transform. It then initialises the popup with a follow point, top and
 * bottom GUI anchors, and a map from each CanvasButtonType to its click action, returning an
 * IGlobalItemPopup whose position can later be updated or which can be destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Evtedor.GlobalMap;
using Elravan.Common;
using Evtedor.Gui;
using Evtedor.SharedLogic;
using Evtedor.Battle.Initialization;
using evtedor.battle;
using Evtedor.Battle;
using Evtedor.Battle.Visualization;
using Evtedor.Views.Behaviours;
using Assets.Scripts.Evtedor.Views;
using Evtedor.Views.Common;

namespace Evtedor.GlobalMap
{
    public enum CellState
    {
        Open,
        Available,
        Unavailable,
        Locked,
        Selected
    }

    public enum CellOwner
    {
        Npc,
        Player
    }

    public interface IPopupInitializer
    {
        GameObject Create(Transform parent);
        IGlobalItemPopup Init(Vector3 followPoint, Vector3 topGuiAnchor, Vector3 bottomGuiAnchor, Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> entries);
    }

    public interface IGlobalItemPopup
    {
        void Init(Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor);
        void Destroy();
        void UpdatePosition();
    }
}
