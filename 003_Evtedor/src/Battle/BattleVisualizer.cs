/*
 * Turns battle simulation events into a Unity scene: the IEventHandler callbacks create, update
 * and remove map item views and unit views, keyed by simulation id, and start visual and audio
 * effects for them. Init must run first with a BattleTool; it subscribes to the tool's selection
 * and execution events and builds the deploy zones, and Uninit undoes all of this. The _mapItems
 * and _units dictionaries are shared with BattleEffectManager on most effect calls so that effects
 * can find their targets by id. Deploy zones stay on screen until a successful deploy leaves every
 * squad deployed; they then fade after a timer and are destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Elravan.Audio;
using Elravan.Common;
using Elravan.Common.Resources;
using Elravan.Network;
using Elravan.Resources;

using evtedor.battle;

using Evtedor.Battle.Fx;
using Evtedor.Battle.Initialization;
using Evtedor.Battle.View;
using Evtedor.Battle.Visualization;

using UnityEngine;

using ActionZone = Evtedor.Battle.Visualization.ActionZone;
using Array = haxe.root.Array;
using CameraType = Evtedor.Common.CameraType;
using Object = UnityEngine.Object;
using Evtedor.Common;
using Evtedor.Utils;
using Evtedor.Views;
using Evtedor.Fx;

namespace Evtedor.Battle
{
    /// <summary>
    /// Dictionary slots may hold null while an id is known but has no view, so most handlers check
    /// for both the key and a non-null value.
    /// </summary>
    public class BattleVisualizer : IEventHandler
    {
        /// <summary>
        /// Raised with no arguments when the simulation reports the end of the battle.
        /// </summary>
        public event Action BattleEnded;
        /// <summary>
        /// Raised by ObjectDestroy with the object's definition name and id, after the dead view
        /// has been swapped in.
        /// </summary>
        public event Action<string, int> OnObjectDestroyed;
        
        /// <summary>
        /// Created in Init. Set to null by DestroyDeployZones, so every use checks for null first.
        /// </summary>
        private ActionZone _deployZones;
        private BattleEffectManager _effectManager;
        private BattleTool _battleTool;
        /// <summary>
        /// Set by OnBattleToolSelected and reset to null by OnActionExecuted. UnitCreate reads it
        /// so units that spawn during a selection get the same highlight.
        /// </summary>
        private List<int> _selectedSquadIds;
        /// <summary>
        /// Both times use State.instance.time units. _endPauseTime is passed on to UnitView.Move by
        /// UnitMove.
        /// </summary>
        private int _startPauseTime;
        private int _endPauseTime;

        /// <summary>
        /// Each loader is disposed, and the dictionary cleared, in Uninit.
        /// </summary>
        private readonly Dictionary<int, IResource<UnityEngine.Object>> _loaders = new Dictionary<int, IResource<UnityEngine.Object>>();
        /// <summary>
        /// Object id to live view. ObjectCreate adds a null placeholder before it instantiates
        /// anything. After ObjectDestroy the slot holds the dead view, or null when there is none.
        /// </summary>
        private readonly Dictionary<int, MapItem> _mapItems = new Dictionary<int, MapItem>();
        /// <summary>
        /// Destroyed-state views, instantiated inactive in ObjectCreate and shown by ObjectDestroy.
        /// </summary>
        private readonly Dictionary<int, MapItem> _deadMapItems = new Dictionary<int, MapItem>();
        /// <summary>
        /// Extra per-object GameObjects. ObjectDestroy removes them together with their object.
        /// </summary>
        private readonly Dictionary<int, GameObject> _extraMapObjects = new Dictionary<int, GameObject>();
        /// <summary>
        /// Unit id to view. DestroyUnit removes the entry, so later events for that id are ignored.
        /// </summary>
        private readonly Dictionary<int, UnitView> _units = new Dictionary<int, UnitView>();

        /// <summary>
        /// Becomes true at the end of Init. Until then ObjectDestroy skips the explosion and the
        /// destroy sounds.
        /// </summary>
        private bool _initializationDone;
        /// <summary>
        /// External squad ids that have already played a creation sound, so each squad plays at
        /// most one.
        /// </summary>
        private List<int> _squadCreateSoundPlayed = new List<int>();
        /// <summary>
        /// For each unit definition, the creation sounds not yet used. Each sound is taken from the
        /// front and used once.
        /// </summary>
        private Dictionary<string, List<string>> _squadCreateSounds = new Dictionary<string, List<string>>();
        private readonly string _locationId;
        /// <summary>
        /// Prefab sets indexed as definition id, then level, then state id.
        /// </summary>
        private readonly Dictionary<string, Dictionary<int, Dictionary<string, MapItemPrefabs>>> _mapItemPrefabs;
        /// <summary>
        /// Lazily filled cache behind TerrainType.
        /// </summary>
        private string _terrainType;

        

        /// <summary>
        /// The effect manager gets the location at once, so effectManager must not be null.
        /// </summary>
        public BattleVisualizer(string locationId, Dictionary<string, Dictionary<int, Dictionary<string, MapItemPrefabs>>> mapItemPrefabs, BattleEffectManager effectManager)
        {
            _locationId = locationId;
            _mapItemPrefabs = mapItemPrefabs;
            _effectManager = effectManager;
            _effectManager.SetLocation(locationId);
        }

        public BattleTool BattleTool
        {
            get { return _battleTool; }
        }

        /// <summary>
        /// Reads the map definition for the location on first access and caches the result. If the
        /// definition's terrainType is null, the lookup runs again on each access.
        /// </summary>
        private string TerrainType
        {
            get
            {
                if (_terrainType == null)
                {
                    var mapDef = (MapDef) State.instance.defs.maps.get(_locationId);
                    _terrainType = mapDef.terrainType;
                }
                return _terrainType;
            }
        }

        /// <summary>
        /// Sets _initializationDone last. Effects for objects destroyed before this call are
        /// therefore skipped.
        /// </summary>
        public void Init(BattleTool battleTool)
        {
            _battleTool = battleTool;
            _battleTool.ActionSelected += OnBattleToolSelected;
            _battleTool.ActionExecuted += OnActionExecuted;
            var mapDef = (MapDef)State.instance.defs.maps.get(_locationId);

            // Deploy zones come from the map definition's deploy data and use a fill material and
            // a border material.
            _deployZones = ActionZone.Create(mapDef.deploy,
                ResourceStorage.Instance.Get<Material>("Materials/DeployZone").Asset,
                ResourceStorage.Instance.Get<Material>("Materials/DeployZoneBorder").Asset);
            // The pulse starts only once the zone reports it is initialized. It uses white and
            // white scaled to 0.6, with 0.8 as the third argument.
            _deployZones.Initialized += delegate { _deployZones.Pulse(Color.white, Color.white * 0.6f, 0.8f); };

            _initializationDone = true;
        }

        /// <summary>
        /// When pausing, records the current state time. When resuming, the end time is the
        /// recorded start plus sleepDuration, not the time of the resume call. For example, pausing
        /// at 1000 and resuming with sleepDuration 300 gives _endPauseTime 1300. Every unit view
        /// also gets the pause call.
        /// </summary>
        public void Pause(bool pause, int sleepDuration)
        {
            if (pause)
            {
                _startPauseTime = State.instance.time;
            }
            else
            {
                _endPauseTime = _startPauseTime + sleepDuration;
            }
            if (_units != null)
            {
                foreach (UnitView unitView in _units.Values)
                {
                    unitView.Pause(pause, sleepDuration);
                }
            }
        }

        /// <summary>
        /// Tears down in this order: loaders, deploy zones, every tracked GameObject, the
        /// dictionaries, the effect manager, and finally the BattleTool subscriptions.
        /// </summary>
        public void Uninit()
        {
            foreach (var loader in _loaders)
            {
                loader.Value.Dispose();
            }
            _loaders.Clear();

            DestroyDeployZones();

            foreach (var mapItem in _mapItems)
            {
                // Slots can be null, either as placeholders for items without a prefab or after a
                // destruction with no dead prefab.
                if (mapItem.Value != null)
                {
                    Object.Destroy(mapItem.Value.gameObject);
                }
            }

            foreach (var unitView in _units)
            {
                if (unitView.Value != null)
                {
                    Object.Destroy(unitView.Value.gameObject);
                }
            }

            foreach (var effect in _extraMapObjects.Values)
            {
                if (effect != null)
                {
                    Object.Destroy(effect);
                }
            }

            foreach (var effect in _deadMapItems.Values)
            {
                if (effect != null)
                {
                    Object.Destroy(effect.gameObject);
                }
            }

            // The dictionaries are cleared only after their objects are destroyed, so a second
            // Uninit finds nothing left to destroy.
            _deadMapItems.Clear();
            _mapItems.Clear();
            _units.Clear();
            _extraMapObjects.Clear();

            // The field is set to null so a repeated Uninit skips this step.
            if (_effectManager != null)
            {
                Object.Destroy(_effectManager.gameObject);
                _effectManager = null;
            }

            // Unsubscribing stops the tool from calling back into this instance after teardown.
            if (_battleTool != null)
            {
                _battleTool.ActionSelected -= OnBattleToolSelected;
                _battleTool.ActionExecuted -= OnActionExecuted;
                _battleTool = null;
            }
        }

        /// <summary>
        /// Each argument's string form is parsed as an int, and the ones that fail are skipped. For
        /// example, args {"3", "x", 5} select squads 3 and 5. Units are highlighted only when the
        /// action is "flare" and their squad is selected; any other action that carries ids clears
        /// every highlight. With no ids, highlights stay as they were.
        /// </summary>
        private void OnBattleToolSelected(string action, object[] args)
        {
            _selectedSquadIds = new List<int>();
            var id = -1;
            foreach (var arg in args)
            {
                if (int.TryParse(arg.ToString(), out id))
                {
                    _selectedSquadIds.Add(id);
                }
            }

            if (_selectedSquadIds.Count > 0)
            {
                foreach (var unitView in _units.Values)
                {
                    unitView.Select(action == "flare" && _selectedSquadIds.Contains(unitView.SquadId));
                }
            }
        }

        /// <summary>
        /// Any executed action clears the stored squad selection, so units spawned later are not
        /// highlighted.
        /// </summary>
        private void OnActionExecuted(BattleAction action, BattleActionClickResult result, int arg)
        {
            _selectedSquadIds = null;
            
            if (action.Name == "retreat")
            {
                // Starts a "retreat" effect, with the squad id as its argument, for each squad
                // whose dead count equals its total count.
                for (var squadId = 0; squadId < State.instance.squads.length; squadId++)
                {
                    var squad = (Squad) State.instance.squads.__unsafe_get(squadId);
                    if (squad.deadCount == squad.totalCount)
                    {
                        StartFX("retreat", -1, null, new Array(squad.id));
                    }
                }
            }
            else if (action.Name == "flare")
            {
                // Removes the highlight set up by a "flare" selection.
                foreach (var unitView in _units.Values)
                {
                    unitView.Select(false);
                }
            }
            else if (action.Name == "deploy")
            {
                // After a successful deploy, every squad is checked. When all are deployed, the
                // zones fade after 5 seconds; otherwise they go back to their default look. An
                // empty squad list counts as all deployed.
                if (result == BattleActionClickResult.Success)
                {
                    var isAllDeployed = true;

                    for (var squadId = 0; squadId < State.instance.squads.length; squadId++)
                    {
                        var squad = (Squad)State.instance.squads.__unsafe_get(squadId);
                        
                        if (!squad.deployed)
                        {
                            isAllDeployed = false;
                            break;
                        }
                    }

                    if (isAllDeployed)
                    {
                        Timer.Create(5f, FadeDeployZones);
                    }
                    else
                    {
                        _deployZones.SetDefault();
                    }
                }
            }

            // A successful touchable action with click coordinates spawns the "touch" action's
            // effect at that point.
            if (action.Touchable)
            {
                if (result == BattleActionClickResult.Success)
                {
                    if (action.Coords != null)
                    {
                        var act = BattleAction.Create("touch");
                        var eff = _effectManager.CreateBattleEffect(act.Effect, Converter.Vector2ToVector3(action.Coords.Value), State.instance, null, null, null);
                        eff.StartEffect();
                    }
                }
            }
        }

        /// <summary>
        /// Throws on a duplicate id. A null placeholder is stored before the prefab lookup, so the
        /// id counts as created even when no prefab set exists, and the null-checking handlers then
        /// ignore it. After the live view, an optional destroyed-state object and an optional extra
        /// object are placed at pos on the y = 0 plane.
        /// </summary>
        public void ObjectCreate(string def, int objId, int level, string stateId, Vec2f pos)
        {
            if (_mapItems.ContainsKey(objId))
            {
                throw new ArgumentException("building already created id: " + objId);
            }
            
            _mapItems.Add(objId, null);

            // A missing definition, level or state is logged and the creation stops, leaving the
            // null placeholder in place.
            if (!_mapItemPrefabs.ContainsKey(def) || !_mapItemPrefabs[def].ContainsKey(level) || !_mapItemPrefabs[def][level].ContainsKey(stateId))
            {
                Debug.LogError("No prefabs for def=" + def + ", level=" + level + ", state=" + stateId);
                return;
            }

            var mapItemPrefabs = _mapItemPrefabs[def][level][stateId];

            var mapDef = (MapObjectDef)State.instance.defs.objects.get(def);

            CreateObject(objId, mapItemPrefabs.PrefabId, mapDef, level, stateId, ToVector3(pos));

            if (mapItemPrefabs.DestroyedPrefabId != null)
            {
                 // Loaded as a general Object and cast to GameObject after instantiation.
                 var prefab = ResourceStorage.Instance.Get<Object>(mapItemPrefabs.DestroyedPrefabId).Asset;
            
                if (prefab != null)
                {
                    // The dead view is built now but left inactive, so ObjectDestroy only has to
                    // activate it.
                    var go = Object.Instantiate(prefab, new Vector3((float)pos.x, 0f, (float)pos.y), Quaternion.identity) as GameObject;
                    var item = go.GetComponent<MapItem>();
                    if (item == null)
                    {
                        item = go.AddComponent<MapItem>();
                    }
                    _deadMapItems[objId] = item;
                    
                    GameObjectManager.Instance.MoveToParent(GoType.Battle, go.transform);
                    
                    go.SetActive(false);
                }
            }

            if (mapItemPrefabs.ExtraPrefabId != null)
            {
                var extraPrefab = ResourceStorage.Instance.Get<GameObject>(mapItemPrefabs.ExtraPrefabId).Asset;

                if (extraPrefab != null)
                {
                    var go = Object.Instantiate(extraPrefab, new Vector3((float)pos.x, 0f, (float)pos.y), Quaternion.identity) as GameObject;
                    _extraMapObjects[objId] = go;

                    GameObjectManager.Instance.MoveToParent(GoType.Battle, go.transform);
                }
            }
        }

        /// <summary>
        /// The indexer throws for an unknown id, and the method expects the slot to hold an
        /// instantiated view. The dead view, or null, takes over the slot, so later events for this
        /// id reach the dead view or are skipped.
        /// </summary>
        public void ObjectDestroy(int objId)
        {
            var mapItem = _mapItems[objId];
            var deadItem = _deadMapItems.ContainsKey(objId) ? _deadMapItems[objId] : null;

            if (deadItem != null)
            {
                deadItem.gameObject.SetActive(true);
                // The dead view takes the ground plane of the live view it replaces.
                deadItem.ViewData.UpdatePlane(mapItem.ViewData.GroundPlane);
            }

            mapItem.Dead();
            _mapItems[objId] = deadItem;

            GameObject extraObj;

            if (_extraMapObjects.TryGetValue(objId, out extraObj))
            {
                Object.Destroy(extraObj);
                _extraMapObjects.Remove(objId);
            }

            // The explosion is placed at the live item's position and receives _mapItems, which
            // already holds the dead view.
            if (_initializationDone)
            {
                BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.MapItemExplosion, mapItem.gameObject.transform.position, null, _mapItems, _units, null);
                effect.StartEffect();

                mapItem.ViewData.BattleAudio.StopShotSoundLooped();
                mapItem.ViewData.BattleAudio.PlayDestroySound();
            }

            if (OnObjectDestroyed != null)
            {
                OnObjectDestroyed(mapItem.Definition.name, objId);
            }
        }

        /// <summary>
        /// Returns quietly when the prefab asset is null, leaving the slot as a null placeholder.
        /// Otherwise it adds a MapItem if the prefab has none, sets terrain, health bar, flag and
        /// deploy edges, and puts the object under a scene parent chosen by its type.
        /// </summary>
        private void CreateObject(int objId, string prefabId, MapObjectDef def, int level, string stateId, Vector3 position)
        {
            var prefab = ResourceStorage.Instance.Get<GameObject>(prefabId).Asset;

            if (prefab == null)
            {
                return;
            }

            var go = Object.Instantiate(prefab, position, Quaternion.identity) as GameObject;

            if (go == null)
            {
                throw new Exception("Can't instantiate object");
            }

            var view = go.GetComponent<MapItem>();
            if (view == null)
            {
                view = go.AddComponent<MapItem>();
            }
            _mapItems[objId] = view;

            view.ObjectId = objId;

            // For example, definition type T and id 7 give the name "T_7". A null definition gives
            // "destroyed_7".
            view.name = (def == null ? "destroyed" : def.type) + "_" + objId;

            view.ViewData.SetTerrainType(TerrainType);
            view.ViewData.LoadTerrain(null);

            // When the view links a health bar point, a health bar is instantiated there and
            // passed to the longer Init overload together with the effect manager and state id.
            // Otherwise only the definition and level are passed.
            if (view.ViewData.Links.ContainsKey(EffectType.Healthbar))
            {
                var prefabHealth = ResourceStorage.Instance.Get<GameObject>(view.ViewData.Links[EffectType.Healthbar].EffectPrefabName.Name);
                var golibHealth = Object.Instantiate(prefabHealth.Asset, view.ViewData.Links[EffectType.Healthbar].EffectPoint.transform.position, Quaternion.identity) as GameObject;
                // Parented after it is created at the point's world position, so the bar follows
                // the effect point.
                golibHealth.transform.parent = view.ViewData.Links[EffectType.Healthbar].EffectPoint.transform;
                var healthComponent = golibHealth.GetComponent<HealthBar>();

                _mapItems[objId].Init(_effectManager, healthComponent, def, level, stateId);
            }
            else
            {
                view.Init(def, level);
            }

            var flagRenderer = view.GetComponent<FlagRenderer>();

            if (flagRenderer != null)
            {
                // Uses the state's defence flag icon, or a fixed fallback sprite name when that is
                // null or empty. The sprite reaches SetFlagImg through a callback.
                string flag = State.instance.defenceFlagIcon;

                if (string.IsNullOrEmpty(flag))
                {
                    flag = "IconAOH";
                }

                ResourceStorage.Instance.Get<Sprite>(flag).GetAsset(flagRenderer.SetFlagImg);
            }

            // Objects created before Init, or after the zones are destroyed, get no deploy edges.
            if (_deployZones != null)
            {
                view.SetDeployEdges(_deployZones.LeftEdge, _deployZones.RightEdge);
            }
            
            go.layer = LayerMask.NameToLayer("Default");

            // Obstacles go under the VillageTrees parent. All other objects, and those with a null
            // definition, go under Battle.
            GameObjectManager.Instance.MoveToParent(def != null && def.type == "Obstacle"
                                                        ? GoType.VillageTrees
                                                        : GoType.Battle, go.transform);
        }
        
        /// <summary>
        /// A negative unit id clears the target and stops the looped shot sound. An unknown or null
        /// unit leaves the current target as it is. The indexer throws for an unknown object id.
        /// </summary>
        public void ObjectTarget(int objId, int unitId)
        {
            var mapItem = _mapItems[objId];

            if (unitId < 0)
            {
                mapItem.SetTarget(null);
                mapItem.ViewData.BattleAudio.StopShotSoundLooped();
            }
            else if (_units.ContainsKey(unitId) && _units[unitId] != null)
            {
                mapItem.SetTarget(_units[unitId].transform);
            }
        }

        /// <summary>
        /// These handlers have empty bodies, so these events cause no visual change.
        /// </summary>
        public void ObjectAttack(int objId, int unitId)
        {
        }

        public void ObjectFireStart(int objId)
        {
        }

        public void ObjectFireEnd(int objId)
        {
        }

        /// <summary>
        /// Works only when both the unit and the object are known. The shot-and-hit sound follows
        /// hitDelay, and the looped shot sound keeps playing until a negative ObjectTarget or a
        /// destruction stops it.
        /// </summary>
        public void ObjectShotOn(int objId, int unitId, int hitDelay)
        {
            UnitView unitView;
            if (_units.TryGetValue(unitId, out unitView) && _mapItems.ContainsKey(objId))
            {
                var mapItem = _mapItems[objId];
                mapItem.MakeShot(unitView.gameObject, BattleEffectDamageType.Unit, hitDelay);

                mapItem.ViewData.BattleAudio.PlayShotAndHitSound(hitDelay);
                mapItem.ViewData.BattleAudio.PlayShotSoundLooped();
            }
        }

        /// <summary>
        /// Same as ObjectShotOn, but aims at a ground point with the Ground damage type.
        /// </summary>
        public void ObjectShotAt(int objId, Vec2f pos, int hitDelay)
        {
            if (_mapItems.ContainsKey(objId))
            {
                var mapItem = _mapItems[objId];
                mapItem.MakeShot(ToVector3(pos), BattleEffectDamageType.Ground, hitDelay);

                mapItem.ViewData.BattleAudio.PlayShotAndHitSound(hitDelay);
                mapItem.ViewData.BattleAudio.PlayShotSoundLooped();
            }
        }

        public void ObjectMiss(int objId, Vec2f pos)
        {
        }

        /// <summary>
        /// Ignores ids without a view. The double health is stored as a float.
        /// </summary>
        public void ObjectHit(int objId, double health)
        {
            if (_mapItems.ContainsKey(objId) && _mapItems[objId] != null)
            {
                var mapItem = _mapItems[objId];
                mapItem.Health = (float) health;
            }
        }

        /// <summary>
        /// The effect is created at the origin, and its args carry the object id and the enter
        /// flag. The manager receives _mapItems so it can find the object.
        /// </summary>
        public void ObjectFreeze(int objId, bool enter)
        {
            BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.FreezeStun, Vector3.zero, State.instance, _mapItems, null, new Array(objId, enter));
            effect.StartEffect();            
        }

        /// <summary>
        /// Same pattern as ObjectFreeze, using the Burn effect.
        /// </summary>
        public void ObjectBurn(int objId, bool enter)
        {
            BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.Burn, Vector3.zero, State.instance, _mapItems, null, new Array(objId, enter));
            effect.StartEffect();    
        }

        /// <summary>
        /// Throws on a duplicate id and stores a null placeholder first. Ids found in the units
        /// definitions use the prefab name with "_Battle" appended, so prefab P loads "P_Battle".
        /// Hero definitions use their prefab name as it is. If instantiation gives no GameObject,
        /// the placeholder stays null.
        /// </summary>
        public void UnitCreate(string defId, int unitId, Vec2f pos, int extSquadId)
        {
            if (_units.ContainsKey(unitId))
            {
                throw new ArgumentException("building already created id: " + unitId);
            }
            
            _units.Add(unitId, null);

            var defs = State.instance.defs;
            var isUnit = defs.units.exists(defId);
            var unitDef = (isUnit ? defs.units.get(defId) : defs.heroes.get(defId)) as UnitDef;
            var prefabs = !isUnit ? unitDef.prefab : unitDef.prefab + "_Battle";
            var prefab = ResourceStorage.Instance.Get<UnityEngine.Object>(prefabs).Asset;
            var go = Object.Instantiate(prefab, ToVector3(pos), Quaternion.identity) as GameObject;

            if (go != null)
            {
                go.name = defId + "_" + unitId;
                go.layer = LayerMask.NameToLayer("Default");

                // The prefab is expected to carry a UnitView.
                var unitView = go.GetComponent<UnitView>();
                _units[unitId] = unitView;

                // The animator follows the island camera's level of detail now and on later
                // changes. DestroyUnit removes this subscription.
                if (unitView.Animator != null)
                {
                    var cam = CameraManager.Instance.GetCamera(CameraType.LocalIsland);

                    unitView.Animator.SwitchToLow(!cam.IsHiLod);
                    cam.SwithToLow += unitView.Animator.SwitchToLow;
                }

                unitView.Init(_effectManager, defId, extSquadId, unitId);

                // Applies a selection that is still active, so new units match the highlight of
                // their squad.
                if (_selectedSquadIds != null && _selectedSquadIds.Count > 0)
                {
                    unitView.Select(_selectedSquadIds.Contains(extSquadId));
                }

                GameObjectManager.Instance.MoveToParent(GoType.Battle, go.transform);

                // Fades in only the hero of a self-deployed squad whose external id and hero
                // definition match this unit, then stops at the first match. The deploy action's
                // delay is in milliseconds, so 1500 gives a 1.5 second fade.
                for (int i = 0; i < State.instance.squads.length; i++)
                {
                    var squad = State.instance.squads[i] as Squad;
                    
                    if (squad.extId != extSquadId)
                    {
                        continue;
                    }
                    if (squad.hero == null)
                    {
                        continue;
                    }
                    if (squad.hero.def != defId)
                    {
                        continue;
                    }
                    if (!squad.selfdeployed)
                    {
                        continue;
                    }
                
                    var actionDef = defs.actions.get("deploy") as ActionDef;
                    if (actionDef != null)
                    {
                        unitView.FadeIn(actionDef.delay / 1000f);
                    }
                    
                    break;
                }

                PlayCreateSound(unitView, extSquadId);
            }
        }

        /// <summary>
        /// Plays at most one creation sound per external squad. Each definition's sounds are taken
        /// in order from a copy of CreateSounds. For example, with sounds [a, b], the first squad
        /// gets a, the second gets b, and a third gets none. A squad that gets no sound is not
        /// marked, so its later units check again.
        /// </summary>
        private void PlayCreateSound(UnitView unitView, int extSquadId)
        {
            if (unitView.BattleAudio.CreateSounds.Length > 0 && !_squadCreateSoundPlayed.Contains(extSquadId))
            {
                if (!_squadCreateSounds.ContainsKey(unitView.Def))
                {
                    _squadCreateSounds[unitView.Def] = new List<string>(unitView.BattleAudio.CreateSounds);
                }

                var nextSound = _squadCreateSounds[unitView.Def].FirstOrDefault();

                if (nextSound != null)
                {
                    _squadCreateSounds[unitView.Def].RemoveAt(0);
                    AudioSystem.Instance.PlaySound(nextSound);

                    _squadCreateSoundPlayed.Add(extSquadId);
                }
            }
        }

        /// <summary>
        /// Unlike UnitRetreat, plays the destroy sound.
        /// </summary>
        public void UnitDestroy(int unitId)
        {
            DestroyUnit(unitId, false);
        }

        public void UnitRetreat(int unitId)
        {
            DestroyUnit(unitId, true);
        }

        /// <summary>
        /// An unknown id is logged and ignored. Only the dictionary entry is removed here; the
        /// GameObject is passed to Dead and is not destroyed by this class.
        /// </summary>
        private void DestroyUnit(int unitId, bool retreat)
        {
            UnitView unitView;
            if (!_units.TryGetValue(unitId, out unitView))
            {
                Debug.LogError("Try to destroy bad unit : " + unitId + " retreat : " + retreat);
                return;
            }

            if (unitView.Animator != null)
            {
                var cam = CameraManager.Instance.GetCamera(CameraType.LocalIsland);
                // Unsubscribes the level-of-detail handler that UnitCreate added.
                cam.SwithToLow -= unitView.Animator.SwitchToLow;
            }

            unitView.Dead(retreat);
            _units.Remove(unitId);

            unitView.BattleAudio.StopShotSoundLooped();

            if (!retreat)
            {
                unitView.BattleAudio.PlayDestroySound();
            }
        }

        /// <summary>
        /// Passes the move duration as endAt - startAt, and _endPauseTime - startAt as the last
        /// argument. For example, startAt 1000, endAt 1400 and _endPauseTime 1300 give 400 and 300.
        /// The last value is negative when the pause ended before the move started.
        /// </summary>
        public void UnitMove(int unitId, Vec2f start, int startAt, Vec2f end, int endAt)
        {
            if (_units.ContainsKey(unitId) && _units[unitId] != null)
            {
                var unitView = _units[unitId];
                unitView.Move(ToVector3(start), ToVector3(end), endAt - startAt, _endPauseTime - startAt);
            }
        }

        public void UnitStop(int unitId, Vec2f at)
        {
            if (_units.ContainsKey(unitId) && _units[unitId] != null)
            {
                UnitView unitView = _units[unitId];
                unitView.Stop(ToVector3(at));
            }
        }

        /// <summary>
        /// A negative objId clears the target and stops the looped sound. The lookup that follows
        /// then finds no such id and returns. The building flag chooses whether objId is looked up
        /// in map items or in units. A missing target leaves the current one in place.
        /// </summary>
        public void UnitTarget(int unitId, int objId, bool building)
        {
            if (!_units.ContainsKey(unitId) || _units[unitId] == null)
            {
                return;
            }
            var unitView = _units[unitId];

            if (objId < 0)
            {
                unitView.SetTarget(null);
                unitView.BattleAudio.StopShotSoundLooped();
            }

            Transform target;
            if (building)
            {
                if (!_mapItems.ContainsKey(objId) || _mapItems[objId] == null)
                {
                    return;
                }
                target = _mapItems[objId].transform;
            }
            else
            {
                if (!_units.ContainsKey(objId) || _units[objId] == null)
                {
                    return;
                }
                target = _units[objId].transform;
            }
            
            if (target != null)
            {
                unitView.SetTarget(target);
            }
        }

        /// <summary>
        /// The indexer throws for an unknown unit id.
        /// </summary>
        public void UnitAttack(int unitId, int objId, bool building)
        {
            var unitView = _units[unitId];
            unitView.BeginAttack();
        }

        public void UnitFireStart(int objId)
        {
        }

        /// <summary>
        /// Expects the unit view to have an Animator.
        /// </summary>
        public void UnitFireEnd(int unitId)
        {
            if (_units.ContainsKey(unitId) && (_units[unitId] != null))
            {
                _units[unitId].Animator.PlayAnimation(AnimationType.AfterBurstIdle);
            }
        }

        /// <summary>
        /// The building flag chooses both the dictionary searched for the target and the damage
        /// type, Building or Unit. Unknown shooters or targets are ignored.
        /// </summary>
        public void UnitShotOn(int unitId, int objId, bool building, int hitDelay)
        {
            if (!_units.ContainsKey(unitId))
            {
                return;
            }

            var unitView = _units[unitId];

            if (!building)
            {
                UnitView targetView;
                if (_units.TryGetValue(objId, out targetView))
                {
                    unitView.MakeShot(targetView.gameObject, BattleEffectDamageType.Unit, hitDelay);
                    unitView.BattleAudio.PlayShotAndHitSound(hitDelay);
                    unitView.BattleAudio.PlayShotSoundLooped();
                }
            }
            else
            {
                MapItem mapItem;
                if (_mapItems.TryGetValue(objId, out mapItem))
                {
                    unitView.MakeShot(mapItem.gameObject, BattleEffectDamageType.Building, hitDelay);
                    unitView.BattleAudio.PlayShotAndHitSound(hitDelay);
                    unitView.BattleAudio.PlayShotSoundLooped();
                }
            }
        }

        /// <summary>
        /// Ground shot. The target point is placed on the y = 0 plane by ToVector3.
        /// </summary>
        public void UnitShotAt(int unitId, Vec2f pos, int hitDelay)
        {
            if (_units.ContainsKey(unitId))
            {
                UnitView unitView = _units[unitId];
                unitView.MakeShot(ToVector3(pos), BattleEffectDamageType.Ground, hitDelay);

                unitView.BattleAudio.PlayShotAndHitSound(hitDelay);
                unitView.BattleAudio.PlayShotSoundLooped();
            }
        }

        public void UnitMiss(int unitId, Vec2f pos)
        {
        }

        /// <summary>
        /// Ignores unknown ids and stores the health as a float.
        /// </summary>
        public void UnitHit(int unitId, double health)
        {
            if (_units.ContainsKey(unitId))
            {
                UnitView unitView = _units[unitId];
                unitView.SetHealth((float)health);
            }
        }

        /// <summary>
        /// Known units only. The args carry the unit id and the enter flag, and _units is passed so
        /// the manager can find the unit.
        /// </summary>
        public void UnitFreeze(int unitId, bool enter)
        {
            if (!_units.ContainsKey(unitId))
            {
                return;
            }

            BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.FreezeStun, Vector3.zero, State.instance, null, _units, new Array(unitId, enter));
            effect.StartEffect();
        }

        /// <summary>
        /// Same pattern as UnitFreeze, using the Burn effect.
        /// </summary>
        public void UnitBurn(int unitId, bool enter)
        {
            if (!_units.ContainsKey(unitId))
            {
                return;
            }

            BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.Burn, Vector3.zero, State.instance, null, _units, new Array(unitId, enter));
            effect.StartEffect();
        }
        
        /// <summary>
        /// Same pattern as UnitFreeze, using the Healing effect.
        /// </summary>
        public void UnitHeal(int unitId, bool enter)
        {
            if (!_units.ContainsKey(unitId))
            {
                return;
            }

            BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.Healing, Vector3.zero, State.instance, null, _units, new Array(unitId, enter));
            effect.StartEffect();
        }

        /// <summary>
        /// Same pattern as UnitFreeze, using the Shock effect.
        /// </summary>
        public void UnitShock(int unitId, bool enter)
        {
            if (!_units.ContainsKey(unitId))
            {
                return;
            }

            BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.Shock, Vector3.zero, State.instance, null, _units, new Array(unitId, enter));
            effect.StartEffect();
        }

        /// <summary>
        /// Empty bodies: smoke and enrage produce no visual here.
        /// </summary>
        public void UnitSmoke(int unitId, bool enter)
        {
        }

        public void UnitEnrage(int unitId, bool enter)
        {
        }

        /// <summary>
        /// Same pattern as UnitFreeze, using the Acidify effect.
        /// </summary>
        public void UnitAcid(int unitId, bool enter)
        {
            if (!_units.ContainsKey(unitId))
            {
                return;
            }

            BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.Acidify, Vector3.zero, State.instance, null, _units, new Array(unitId, enter));
            effect.StartEffect();
        }

        /// <summary>
        /// The coefficient becomes the animation speed, so 1.5 plays animations 50 percent faster.
        /// </summary>
        public void UnitSpeedup(int unitId, double coef)
        {
            if (_units.ContainsKey(unitId))
            {
                UnitView unitView = _units[unitId];
                unitView.Animator.SetAnimationSpeed((float)coef);
            }
        }

        /// <summary>
        /// Empty body: actions produce visuals through StartFX instead.
        /// </summary>
        public void DoAction(string actionName, Vec2f pos, int arg, int cdEnd)
        {
        }

        /// <summary>
        /// Returns when the name is null or empty, or when the action has no effect. The delay
        /// comes from the action definition if one exists, otherwise 0. A projectile is launched
        /// from a fixed point 100 units along +x toward the position. The effect gets the given id
        /// so StopFX can stop it later.
        /// </summary>
        public void StartFX(string actionName, int id, Vec2f pos, Array args)
        {
            if (string.IsNullOrEmpty(actionName))
                return;

            BattleAction action = BattleAction.Create(actionName);

            if (action == null || action.Effect == BattleEffectType.None)
            {
                return;
            }

            var startShotAfter = 0;
            if (State.instance.defs.actions.exists(actionName))
            {
                var def = State.instance.defs.actions.get(actionName) as ActionDef;
                startShotAfter = def.delay;
            }

            // A null pos gives the origin.
            Vector3 position = ToVector3(pos);
            
            if (action.Projectile != BattleProjectileType.None)
            {
                _effectManager.LaunchProjectile(Vector3.right * 100f, position, startShotAfter, action.Projectile, BattleEffectDamageType.Ground);
            }
            
            BattleEffect effect = _effectManager.CreateBattleEffect(action.Effect, position, State.instance, _mapItems, _units, args);
            effect.Id = id;
            effect.StartEffect();
        }

        /// <summary>
        /// Uses the id that StartFX gave the effect.
        /// </summary>
        public void StopFX(int id)
        {
            _effectManager.StopEffect(id);
        }

        public void BattleEnd()
        {
            EndBattle();
        }

        private void EndBattle()
        {
            if (BattleEnded != null)
            {
                BattleEnded();
            }
        }

        /// <summary>
        /// Maps the 2D simulation position onto the ground plane: x stays x, y becomes z, and
        /// height is 0. For example, (3, 4) gives (3, 0, 4), and null gives the zero vector.
        /// </summary>
        private Vector3 ToVector3(Vec2f vec2)
        {
            return vec2 == null ? Vector3.zero : new Vector3((float)vec2.x, 0f, (float)vec2.y);
        }

        /// <summary>
        /// Runs from the 5 second timer set in OnActionExecuted. The null check covers zones that
        /// Uninit has already destroyed. After a 1.5 second fade, DestroyDeployZones is called.
        /// </summary>
        private void FadeDeployZones()
        {
            if (_deployZones != null)
            {
                _deployZones.Fade(1.5f, DestroyDeployZones);
            }
        }

        /// <summary>
        /// Always sets the field to null, so later null checks skip the zones.
        /// </summary>
        private void DestroyDeployZones()
        {
            if (_deployZones != null && _deployZones.gameObject != null)
            {
                Object.Destroy(_deployZones.gameObject);
            }
            _deployZones = null;
        }
        
        /// <summary>
        /// Removes any existing arrow, loads the tutorial arrow prefab from Resources and sets the
        /// shader's _Direction to rotation, which defaults to -90.
        /// </summary>
        public void ShowArrow (Vector3 position, float rotation = 90f - 180f)
        {
            HideArrow();
            
            var prefab = Resources.Load<GameObject>("Prefabs/Tutorial/BuildingTutorialArrow/BuildingTutorialArrow");
            var arrow = Object.Instantiate(prefab, position, Quaternion.identity) as GameObject;
            var arrowRenderer = arrow.GetComponentInChildren<Renderer>();
            
            arrowRenderer.material.SetFloat("_Direction", rotation);
            
            GameObjectManager.Instance.MoveToParent(GoType.Battle, arrow.transform);
            
            _arrow = arrow;
        }
        
        /// <summary>
        /// Destroys the arrow that ShowArrow created, if there is one.
        /// </summary>
        public void HideArrow ()
        {
            if (_arrow != null)
            {
                Object.Destroy(_arrow);
            }
        }
        
        /// <summary>
        /// Only the key is checked. True highlights the item and false removes the highlight.
        /// </summary>
        public void HighlightMapItem (int id, bool value)
        {
            if (_mapItems.ContainsKey(id))
            {
                if (value)
                    _mapItems[id].Hilight();
                else
                    _mapItems[id].Unhilight();
            }
        }

        /// <summary>
        /// The arrow that ShowArrow created, used by HideArrow.
        /// </summary>
        private GameObject _arrow;

        /// <summary>
        /// Returns the zero vector when there are no deploy zones.
        /// </summary>
        public Vector3 GetCenterOfFirstDeployZone()
        {
            if (_deployZones != null)
            {
                return _deployZones.GetCenterOfFirstDeployZone();
            }
            return Vector3.zero;
        }
    }
}
