/*
 * Finds the map def for the battle's map id, loads its prefab asynchronously and places an
 * instance at the origin under the location group. It then exposes the location with its level
 * event handler, level data and lightmap component, adding each one the prefab lacks. Later steps
 * can therefore count on all four being set once the task completes. A missing map def or a prefab
 * that loads as null ends the task with an error instead.
 */
using Elravan.Resources;
using evtedor.battle;
using Evtedor.Initialization;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine;

namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// Loads and places the battle map's location (the map def's prefab) with its level parts:
    /// the ground's click handler, the level data and the lightmaps. A location without one of
    /// them gets a blank one.
    /// </summary>
    public class LoadLocationTask : LoadingTask
    {
        private readonly IBattleDataProvider _dataProvider;

        public LoadLocationTask(IBattleDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
        }

        public GameObject Location { get; private set; }
        public LevelEventHandler LevelEventHandler { get; private set; }
        public LevelData LevelData { get; private set; }
        public SetLightmapPerPrefab LightmapSettings { get; private set; }

        public override string ErrorCode
        {
            get { return "LLT"; }
        }

        public override void Start()
        {
            string mapId = _dataProvider.InitState.mapId;
            // The as cast gives null when the entry is not a MapDef, and the check below treats
            // that the same as a missing map.
            var mapDef = _dataProvider.Defs.maps.get(mapId) as MapDef;
            if (mapDef == null)
            {
                OnError("No location for map " + mapId);
                return;
            }
            // OnLoaded runs when the asset is ready, and the task completes or fails there, not
            // here.
            ResourceStorage.Instance.Get<GameObject>(mapDef.prefab).GetAsset(OnLoaded);
        }

        private void OnLoaded(GameObject prefab)
        {
            if (prefab == null)
            {
                OnError("Can't load location prefab");
                return;
            }

            Location = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
            GameObjectManager.Instance.MoveToParent(GoType.Location, Location.transform);

            // The event handler is searched for in the children as well, while level data and
            // lightmaps are only looked for on the root object.
            LevelEventHandler = Location.GetComponentInChildren<LevelEventHandler>() ?? Location.AddComponent<LevelEventHandler>();
            LevelData = Location.GetComponent<LevelData>();
            if (LevelData == null)
            {
                LevelData = Location.AddComponent<LevelData>();
            }
            LightmapSettings = Location.GetComponent<SetLightmapPerPrefab>();
            if (LightmapSettings == null)
            {
                LightmapSettings = Location.AddComponent<SetLightmapPerPrefab>();
            }

            OnComplete();
        }
    }
}
