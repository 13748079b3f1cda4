/*
 * Map item view contract and its factory. A view is initialised with its IMapItemModel, a tick
 * scheduler, a data center, a GUI manager, a swappable flag and a damage state proxy. It exposes
 * that model along with size, id, building flag and slot id. It raises events for stop moving,
 * coordinate change, init and selection.
 */
using System;
using Elravan.Common;
using Evtedor.Configuration;
using Evtedor.Fx;
using evtedor.battle.skills;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Views.Common;
using UnityEngine;
namespace Evtedor.Views.Common
{
    public interface IMapItemView
    {
        event Action StopMoving;
        event Action<Vector3> CoordsChanged;
      event Action<IMapItemView> MapObjectInited;
        event Action<IMapItemView> ObjectSelected;

        void Init(IMapItemModel model, ITickScheduler tickScheduler, DataCenter dataCenter, Evtedor.Gui.GuiManager guiManager, bool swappable, Assets.Scripts.Evtedor.Views.IDamageStateProxy damageProxy);

        bool Loaded { get; }

        void SetSelected();

        void AddBoostedEffect(string[] stats);
        void RemoveBoostedEffect();

        int Size { get; }
        int ItemId { get; }

        bool IsBuilding { get; }

        string SlotId { get; }

        /// <summary>
        /// Coords is a Vector3, unlike the model's Vector2 Coords; CurrentPosition is a settable
        /// Vector2.
        /// </summary>
        Vector3 Coords { get; }
        Vector2 CurrentPosition { get; set; }

        void Destroy();

        IMapItemModel Model { get; }

        void StartLevitation();
        void StopLevitation();

        Evtedor.Common.ViewData ViewData { get; }
    }

    public interface IMapItemViewFactory
    {
        IMapItemView Create(GameObject parent, IMapItemModel model);  
    }
}
