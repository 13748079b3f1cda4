/*
 * Loads and owns the 3D scene of the current location. On a location change, the deploy edges are
 * recomputed from the location def and the location prefab is loaded asynchronously. The loaded
 * instance then supplies the grid, barrier, lightmap settings, level data, event handler, flag and
 * carrier, and LevelLoadDone fires. Placement modes switch the grid overlay and are announced
 * through LocationModeChanged, and transport paths are looked up by component type and cached
 * until the instance is removed. Init must run before a location change so the GUI and data
 * references exist.
 */
using System;
using System.Collections.Generic;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.vector;
using UnityEngine;
using Vector = lanvetor.evtedor.vector.Vector;

namespace Evtedor.Views.Common
{
    public enum LocationMode
    {
        Normal,
        Moving,
        Rotating,
        Removing,
        Buying,
        Invalid
    }

    public class LocationView : IDisposable
    {
        public event Action LevelLoadDone;
        public event Action<LocationMode, Vector3> LocationModeChanged;

        private SetLightmapPerPrefab _lightmapSettings;
        private Grid _grid;
        private Barrier _barrier;
        /// <summary>
        /// Path components by type; dropped whenever the location instance is removed.
        /// </summary>
        private Dictionary<Type, TransportPath> _pathes;
        private GameObject _location;
        private MapModel _model;
        private PlayerModel _playerModel;
        private IResource<GameObject> _locationRes;
        private DataCenter _dataCenter;
        private GuiManager _guiManger;
        private FlagRenderer _flag;

        /// <summary>
        /// Starts true, so SetEnabled(true) does nothing until the view has been disabled.
        /// </summary>
        private bool _isEnabled = true;

        public LocationView(MapModel model, PlayerModel playerModel)
        {
            if (model == null) throw new ArgumentNullException("model");
            _model = model;
            _playerModel = playerModel;
        }

        public bool Loaded { get; private set; }

        public LevelData LevelData { get; private set; }

        public LevelEventHandler LevelEventHandler { get; private set; }

        public LocationMode LocationMode { get; private set; }

        public Vector3 LeftDeployEdge { get; private set; }

        public Vector3 RightDeployEdge { get; private set; }
        public CarrierView CarrierData { get; private set; }

        public SportingBoat SportingBoat
        {
            get
            {
                if (LevelData != null)
                    return LevelData.SportingBoat;
                return null;
            }
        }

        public void Init(DataCenter dataCenter, GuiManager guiManger)
        {
            _dataCenter = dataCenter;
            _guiManger = guiManger;
            LocationMode = LocationMode.Normal;
            _model.LocationChanged += LocationChanged;

            _playerModel.FlagChanged += PlayerModelOnFlagChanged;
        }

        public void ChangeLocation(LocationDef location)
        {
            LocationChanged(location, true);
        }

        public void Initialize()
        {
            LevelData.Initialize();
            _lightmapSettings.Initialize();
        }

        public void SetLocationMode(LocationMode mode, Vector3 centerPoint)
        {
            LocationMode = mode;

            // The grid shows only in Normal and Moving modes, but it is re-bounded and re-centered
            // in every mode.
            var showGrid = (mode == LocationMode.Normal || mode == LocationMode.Moving);
            if (_grid != null)
            {
                _grid.SetBounds(_model.GetBuildLocationBounds());
                _grid.Show(showGrid);

                _grid.SetCenterPoint(centerPoint, _model.GetBitmap());
            }

            if (LocationModeChanged != null)
                LocationModeChanged(mode, centerPoint);
        }

        private void LocationChanged(LocationDef location, bool reloadMainPrefab)
        {
            Loaded = false;
            LevelData = null;
            // The seeds are set so that the first deploy point replaces each one: left starts with
            // the largest z and right with the largest x.
            LeftDeployEdge = new Vector3(float.MinValue, 0.0f, float.MaxValue);
            RightDeployEdge = new Vector3(float.MaxValue, 0.0f, float.MinValue);
            foreach (var edgeSet in location.deploy)
            {
                foreach (var edge in edgeSet)
                {
                    // The left edge keeps the point with the smallest y, and ties go to the larger
                    // x; e.g. (2,1) and (5,1) give (5,1).
                    if (LeftDeployEdge.z - edge.y > float.Epsilon ||
                        (Mathf.Abs(LeftDeployEdge.z - edge.y) < float.Epsilon && LeftDeployEdge.x < edge.x))
                    {
                        LeftDeployEdge = new Vector3((float)edge.x, 0.0f, (float)edge.y);
                    }
                    // The right edge keeps the point with the smallest x, and ties go to the
                    // larger y; e.g. (1,3) and (1,7) give (1,7).
                    if (RightDeployEdge.x - edge.x > float.Epsilon ||
                        (Mathf.Abs(RightDeployEdge.x - edge.x) < float.Epsilon && RightDeployEdge.z < edge.y))
                    {
                        RightDeployEdge = new Vector3((float)edge.x, 0.0f, (float)edge.y);
                    }
                }
            }

            // Without a reload, only the deploy edges are refreshed and no prefab is loaded.
            if (!reloadMainPrefab)
            {
                return;
            }

            // The handle is kept so that Dispose can release it.
            _locationRes = ResourceStorage.Instance.Get<GameObject>(location.prefabId);
            _locationRes.GetAsset(LocationLoaded);
        }

        public void CloseBarrier()
        {
            if (_barrier != null)
            {
                _barrier.Close();
            }
        }

        public void OpenBarrier(float closeDelay)
        {
            if (_barrier != null)
            {
                _barrier.Open(closeDelay);
            }
        }

        public TransportPath GetTransportPath<T>() where T : TransportPath
        {
            if (_pathes == null)
            {
                _pathes = new Dictionary<Type, TransportPath>();
            }

            var t = typeof (T);
            // The search includes inactive children. If no such component exists, nothing is
            // cached and the indexer below throws KeyNotFoundException.
            if (!_pathes.ContainsKey(t))
            {
                var p = _location.GetComponentInChildren<T>(true);
                if (p != null)
                {
                    _pathes.Add(t, p);
                }
            }

            return _pathes[t];
        }

        private void LocationLoaded(UnityEngine.Object prefab)
        {
            if (prefab == null)
            {
                throw new Exception("Can't load location prefab");
            }

            // An existing instance is destroyed first, which also clears the path cache.
            if (_location != null)
            {
                RemoveCurrentLocation();
            }

            _location = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
            if (_location == null)
            {
                throw new Exception("Can't instantiate location prefab");
            }

            GameObjectManager.Instance.MoveToParent(GoType.Location, _location.transform);

            // The grid starts hidden until a location mode shows it.
            _grid = _location.GetComponentInChildren<Grid>(true);
            if (_grid != null)
            {
                _grid.SetBounds(_model.GetBuildLocationBounds());
                _grid.Show(false);
            }

            // Unlike the grid search, this one skips inactive children.
            _barrier = _location.GetComponentInChildren<Barrier>();

            _lightmapSettings = _location.GetComponent<SetLightmapPerPrefab>();
            _lightmapSettings.Initialize();

            LevelData = _location.GetComponent<LevelData>();
            LevelData.Initialize();
            CameraManager.Instance.SetFogData(LevelData);

            CameraManager.Instance.GetCamera(CameraType.LocalIsland).SetStartLookPoint(
                _model.GetBuildLocationBounds().center);

            LevelEventHandler = _location.GetComponentInChildren<LevelEventHandler>();

            // Loaded is set and LevelLoadDone raised before the sporting boat, flag and carrier
            // are set up, so listeners run before those exist.
            Loaded = true;

            if (LevelLoadDone != null)
            {
                LevelLoadDone();
            }

            if (SportingBoat != null)
                SportingBoat.Init(_guiManger);

            _flag = _location.GetComponent<FlagRenderer>();

            if (_flag != null)
            {
                var def = _model.FlagDef;
                // The sprite loads asynchronously, and SetFlagImg runs when it arrives.
                if (def != null)
                    ResourceStorage.Instance.Get<Sprite>(def.icon).GetAsset(_flag.SetFlagImg);
                else
                    _flag.ClearFlag();
            }

             CarrierData = _location.GetComponent<CarrierView>();
             if (CarrierData != null)
             {
                CarrierData.Init(_dataCenter, _guiManger);
             }
        }

        public void Dispose()
        {
            RemoveCurrentLocation();

            _model.LocationChanged -= LocationChanged;
            _lightmapSettings = null;
            LevelData = null;
            // Clearing the event drops every LevelLoadDone listener.
            LevelLoadDone = null;
            if (_locationRes != null)
            {
                _locationRes.Dispose();
            }

            _playerModel.FlagChanged -= PlayerModelOnFlagChanged;
            _flag = null;
            _pathes = null;
        }

        void PlayerModelOnFlagChanged()
        {
            if (_flag == null)
                return;
            var def = _model.FlagDef;
            if (def == null)
                _flag.ClearFlag();
            else
                ResourceStorage.Instance.Get<Sprite>(def.icon).GetAsset(_flag.SetFlagImg);
        }

        private void RemoveCurrentLocation()
        {
            // Cached paths belong to this instance, so they are dropped with it.
            UnityEngine.Object.Destroy(_location);
            _location = null;
            _pathes = null;
        }

        public void SetEnabled(bool enabled)
        {
            // Repeated calls with the same value do nothing.
            if (_isEnabled == enabled) return;

            _isEnabled = enabled;

            if (_location != null)
            {
                _location.SetActive(enabled);
            }

            // Obstacles are toggled even when no location instance exists.
            GameObjectManager.Instance.SetEnabled(GoType.Obstacles, enabled);
        }
    }
}
