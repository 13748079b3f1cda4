/*
 * Decides whether a purchase can go ahead: there must be enough resources and, when asked, a free
 * builder. Otherwise it shows a dialog pricing the shortfall. Static Process builds a tool and
 * runs Validate. If that passes, the callback runs at once; if not, InitDialog builds the dialog
 * and the callback runs from its OK handler. Validate must run before InitDialog, because it sets
 * the flags, the deficit and _sumCost that the dialog reads. A resource shortfall with builders
 * free gets a simple "real" usage dialog, and any other failure gets the speed-up dialog with an
 * add-builders button.
 */
using JsonFx.Json;
using Elravan.Gui;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Views.Common;
using System;
using UnityEngine;

namespace Evtedor.Tools
{
    public class ResourceSpendTool
    {
        /// <summary>
        /// Reports the two flags from validation so the caller can tell which condition failed.
        /// </summary>
        public delegate void Callback(bool resourcesEnough, bool hasFreeBuilders);

        private PlayerResources[] _costs;
        private GuiManager _guiManager;
        private PlayerResources _resources;
        /// <summary>
        /// Maps a resource deficit to its price; when null, the deficit adds nothing to _sumCost.
        /// </summary>
        private Func<PlayerResources, PlayerResources> _realCostQuery;
        private bool _validated;

        private PlayerResources _cheapestSpeedUpCost;
        private PlayerResources _deficitResources;
        /// <summary>
        /// Total extra price shown in the dialog: the cheapest speed-up plus the priced deficit.
        /// </summary>
        private PlayerResources _sumCost;
        private IMapItemModel _cheapestSpeedUpModel;

        public bool HasFreeBuilders { get; private set; }
        public bool ResourcesEnough { get; private set; }
        
        public ResourceSpendTool(PlayerResources cost, GuiManager guiManager, PlayerResources resources,
            Func<PlayerResources, PlayerResources> query = null)
            : this(new[] { cost }, guiManager, resources, query)
        {
        }

        public ResourceSpendTool(PlayerResources[] costs, GuiManager guiManager, PlayerResources resources,
            Func<PlayerResources, PlayerResources> query = null)
        {
            _costs = costs;
            _guiManager = guiManager;
            _realCostQuery = query;
            _resources = resources;

            _sumCost = new PlayerResources();

            _validated = false;
        }

        public static void Process(PlayerResources cost, GuiManager guiManager,
            Func<PlayerResources, PlayerResources> query, PlayerResources resources, Callback callback, System.Action shopEnterCallback = null)
        {
            Process(new PlayerResources[] { cost }, false, guiManager, query, null, resources, callback, shopEnterCallback);
        }

        public static void Process(PlayerResources cost, bool checkBuilders, GuiManager guiManager,
            Func<PlayerResources, PlayerResources> query, MapModel mapModel, PlayerResources resources, Callback callback, System.Action shopEnterCallback = null)
        {
            Process(new PlayerResources[] { cost }, checkBuilders, guiManager, query, mapModel, resources, callback, shopEnterCallback);
        }

        public static void Process(PlayerResources[] costs, bool checkBuilders, GuiManager guiManager,
            Func<PlayerResources, PlayerResources> query, MapModel mapModel, PlayerResources resources, Callback callback, System.Action shopEnterCallback = null)
        {
            var tool = new ResourceSpendTool(costs, guiManager, resources, query);

            // When everything is available, no dialog is built and the callback gets true for both
            // flags.
            if (tool.Validate(checkBuilders, mapModel))
            {
                callback(true, true);
                return;
            }

            SimpleDialog dialog = tool.InitDialog();
            if (dialog != null)
            {
                // The callback fires only on OK, with the flags as they were at validation;
                // nothing is rechecked.
                dialog.OnOkCallback += delegate
                {
                    callback(tool.ResourcesEnough, tool.HasFreeBuilders);
                };
            }

            if (shopEnterCallback != null)
            {
                dialog.OnShopEntered += shopEnterCallback;
            }
        }

        /// <summary>
        /// Example: costs of 100 gold against 60 held leave a 40 gold deficit; if the query prices
        /// that at 8 "real", _sumCost gains 8 "real", plus the cheapest speed-up cost when no
        /// builder is free.
        /// </summary>
        public bool Validate(bool checkBuilders = false, MapModel mapModel = null)
        {
            if (!checkBuilders)
            {
                HasFreeBuilders = true;
            }
            else
            {
                // Checking builders without a map model throws.
                if (mapModel == null)
                    throw new Exception("MapModel should be defined here!");

                HasFreeBuilders = mapModel.HasFreeBuilders;
                // The speed-up cost is added only when no builder is free and the map model
                // reports a speed-up candidate.
                if (!HasFreeBuilders && mapModel.GetCheapestSpeedUp("real", out _cheapestSpeedUpModel, out _cheapestSpeedUpCost))
                {
                    _sumCost += _cheapestSpeedUpCost;
                }
            }

            // Checks all costs at once and fills the deficit, which is also shown in the resource
            // view.
            ResourcesEnough = _resources.IsEnough(_costs, out _deficitResources);
            if (!ResourcesEnough && _realCostQuery != null)
            {
                _sumCost += _realCostQuery(_deficitResources);
            }

            _validated = true;
            return HasFreeBuilders && ResourcesEnough;
        }

        public SimpleDialog InitDialog()
        {
            // Guards the required order, because the flags and sums are unset before Validate.
            if (!_validated)
            {
                Debug.LogError("Try to call InitDialog before Validate");
                return null;
            }

            if (HasFreeBuilders && ResourcesEnough)
            {
                return null;
            }

            // On OK, the cheapest item is sped up only when builders were missing and a speed-up
            // cost was found.
            Action okAction = () =>
                                                {
                                                    if (!HasFreeBuilders && _cheapestSpeedUpCost != null)
                                                    {
                                                        _cheapestSpeedUpModel.SpeedUp();
                                                    }
                                                };

            // Resources short with builders free shows how much "real" the priced deficit needs.
            if (!ResourcesEnough && HasFreeBuilders)
            {
                int realNeeded = _sumCost.GetResource("real");
                SimpleDialog dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
                dialog.InitOkDialogWithArgs("real_usage_dialog_label", "res_required_dialog_question", realNeeded.ToString(), new object[] { realNeeded });
                dialog.InitCostCheck(_sumCost);
                dialog.InitResView(_deficitResources, "real");
                dialog.OnOkCallback += okAction;
                return dialog;
            }

            // The remaining cases have no free builder; the name is empty when no speed-up
            // candidate was found.
            string speedUpName = _cheapestSpeedUpModel != null ? _cheapestSpeedUpModel.MapItemDef.name : string.Empty;
            return SpeedupDialog.Show(_guiManager, new StringsEntry("speed_up_dialog_label", "upgrade_speed_up_dialog_question", speedUpName), _sumCost, okAction,
                                      new ButtonEntry("add_builders_button", "builder"),
                                      delegate
                                          {
                                              // The add-builders action opens the premium market
                                              // on the builders section.
                                              ScreenMarket market = _guiManager.TryGetOrCreate<ScreenMarket>(DisplayMode.Hide, true);
                                              market.Init(MarketType.Premium, "builders_base_name", false, true);
                                          }
                                    );
        }
    }
}
