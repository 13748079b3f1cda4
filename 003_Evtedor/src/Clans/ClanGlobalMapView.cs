/*
 * Builds the clan war map scene and the ships on it. Init instantiates the level prefab once under
 * a scene container and hides it; CreateView clears old ships, then runs a sequential task queue
 * that fetches the player's clan info and spawns its fleet, and does the same for the enemy clan
 * when at war. Ships load asynchronously, and a counter shared by the fleet methods completes the
 * running task once every ship of the current fleet is placed. Clean flags fleets so ships that
 * finish loading later destroy themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Models;
using UnityEngine;
using Elravan.Common;
using Elravan.Resources;
using Evtedor.Views;
using Evtedor.Battle;
using Evtedor.Gui;
using ClansModel = Evtedor.Models.ClanInfoManager;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using Assets.Scripts.Evtedor.Common;
using lanvetor.evtedor.clanData;

namespace Evtedor.Clans
{
    public class ClanGlobalMapView : IClickEventListener
    {
        /// <summary>
        /// Ships spawned for one clan; cleaned tells load callbacks still pending for this fleet to
        /// destroy their ship instead of storing it.
        /// </summary>
        class Fleet
        {
            public ClanHeavyShip heavyShip = null;
            public Dictionary<string, ClanLightShip> lightShips = new Dictionary<string, ClanLightShip>();
            public bool cleaned = false;
        }

        private readonly DataCenter _dataCenter;
        private readonly ISharedLogic _sharedLogic;
        private readonly GuiManager _guiManager;

        private ClanBattleLevel _clanBattleLevel;
        private SetLightmapPerPrefab _lightMapSettings;
        private GameObject _globalMap;
        private Dictionary<string, Fleet> _fleets = new Dictionary<string, Fleet>();
        public FogData FogData { get; private set; }

        private const string _containerName = "ClanGlobalMap";
        private const string _prefabName = "ClanBattleLevel/ClanBattleLevel";


        public ClanGlobalMapView(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager)
        {
            _sharedLogic = sharedLogic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
        }

        public void Init()
        {
            // A second call does nothing once the map exists.
            if (_globalMap != null)
                return;

            var parent = GameObject.Find(_containerName);
            var prefab = Resources.Load<GameObject>(_prefabName);

            _globalMap = prefab.InstantiateInParent(parent);
            if (_globalMap == null)
                throw new Exception("Error initializing clan global map. Object is null");

            _clanBattleLevel = _globalMap.GetComponent<ClanBattleLevel>();
            _lightMapSettings = _globalMap.GetComponent<SetLightmapPerPrefab>();
            _globalMap.GetComponentInChildren<LevelEventHandler>().SetListener(this);

            FogData = _globalMap.GetComponent<FogData>();
            // The map starts hidden; fog and lightmap setup happen only when SetEnabled(true)
            // runs.
            SetEnabled(false);

            // Friendly and enemy positions are sorted in opposite directions along the same axis,
            // so each side's first light ship takes a slot from the opposite end.
            _clanBattleLevel.GoodLightShips.Sort((a, b) => CompareLightShipPositions(a, b));
            _clanBattleLevel.EvilLightShips.Sort((a, b) => CompareLightShipPositions(b, a));
        }

        /// <summary>
        /// Rotates both positions by -45 degrees about the vertical axis and compares x; the
        /// difference is truncated, so x values 3.7 and 3.2 give (int)0.5 = 0 and count as equal.
        /// </summary>
        private int CompareLightShipPositions(GameObject position1, GameObject position2)
        {
            var angles = new Vector3(0f, -45f, 0f);
            var v1 = Quaternion.Euler(angles) * position1.transform.position;
            var v2 = Quaternion.Euler(angles) * position2.transform.position;
            return (int)(v1.x - v2.x);
        }

        public void CreateView(Action onDone)
        {
            // Old ships go before the clan check, so a call without clan data leaves the map empty
            // and never calls onDone.
            Clean();
            if (_sharedLogic.Clan == null)
            {
                Debug.LogError("no clan data");
                return;
            }

            // Each CreateFleetTask reads ClanInfo from the request task queued just before it, so
            // that request must finish first.
            var queue = new TaskQueue<ICommonTask>(1, false, TaskQueueMode.Sequential);

            var request = new ClansModel.RequestClanInfoTask(_dataCenter, _sharedLogic.Clan.id, true);
            queue.Add(request);

            var createFleetTask = new CreateFleetTask(this, request, _clanBattleLevel.GoodHeavyShip, _clanBattleLevel.GoodLightShips);
            queue.Add(createFleetTask);

            if (_sharedLogic.Clan.war != null)
            {
                var enemyrequest = new ClansModel.RequestClanInfoTask(_dataCenter, _sharedLogic.Clan.war.enemyClanId, true);
                queue.Add(enemyrequest);

                var createEnemyFleetTask = new CreateFleetTask(this, enemyrequest, _clanBattleLevel.EvilHeavyShip, _clanBattleLevel.EvilLightShips);
                queue.Add(createEnemyFleetTask);
            }


            queue.Error += OnQueueError;
            queue.Complete += (t) => { onDone(); };
            queue.Start();
        }

        void OnQueueError(ICommonTask task)
        {
            // Any failed task, including a clan without war data, leaves the map for the carrier
            // screen.
            GameStateManager.GoToCarrier(_sharedLogic.Clan.id);
        }

        class CreateFleetTask : ICommonTask
        {
            ClanGlobalMapView _globalMap;
            ClanInfoManager.RequestClanInfoTask _clanInfoTask;
            GameObject _heavyShipPosition;
            List<GameObject> _lightShipPositions;

            public Action<ICommonTask> Complete { get; set; }
            public Action<ICommonTask> Error { get; set; }
            public int Priority { get { return 0; } }

            public CreateFleetTask(
                ClanGlobalMapView globalMap,
                ClanInfoManager.RequestClanInfoTask clanInfoTask,
                GameObject heavyShipPosition,
                List<GameObject> lightShipPositions)
            {
                _globalMap = globalMap;
                _clanInfoTask = clanInfoTask;
                _heavyShipPosition = heavyShipPosition;
                _lightShipPositions = lightShipPositions;
            }

            public void Start()
            {
                // CreateFleet returns false when the clan has no war data, and the task raises
                // Error; success is reported later through OnDone, once all ships have loaded.
                var ret = _globalMap.CreateFleet(_clanInfoTask.ClanInfo, _heavyShipPosition, _lightShipPositions, OnDone);
                if (ret == false)
                {
                    if (Error != null)
                        Error(this);
                }
            }

            private void OnDone()
            {
                // Complete is invoked without a null check, so the queue must set it before Start.
                Complete(this);
            }

            public void Stop()
            {
            }
        }

        #region CreateFleet

        public bool CreateFleet(ClansModel.ClanInfo clanInfo, GameObject heavyShipPosition, List<GameObject> lightShipPositions, Action onDone)
        {
            List<string> ids;
            if (clanInfo.clanData.war != null)
                ids = clanInfo.clanData.war.members.Keys.ToList();
            else
                return false;

            // Members are placed in ascending orderId order; every war member id needs an entry in
            // memberInfos, and lightShipPositions needs at least one slot per member.
            ids.Sort((a, b) => { return clanInfo.memberInfos[a].warMember.orderId - clanInfo.memberInfos[b].warMember.orderId; });

            var fleet = new Fleet();
            _fleets[clanInfo.id] = fleet;

            // One heavy ship plus one per war member: with 5 members the counter starts at 6 and
            // onDone fires when the sixth ship loads. Both fields are shared by all fleets, so
            // each call resets them.
            _creationFleetCounter = 1 + ids.Count;;   // + count of shilps
            _onCreateFleetDone = onDone;

            // Any clan other than the player's own is treated as the enemy.
            var isEnemy = clanInfo.id != _sharedLogic.Clan.id;

            CreateHeavyShip(fleet, clanInfo.clanData, heavyShipPosition, isEnemy, ReleaseCreationFleetCounter);
            var index = 0;
            foreach (var id in ids)
            {
                var memberInfo = clanInfo.memberInfos[id];
                var position = lightShipPositions[index];
                CreateLightShip(fleet, memberInfo, position, isEnemy, ReleaseCreationFleetCounter);
                index++;
            }

            return true;
        }

        private Action _onCreateFleetDone;
        private int _creationFleetCounter = 0;

        /// <summary>
        /// At zero the callback runs once and is cleared, so any later calls do nothing.
        /// </summary>
        private void ReleaseCreationFleetCounter()
        {
            _creationFleetCounter--;
            if (_creationFleetCounter <= 0)
            {
                if (_onCreateFleetDone != null)
                    _onCreateFleetDone();
                _onCreateFleetDone = null;
            }
        }

        private void CreateHeavyShip(Fleet fleet, ClanDataBase clanData, GameObject position, bool isEnemy, Action onDone)
        {
            // Only the first heavy ship prefab is used; the ship is created inside the asset
            // callback.
            string prefabName = _clanBattleLevel.HeavyShipPrefabs[0];
            var resource = ResourceStorage.Instance.Get<GameObject>(prefabName);

            resource.GetAsset((asset) =>
            {
                GameObject go = asset.InstantiateInParent(position);
                var heavyShip = go.GetComponent<ClanHeavyShip>();
                heavyShip.Init(_sharedLogic, _dataCenter, _guiManager, clanData, isEnemy);
                // A ship whose fleet was cleaned while loading is destroyed at once and skips
                // onDone, so a cleaned fleet never completes.
                if (fleet.cleaned)
                {
                    heavyShip.Suicide();
                    return;
                }
                fleet.heavyShip = heavyShip;
                onDone();
            });
        }

        private void CreateLightShip(Fleet fleet, ClansModel.ClanMemberInfo memberInfo, GameObject position, bool isEnemy, Action onDone)
        {
            string prefabName = _clanBattleLevel.LightShipPrefabs[0];
            var resource = ResourceStorage.Instance.Get<GameObject>(prefabName);

            resource.GetAsset((asset) =>
            {
                GameObject go = asset.InstantiateInParent(position);
                var lightShip = go.GetComponent<ClanLightShip>();
                lightShip.Init(_sharedLogic, _dataCenter, _guiManager, memberInfo, isEnemy);
                if (fleet.cleaned)
                {
                    lightShip.Suicide();
                    return;
                }
                fleet.lightShips[memberInfo.userId] = lightShip;
                onDone();
            });
        }

        private void Clean()
        {
            // Ships of a cleaned fleet that load later remove themselves in their load callback.
            foreach (var fleet in _fleets.Values)
            {
                fleet.cleaned = true;
                if (fleet.heavyShip != null)
                    fleet.heavyShip.Suicide();
                foreach (var lightShip in fleet.lightShips.Values)
                    lightShip.Suicide();
            }
            // Flagged fleets stay reachable from their pending load callbacks, which still see
            // cleaned after the dictionary is emptied.
            _fleets.Clear();
        }
        #endregion

        #region Enable/Disable
        /// <summary>
        /// Temporary hide global map object and don't dergister local logic
        /// It will be reactivated later when user comes to his clan screen again
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            // if globalMap == null that means it wasn't initialized earlier
            if (_globalMap == null || _globalMap.transform.parent.gameObject.activeSelf == enabled)
                return;

            // Fog and lightmap setup rerun on every enable and are skipped on disable.
            if (enabled)
            {
                if (FogData != null)
                {
                    FogData.Initialize();
                }

                if (_lightMapSettings != null)
                {
                    _lightMapSettings.Initialize();
                }
            }

            // The parent container is toggled, matching the activeSelf check above.
            _globalMap.transform.parent.gameObject.SetActive(enabled);
        }
        #endregion

        #region Events
        /// <summary>
        /// Clicks reported by the level handler are ignored.
        /// </summary>
        public void OnClick(Vector2 coords)
        {
        }
        #endregion
    }
}
