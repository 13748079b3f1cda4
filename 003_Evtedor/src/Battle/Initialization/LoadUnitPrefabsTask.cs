/*
 * Turns the def names collected by ExtractPreloadDataTask into prefab names and loads them. A name
 * found among unit defs maps to its prefab plus UnitView.BATTLE_PREFAB_POSTFIX, and any other name
 * is looked up among hero defs and keeps its prefab unchanged. Defs that are missing or have no
 * prefab are skipped. Each name is loaded asynchronously, null results are dropped but counted,
 * and the last callback completes the task.
 */
using System.Collections.Generic;
using Elravan.Resources;
using evtedor.battle;
using Evtedor.Battle.View;
using Evtedor.Initialization;
using UnityEngine;

namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// Loads the prefabs of the units and heroes the battle can show: a unit's battle prefab is
    /// its prefab with the "_Battle" postfix, a hero's is its own.
    /// </summary>
    public class LoadUnitPrefabsTask : LoadingTask
    {
        private readonly IBattleDataProvider _dataProvider;
        private readonly ExtractPreloadDataTask _extractTask;
        private int _total;
        private int _loaded;

        public LoadUnitPrefabsTask(IBattleDataProvider dataProvider, ExtractPreloadDataTask extractTask)
        {
            _dataProvider = dataProvider;
            _extractTask = extractTask;
            Prefabs = new List<GameObject>();
        }

        public List<GameObject> Prefabs { get; private set; }

        public override string ErrorCode
        {
            get { return "LUP"; }
        }

        public override float Progress
        {
            get { return _total > 0 ? (float)_loaded / _total : -1f; }
        }

        public override void Start()
        {
            Defs defs = _dataProvider.Defs;
            var names = new List<string>();
            foreach (string def in _extractTask.UnitDefs)
            {
                // Unit defs are checked first, so a name present in both tables is treated as a
                // unit.
                bool isUnit = defs.units.exists(def);
                var unitDef = (isUnit ? defs.units.get(def) : defs.heroes.get(def)) as UnitDef;
                if (unitDef != null && !string.IsNullOrEmpty(unitDef.prefab))
                {
                    // Two defs that share one prefab give two entries here, so that prefab is
                    // requested and counted twice.
                    names.Add(isUnit ? unitDef.prefab + UnitView.BATTLE_PREFAB_POSTFIX : unitDef.prefab);
                }
            }

            _total = names.Count;
            // With no names no callback would fire, so the task completes at once.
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
