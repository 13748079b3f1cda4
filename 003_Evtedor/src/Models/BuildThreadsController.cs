/*
 * Tracks the map items that currently occupy a build slot, keyed by item id, against a settable
 * cap, and reports changes through one event. Add and Remove skip ids that are already present or
 * absent, so the event fires with the item id only on a real change. Setting MaxThreads fires it
 * with -1 every time, even for the same value. GetCheapestSpeedUp scans the tracked items for the
 * lowest speed-up cost in one resource type.
 */
using System;
using System.Collections.Generic;
using Evtedor.Models;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models {

    public class BuildThreadsController {

        private readonly Dictionary<int, IMapItemModel> _items = new Dictionary<int, IMapItemModel>();
        private int _maxThreads;

        public event Action<int> Changed;

        public int MaxThreads {
            get { return _maxThreads; }
            set {
                _maxThreads = value;
                if (Changed != null) Changed.Invoke(-1);		// -1 means change in MaxThreads
                }
            }

        public int CurrentThreads {
            get { return _items.Count; }
            }

        public bool HasFreeBuilders {
            get { return (CurrentThreads < MaxThreads); }
            }

        public bool GetCheapestSpeedUp( string resType, out IMapItemModel model, out PlayerResources cheapestCost) {
            model = null;
            cheapestCost = null;
            int cost = int.MaxValue;
            foreach (var pair in _items) {
                PlayerResources resCost = pair.Value.TickingStateInfo.GetSpeedUpCost();
                // Strict less-than keeps the first of tied items in dictionary order. With no
                // items the method returns false and both outs stay null.
                if (resCost.GetResource(resType) < cost) {
                    model = pair.Value;
                    cheapestCost = resCost;
                    cost = cheapestCost.GetResource(resType);
                    }
                }
            return (model != null);
            }

        public void Add(int itemId, IMapItemModel model) {
            if (_items.ContainsKey(itemId) == false) {
                _items.Add(itemId, model);
                if (Changed != null) Changed.Invoke(itemId);
                }
            }

        public void Remove(int itemId) {
            if (_items.ContainsKey(itemId)) {
                _items.Remove(itemId);
                if (Changed != null) Changed.Invoke(itemId);
                }
            }
        }
    }
