/*
 * Builds the client model for a map item by finding the model class paired with the exact runtime
 * type of the item's definition and creating it through reflection. The constructor keeps the
 * shared logic, tick scheduler, data center and an obstacles accessor. Create passes those,
 * together with the raw item and its definition, to the chosen model's constructor. The obstacles
 * accessor is called on each Create, so the controller is resolved when a model is made, not when
 * the factory is built.
 */
using System;
using System.Collections.Generic;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using UnityEngine;
using lanvetor.evtedor.gameData;
using Evtedor.Models.Carrier;
using Evtedor.Gui;

using Elravan.Common;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;

namespace Evtedor.Models
{
public class MapItemModelFactory
{
	private readonly ITickScheduler _tickScheduler;
	private readonly ISharedLogic _sharedLogic;
	private readonly Func<ObstaclesController> _obstaclesMapAccessor;
	private readonly DataCenter _dataCenter;

	/// <summary>
	/// Keys are matched by exact type, so a subclass of a listed definition is not found. Two
	/// definitions can share one model: TowerDef and MachineGunDef both produce SniperTowerModel.
	/// Every model type here needs a public constructor whose parameters accept, in order, the
	/// item, the definition, the shared logic, the scheduler, the obstacles controller and the data
	/// center; otherwise Activator.CreateInstance fails at runtime.
	/// </summary>
	private readonly Dictionary<Type, Type> _map = new Dictionary<Type, Type>
	{
		{ typeof(HeadquartersDef), typeof(HeadquartersModel) },
		{ typeof(OutpostDef), typeof(OutpostModel) },
		{ typeof(ResGeneratorDef), typeof(ResGeneratorModel) },
		{ typeof(CommandPostDef), typeof(CommandPostModel) },
		{ typeof(ResourceStorageDef), typeof(ResStorageModel) },
		{ typeof(TrainingGroundDef), typeof(TrainingGroundModel) },
		{ typeof(DockDef), typeof(DockModel) },
		{ typeof(TowerDef), typeof(SniperTowerModel) },
		{ typeof(MachineGunDef), typeof(SniperTowerModel) },
		{ typeof(BuildersBaseDef), typeof(BuildersBaseModel) },
		{ typeof(HeroPlaceDef), typeof(HeroPlaceModel) },
		{ typeof(MercenaryCenterDef), typeof(MercenaryCenterModel) },
		{ typeof(AcademyDef), typeof(AcademyModel) },
		{ typeof(SafeBoxDef), typeof(SafeBoxModel) },
		{ typeof(ObstacleDef), typeof(ObstacleModel) },
		{ typeof(MineDef), typeof(MineModel) },
		{ typeof(RocketLauncherDef), typeof(RocketLauncherModel) },
		{ typeof(TeslaTowerDef), typeof(TimeTowerModel) },
		{ typeof(AcidGunDef), typeof (AcidGunModel) }, 
		{ typeof(SupplyMapItemDef), typeof(SupplyMapItemModel) },
		{ typeof(HeroTombDef), typeof(HeroTombModel) },
		{ typeof(HelicoptersPlatformDef), typeof(HelicoptersModel) },
		
		{ typeof(ClanHeadquartersDef), typeof(ClanHeadquartersModel) },
		{ typeof(ClanFactoryDef), typeof(ClanFactoryModel) },
		{ typeof(ClanLaboratoryDef), typeof(ClanLaboratoryModel) },

		{ typeof(CarrierCleanerDef), typeof(CarrierCleanerModel) }
	};

	public MapItemModelFactory(ISharedLogic sharedLogic, ITickScheduler tickScheduler, DataCenter dataCenter,
		Func<ObstaclesController> obstaclesMapAccessor)
	{
		_tickScheduler = tickScheduler;
		_sharedLogic = sharedLogic;
		_obstaclesMapAccessor = obstaclesMapAccessor;
		_dataCenter = dataCenter;
	}

	public IMapItemModel Create(MapItemDef def, MapItem model)
	{
		var defType = def.GetType();

		// An unlisted definition type has no fallback model. The item's identifiers and the item's
		// own type name are logged, then an exception naming the definition type stops creation.
		if (!_map.ContainsKey(defType))
		{
            Debug.Log("model.defId:" + model.defId);
            Debug.Log("model.itemId:"+ model.itemId);
            Debug.Log("type name:" + model.GetType().Name);
			throw new Exception(string.Format("No model type specified for {0}. Check MapItemModelFactory",
				defType.Name));
		}

		var type = _map[defType];

		// Argument order must match the model constructors' parameter order, because
		// CreateInstance picks the constructor from these runtime arguments.
		return (IMapItemModel)Activator.CreateInstance(type,
			model, def, _sharedLogic, _tickScheduler, _obstaclesMapAccessor(), _dataCenter);
	}
}
}
