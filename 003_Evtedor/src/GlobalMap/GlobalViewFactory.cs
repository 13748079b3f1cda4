/*
 * Builds the MonoBehaviour view for a global map cell by adding it to the cell's GameObject. The
 * cell definition's type string picks a view class from a fixed table. A cell with a live model
 * gets that class, bound to the model and the shared services, and is put on the Interactive
 * layer. A cell without a model gets a plain base view built from its definition alone.
 */
using System;
using Elravan.Common;
using Evtedor.Gui;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.GlobalMap
{
    public class GlobalViewFactory
    {
        private readonly DataCenter _dataCenter;
        private readonly GuiManager _guiManager;
        private readonly ITickScheduler _tickScheduler;

        /// <summary>
        /// Maps a cell definition type to its view class; the "zone" entry is refined per model in
        /// GetViewType.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, Type> _map =
            new System.Collections.Generic.Dictionary<string, Type>
                {
                    {"playerBase", typeof (HomeView)},
                    {"zone", typeof (EnemyView)},
                    {"mine", typeof (MineView)},
                    {"city", typeof (CityView)},
                    {"key", typeof (KeyView)},
                    {"carrier", typeof (CarrierView)},
                };

        public GlobalViewFactory(DataCenter dataCenter, GuiManager guiManager, ITickScheduler tickScheduler)
        {
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            _tickScheduler = tickScheduler;
        }

        public GlobalMapItemView Create(GameObject parent, GlobalMapCellDef cellDef, GlobalMapItem model)
        {
            // This check runs even when model is null, so an unknown type throws although the
            // plain view would not use the table.
            if (!_map.ContainsKey(cellDef.type))
            {
                throw new Exception(
                    string.Format("No view type specified for {0}. Check MapItemViewFactory", cellDef.type));
            }

            GlobalMapItemView result = null;

            if (model != null)
            {
                result = (GlobalMapItemView) parent.AddComponent(GetViewType(cellDef, model));
                result.Init(model, _dataCenter, _guiManager, _tickScheduler);
                parent.layer = LayerMask.NameToLayer("Interactive");
            }
            else
            {
                result = parent.AddComponent<GlobalMapItemView>();
                result.Init(cellDef, _dataCenter);
            }

            return result;
        }

        private Type GetViewType(GlobalMapCellDef cellDef, GlobalMapItem model)
        {
            Type viewType = _map[cellDef.type];

            if (viewType == typeof (EnemyView))
            {
                // Example: a zone whose model has an empty PlayerMapId gets NpcView; any other
                // zone gets EnemyPlayerView.
                viewType = string.IsNullOrEmpty(model.PlayerMapId) ? typeof (NpcView) : typeof (EnemyPlayerView);
            }

            return viewType;
        }
    }
}
