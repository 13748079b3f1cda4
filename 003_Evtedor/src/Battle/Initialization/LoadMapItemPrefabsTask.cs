/*
 * Works out, for each map object in the battle's init state, which prefabs it needs, and loads
 * every distinct one. Start looks up the object's def, level def and state def and records a
 * MapItemPrefabs entry by def, then level, then state. It gathers the main, extra and destroyed
 * prefab names without duplicates. Each name is loaded asynchronously, and OnLoaded keeps what
 * came back and completes on the last callback.
 */
using System.Collections.Generic;
using Elravan.Resources;
using evtedor.battle;
using Evtedor.Initialization;
using UnityEngine;

namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// Works out the prefabs of the battle's map objects, by def, level and state (a state's own
    /// prefab, else its level's), and loads them.
    /// </summary>
    public class LoadMapItemPrefabsTask : LoadingTask
    {
        private readonly IBattleDataProvider _dataProvider;
        private int _total;
        private int _loaded;

        public LoadMapItemPrefabsTask(IBattleDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
            MapItemPrefabs = new Dictionary<string, Dictionary<int, Dictionary<string, MapItemPrefabs>>>();
            Prefabs = new List<GameObject>();
        }

        /// <summary>
        /// Keyed by object def, then level, then state name (empty when the object has none); a
        /// later object with the same three keys overwrites the earlier entry.
        /// </summary>
        public Dictionary<string, Dictionary<int, Dictionary<string, MapItemPrefabs>>> MapItemPrefabs { get; private set; }

        public List<GameObject> Prefabs { get; private set; }

        public override string ErrorCode
        {
            get { return "LMP"; }
        }

        public override float Progress
        {
            get { return _total > 0 ? (float)_loaded / _total : -1f; }
        }

        public override void Start()
        {
            Defs defs = _dataProvider.Defs;
            InitState init = _dataProvider.InitState;
            var names = new List<string>();

            for (int i = 0; init.objects != null && i < init.objects.length; i++)
            {
                var obj = (ObjectState)init.objects[i];
                var def = defs.objects.get(obj.def) as MapObjectDef;
                // Objects whose def or level def cannot be found are skipped and need no prefab.
                var levelDef = def == null || def.levels == null ? null : def.levels.get(obj.level) as MapObjectLevelDef;
                if (levelDef == null)
                {
                    continue;
                }
                // A null state becomes the empty string so it can serve as a dictionary key.
                string state = obj.state ?? string.Empty;
                var stateDef = levelDef.states == null ? null : levelDef.states.get(state) as MapObjectStateDef;

                // The state's prefab takes priority over the level's; a state whose prefab is
                // empty falls back to levelDef.prefab. Extra and destroyed ids become null when
                // empty, so they are skipped when names are gathered.
                var prefabs = new MapItemPrefabs
                {
                    PrefabId = stateDef != null && !string.IsNullOrEmpty(stateDef.prefab) ? stateDef.prefab : levelDef.prefab,
                    ExtraPrefabId = stateDef == null || string.IsNullOrEmpty(stateDef.extraPrefab) ? null : stateDef.extraPrefab,
                    DestroyedPrefabId = string.IsNullOrEmpty(def.destroyedPrefab) ? null : def.destroyedPrefab
                };

                if (!MapItemPrefabs.ContainsKey(obj.def))
                    MapItemPrefabs[obj.def] = new Dictionary<int, Dictionary<string, MapItemPrefabs>>();
                if (!MapItemPrefabs[obj.def].ContainsKey(obj.level))
                    MapItemPrefabs[obj.def][obj.level] = new Dictionary<string, MapItemPrefabs>();
                MapItemPrefabs[obj.def][obj.level][state] = prefabs;

                // Null or empty names are skipped, so only real ids are loaded and counted in
                // _total.
                foreach (string name in new[] { prefabs.PrefabId, prefabs.ExtraPrefabId, prefabs.DestroyedPrefabId })
                {
                    if (!string.IsNullOrEmpty(name) && !names.Contains(name))
                        names.Add(name);
                }
            }

            _total = names.Count;
            // No names means no callback will ever come, so the task completes at once.
            if (_total == 0)
            {
                OnComplete();
                return;
            }
            foreach (string name in names)
            {
                ResourceStorage.Instance.Get<GameObject>(name).GetAsset(OnLoaded);
            }
        }

        private void OnLoaded(GameObject prefab)
        {
            // A null prefab is left out of Prefabs but still counted below, so completion still
            // comes.
            if (prefab != null)
            {
                Prefabs.Add(prefab);
            }
            if (++_loaded == _total)
            {
                OnComplete();
            }
        }
    }
}
