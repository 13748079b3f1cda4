/*
 * Keeps one view per item of the island's map model, from the moment Init subscribes to the
 * model's created, destroyed and build-thread events until Dispose unsubscribes and destroys
 * everything. A new item model gets a view whose component type is looked up from its model type,
 * and the view is stored by item id. The builders-base view is handed to the builders manager,
 * which from then on is told whenever build threads change. Boost marks, resource marks and the
 * lazily made dock slot act on the stored views. Dispose tears down subscriptions, views, slots
 * and the tick scheduler, and Init calls it itself when it runs again.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Views;
using Elravan.Common;
using Evtedor.Fx;
using Evtedor.Gui;
using Evtedor.Models;
using Evtedor.Views.Carrier;
using UnityEngine;

namespace Evtedor.Views.Common
{
    /// <summary>
    /// The views of the island's items: one per item model of the map model, made as the model
    /// makes items and destroyed with them, the builders walking to what is being built, the
    /// buildings a hero boosts, and the empty slots.
    /// </summary>
    public class MapView : IDisposable
    {
        /// <summary>
        /// Looked up by the model's exact runtime type, so a model subclass that is not listed gets
        /// the generic MapItemView&lt;IMapItemModel&gt;.
        /// </summary>
        private static readonly Dictionary<Type, Type> ViewTypes = new Dictionary<Type, Type>
        {
            {typeof(AcademyModel), typeof(AcademyView)},
            {typeof(BuildersBaseModel), typeof(BuildersBaseView)},
            {typeof(CommandPostModel), typeof(CommandPostView)},
            {typeof(HeroPlaceModel), typeof(HeroPlaceView)},
            {typeof(HeroTombModel), typeof(HeroTombView)},
            {typeof(MercenaryCenterModel), typeof(MercenaryCenterView)},
            {typeof(MineModel), typeof(MineView)},
            {typeof(ObstacleModel), typeof(ObstacleView)},
            {typeof(OutpostModel), typeof(OutpostView)},
            {typeof(ResGeneratorModel), typeof(ResGeneratorView)},
            {typeof(TrainingGroundModel), typeof(TrainingGroundView)},
            {typeof(Models.Carrier.ClanFactoryModel), typeof(ClanFactoryView)},
            {typeof(Models.Carrier.ClanHeadquartersModel), typeof(ClanHeadquartersView)}
        };

        private readonly DataCenter _dataCenter;
        private readonly GuiManager _guiManager;
        /// <summary>
        /// One view per item id; OnMapItemModelCreated skips an id that is already here, so
        /// replaying the existing items never makes a second view.
        /// </summary>
        private readonly Dictionary<int, IMapItemView> _views = new Dictionary<int, IMapItemView>();
        /// <summary>
        /// Dock slot views by slot id, filled only by GetDockSlot; a value can be a Unity object
        /// destroyed elsewhere, which is why it is checked against null.
        /// </summary>
        private readonly Dictionary<string, MapSlotView> _slots = new Dictionary<string, MapSlotView>();
        /// <summary>
        /// Ids that now carry a boost mark, so that ClearBoostedItems knows which views to unmark;
        /// a destroyed item is dropped from it.
        /// </summary>
        private readonly HashSet<int> _boostedItems = new HashSet<int>();
        private readonly BuildersManager _builders = new BuildersManager();
        /// <summary>
        /// Made anew on each Init and destroyed in Dispose; every view made by CreateMapItemView
        /// gets this scheduler.
        /// </summary>
        private TickScheduler _ticks;
        /// <summary>
        /// Read by CreateMapItemView, so it must be set before any view is made.
        /// </summary>
        private bool _preview;
        private bool _inited;

        public MapView(DataCenter dataCenter, GuiManager guiManager)
        {
            _dataCenter = dataCenter;
            _guiManager = guiManager;
        }

        /// <summary>
        /// Follows the map model from now on; a preview (another player's base) can't be changed.
        /// With withExisting the items the model holds already get their views at once.
        /// </summary>
        public void Init(bool preview, bool withExisting = false)
        {
            // A second Init first drops the earlier subscriptions and views, so the handlers are
            // never subscribed twice.
            if (_inited)
            {
                Dispose();
            }
            _inited = true;
            _preview = preview;
            // The views' timers (a generator's resource marks) run on the map's time and stop
            // with the views.
            _ticks = new GameObject("MapViewTicks").AddComponent<TickScheduler>();
            _ticks.Init(_dataCenter.TimeProvider);
            _dataCenter.MapModel.MapItemModelCreated += OnMapItemModelCreated;
            _dataCenter.MapModel.MapItemModelDestroyed += OnMapItemModelDestroyed;
            _dataCenter.MapModel.BuildThreadsChanged += OnBuildThreadsChanged;
            // Existing items go through the same handler as new ones, with autoSelect false so
            // that none of them gets selected.
            if (withExisting)
            {
                foreach (IMapItemModel model in _dataCenter.MapModel.GetMapItems())
                {
                    OnMapItemModelCreated(model, false);
                }
            }
        }

        public IMapItemView GetMapItemView(int itemId)
        {
            IMapItemView view;
            // Null when the id has no view, for example an item whose model exists but whose view
            // was never made.
            return _views.TryGetValue(itemId, out view) ? view : null;
        }

        /// <summary>Where the item stands; the model's place when it has no view yet.</summary>
        public Vector3 GetMapItemPosition(int itemId)
        {
            IMapItemView view = GetMapItemView(itemId);
            if (view != null)
            {
                return view.Coords;
            }
            // Fallback to the model: its 2D coords become x and z on the ground plane, so (3, 5)
            // gives (3, 0, 5).
            Vector2 coords = _dataCenter.MapModel.GetMapItem(itemId).Coords;
            return new Vector3(coords.x, 0f, coords.y);
        }

        /// <summary>A view of the model under the island's items that the map view doesn't keep.</summary>
        public IMapItemView CreateMapItemView(IMapItemModel model)
        {
            Type viewType;
            // Item kinds with no entry in ViewTypes still get a view, the generic one.
            if (!ViewTypes.TryGetValue(model.GetType(), out viewType))
            {
                viewType = typeof(MapItemView<IMapItemModel>);
            }
            var go = new GameObject(model.DefId);
            // Obstacles are parented under their own group, all other items under the location.
            GameObjectManager.Instance.MoveToParent(model is ObstacleModel ? GoType.Obstacles : GoType.Location, go.transform);
            var view = (IMapItemView)go.AddComponent(viewType);
            // In a preview the view gets a NoDamageProxy; otherwise null is passed.
            IDamageStateProxy damageProxy = _preview ? new NoDamageProxy() : null;
            // An item can be moved only outside a preview and only when its model says it is
            // movable.
            view.Init(model, _ticks, _dataCenter, _guiManager, !_preview && model.IsMovable, damageProxy);
            return view;
        }

        private void OnMapItemModelCreated(IMapItemModel model, bool autoSelect)
        {
            if (_views.ContainsKey(model.ItemId))
            {
                return;
            }
            IMapItemView view = CreateMapItemView(model);
            _views[model.ItemId] = view;
            // The builders manager starts only once this view exists; before that
            // OnBuildThreadsChanged does nothing.
            if (model is BuildersBaseModel)
            {
                _builders.Init(view);
            }
            if (autoSelect)
            {
                view.SetSelected();
            }
        }

        private void OnMapItemModelDestroyed(IMapItemModel model)
        {
            IMapItemView view;
            if (_views.TryGetValue(model.ItemId, out view))
            {
                // The view leaves the dictionary and the boost set before it is destroyed, so
                // later lookups and ClearBoostedItems never reach it.
                _views.Remove(model.ItemId);
                _boostedItems.Remove(model.ItemId);
                view.Destroy();
            }
        }

        private void OnBuildThreadsChanged(int itemId, IMapItemModel model)
        {
            // Build-thread changes that come before the builders base has a view are ignored, not
            // queued.
            if (_builders.IsInitialized)
            {
                _builders.UpdateBuilders(itemId, GetMapItemView(itemId));
            }
        }

        /// <summary>Marks the buildings a hero boosts (item id to hero id); the others lose the mark.</summary>
        public void SetBoostedItems(Dictionary<int, string> items)
        {
            // Clearing first makes the given dictionary the whole new set: a building missing from
            // it loses its mark.
            ClearBoostedItems();
            foreach (var item in items)
            {
                IMapItemView view = GetMapItemView(item.Key);
                // An id without a view is skipped and not recorded, so it stays unmarked even if
                // its view appears later.
                if (view != null)
                {
                    // Each building gets a one-element array holding the id of the hero that
                    // boosts it.
                    view.AddBoostedEffect(new[] {item.Value});
                    _boostedItems.Add(item.Key);
                }
            }
        }

        public void ClearBoostedItems()
        {
            foreach (int itemId in _boostedItems)
            {
                IMapItemView view = GetMapItemView(itemId);
                if (view != null)
                {
                    view.RemoveBoostedEffect();
                }
            }
            _boostedItems.Clear();
        }

        /// <summary>Shows or hides the resource marks over the generators.</summary>
        public void ShowResourceEffects(bool show)
        {
            foreach (IMapItemView view in _views.Values)
            {
                // Only views that derive from MapItemBase can show effects; other views are left
                // as they are.
                var item = view as MapItemBase;
                if (item != null)
                {
                    item.ShowEffect(EffectType.Resource, show);
                }
            }
        }

        /// <summary>The first dock slot of the island, its view made when first asked for.</summary>
        public MapSlotView GetDockSlot()
        {
            // Only the first slot of type "dock" is used; an island without one gives null.
            List<MapSlotModel> docks = _dataCenter.MapModel.GetSlotsWithType("dock");
            if (docks.Count == 0)
            {
                return null;
            }
            MapSlotModel dock = docks[0];
            MapSlotView slotView;
            // The view is made once per dock id and made again if the stored Unity object has been
            // destroyed.
            if (!_slots.TryGetValue(dock.Id, out slotView) || slotView == null)
            {
                slotView = new GameObject(dock.Id).AddComponent<MapSlotView>();
                GameObjectManager.Instance.MoveToParent(GoType.Location, slotView.transform);
                // Without level data the slot keeps the position it got when it was created and
                // parented.
                if (_dataCenter.LocationView.LevelData != null)
                {
                    slotView.transform.position = _dataCenter.LocationView.LevelData.GetSlotPosition(dock.Id).position;
                }
                slotView.Init(dock, _dataCenter, _guiManager);
                _slots[dock.Id] = slotView;
            }
            return slotView;
        }

        public void Dispose()
        {
            // Also safe to reach from Init, which calls it before subscribing again.
            _inited = false;
            _dataCenter.MapModel.MapItemModelCreated -= OnMapItemModelCreated;
            _dataCenter.MapModel.MapItemModelDestroyed -= OnMapItemModelDestroyed;
            _dataCenter.MapModel.BuildThreadsChanged -= OnBuildThreadsChanged;
            _builders.Dispose();
            foreach (IMapItemView view in _views.Values)
            {
                // A view that is not a MonoBehaviour is only removed from the dictionary, not
                // destroyed.
                var item = view as MonoBehaviour;
                if (item != null)
                {
                    UnityEngine.Object.Destroy(item.gameObject);
                }
            }
            _views.Clear();
            foreach (MapSlotView slot in _slots.Values)
            {
                if (slot != null)
                {
                    UnityEngine.Object.Destroy(slot.gameObject);
                }
            }
            _slots.Clear();
            _boostedItems.Clear();
            // The scheduler goes last, after the views that used it.
            if (_ticks != null)
            {
                UnityEngine.Object.Destroy(_ticks.gameObject);
                _ticks = null;
            }
        }
    }
}
