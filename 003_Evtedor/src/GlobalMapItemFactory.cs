/*
 * Creates the view item that matches a map cell's runtime type. It looks the type up in a fixed
 * table and constructs the item by reflection with the shared logic, data center and tick
 * scheduler.
 */
using System;
using System.Collections.Generic;
using Elravan.SharedLogic;
using Evtedor;
using Evtedor.GlobalMap;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;

public class GlobalMapItemFactory
{
    private readonly ITickScheduler _tickScheduler;
    private readonly ISharedLogic _sharedLogic;
    private readonly DataCenter _dataCenter;

    private readonly Dictionary<Type, Type> _map = new Dictionary<Type, Type>()
    {
        { typeof(CarrierMapCell), typeof(CarrierMapItem) },
        { typeof(KeyMapCell), typeof(KeyMapItem) },
        { typeof(MineMapCell), typeof(MineMapItem) },
        { typeof(GlobalMapCell), typeof(GlobalMapItem) }
    };

    public GlobalMapItemFactory(ISharedLogic sharedLogic, DataCenter dataCenter, ITickScheduler tickScheduler)
    {
        _sharedLogic = sharedLogic;
        _dataCenter = dataCenter;
        _tickScheduler = tickScheduler;
    }

    /// <summary>
    /// The lookup matches the exact runtime type, not base types, so a new cell subclass needs its
    /// own entry or Create throws. Each mapped item type needs a public constructor taking the
    /// cell, logic, data center and scheduler in that order.
    /// </summary>
    public GlobalMapItem Create(GlobalMapCell model)
    {
        var type = model.GetType();
        if (!_map.ContainsKey(type))
        {
            throw new Exception(string.Format("No model type specified for {0}. Check GlobalMapItemFactory", type.Name));
        }

        var vmType = _map[type];
        return (GlobalMapItem) Activator.CreateInstance(vmType, model, _sharedLogic, _dataCenter, _tickScheduler);
    }
}
