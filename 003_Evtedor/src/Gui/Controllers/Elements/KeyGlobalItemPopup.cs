/*
 * Shows a key cell's popup: its title, reward entries, and a bottom section chosen by the cell's
 * state. Occupied shows the attack cost, ruined shows the repair price, repairing shows the timer
 * and speed-up cost, and idle hides the description and sizes the panel to fit its rewards. Player
 * level and resource events refresh the attack cost and the price while the popup lives, and
 * Destroy unsubscribes them. Update refreshes the repair timer five times a second. Buttons appear
 * only for the types that have a callback.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.GlobalMap;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class KeyGlobalItemPopup : GlobalItemPopupBase
    {
        [SerializeField]
        private Text _title;

        [SerializeField]
        private HorizontalLayoutGroup _rewardsContainer;

        [SerializeField]
        private GameObject _rewardPrefab;

        [SerializeField]
        private RectTransform _descriptionLayout;

        [SerializeField]
        private GameObject _freePriceObject;

        [SerializeField]
        private GameObject _pricePrefab;

        [SerializeField]
        private GameObject _repairTimeObject;

        [SerializeField]
        private Text _repairTimeLeft;

        [SerializeField]
        private Text _repairTimeAmount;

        [SerializeField]
        private Text _speedUpCost;

        [SerializeField]
        private Text _descLabel;

        [SerializeField]
        private RectTransform _bottomContainer;

        [SerializeField]
        private Text _priceButtonText;

        [SerializeField]
        private Color _enoughColor;

        [SerializeField]
        private Color _notEnoughColor;

        [SerializeField]
        private SpritesMap _spritesMap;

        private KeyMapItem _item;
        /// <summary>
        /// Price rows currently shown, kept so the next SetupPrice can remove them before adding
        /// new ones.
        /// </summary>
        private readonly List<RewardElement> _repairPrices = new List<RewardElement>();
        private DataCenter _dataCenter;
        private GuiManager _guiManager;
        private GlobalMapCellKeyDef _def;
        /// <summary>
        /// Time since the last timer refresh, kept below 0.2 seconds.
        /// </summary>
        private float _timeDelta;

        /// <summary>
        /// Callbacks must not be null, because SetupButtons looks up every button type in them. The
        /// def must be a key-cell def, or the cast throws.
        /// </summary>
        public void Init(KeyMapItem item, DataCenter dataCenter, GuiManager guiManager, Dictionary<CanvasButtonType, UnityAction> callbacks)
        {
            _guiManager = guiManager;
            _dataCenter = dataCenter;
            _item = item;
            _callbacks = callbacks;
            _def = (GlobalMapCellKeyDef)item.Def;

            _title.text = item.Name;

            SetupButtons();
            // Rewards are created before the switch so the idle case can add up their widths.
            SetupRewards();
            
            // A state id not listed here leaves the bottom section as it is in the prefab.
            switch (item.State.id)
            {
                case "occupied":
                    // Sets the cost text at once, then keeps it current when the player levels up.
                    OnPlayerLevelChanged(_dataCenter.PlayerModel.Level);
                    _dataCenter.PlayerModel.LevelChanged += OnPlayerLevelChanged;

                    _descLabel.gameObject.SetActive(true);
                    _descLabel.text = Locale.TryGet("key_item_occupied_desc");
                    _bottomContainer.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 157);
                    
                    break;
                    
                case "ruined":
                {
                    _descLabel.text = Locale.TryGet("key_item_ruined_desc");
                    _dataCenter.PlayerModel.ResourceChanged += OnPlayerResourceChanged;
             
                    // Built from the def, so every resource change rebuilds the same price and
                    // only recolours what the player lacks.
                    var price = PlayerResources.Create(_def.repairCost);
                    SetupPrice(price);
                    
                    _bottomContainer.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 130);
                    break;
                }

                case "repairing":
                {
                    _repairTimeObject.SetActive(true);
                    _descLabel.text = Locale.TryGet("key_item_repairing_desc");
                    SetSpeedUp();
    
                    _bottomContainer.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 130);
                    break;
                }

                case "idle":
                {
                    _descLabel.gameObject.SetActive(false);
                    
                    // Width
                    var rewardWidth = 0;
                    // Adds up the minimum widths of the reward entries plus 36. For example, two
                    // entries of 120 give a panel width of 276.
                    for (var i = 0; i < _rewardsContainer.transform.childCount; i++)
                    {
                        var element = _rewardsContainer.transform.GetChild(i).GetComponent<LayoutElement>();
                        if (element != null)
                            rewardWidth += (int)element.minWidth;
                    }
                    
                    _back.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rewardWidth + 36);
                    _bottomContainer.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 0);
                    
                    // If any reward is missing
                    if (_def.repairReward.ability == null || _def.repairReward.deployType == null)
                        _back.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 262);
                        
                    break;
                }
            }

            // Runs for every state. It sets the panel height to the bottom container's depth plus
            // its height plus 15. For example, a container at y -200 with height 130 gives 345.
            _back.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, -_bottomContainer.anchoredPosition.y + _bottomContainer.sizeDelta.y + 15);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // OnEnable can run before Init, which SetSpeedUp handles by returning when _item is
            // null.
            SetSpeedUp();
        }

        private void OnPlayerResourceChanged(string resType, int value)
        {
            SetupPrice(PlayerResources.Create(_def.repairCost));
        }

        protected override void Update()
        {
            base.Update();

            _timeDelta += Time.deltaTime;
            if (_timeDelta < 0.2f)
                return;
			
            // Subtracts instead of resetting so the rhythm holds. For example, 0.25 leaves 0.05
            // for the next interval.
            _timeDelta -= 0.2f;
            
            SetSpeedUp();
        }

        /// <summary>
        /// Both handlers are removed whatever the state, because removing a handler that was never
        /// added does nothing. Clearing the callbacks makes any late click a no-op. Init must have
        /// run first, or _dataCenter is null.
        /// </summary>
        public override void Destroy()
        {
            _callbacks = null;
            _dataCenter.PlayerModel.LevelChanged -= OnPlayerLevelChanged;
            _dataCenter.PlayerModel.ResourceChanged -= OnPlayerResourceChanged;
            base.Destroy();
        }

        /// <summary>
        /// Adds at most two entries, first the ability and then the deploy type, each only when the
        /// def names one.
        /// </summary>
        private void SetupRewards()
        {
            // Ability
            if (_def.repairReward.ability != null)
            {
                // The ability id must exist in the action defs, or the dictionary lookup throws.
                ActionDef abilityDef = _dataCenter.Defs.actions[_def.repairReward.ability];

                var icon = ResourceStorage.Instance.Get<Sprite>(abilityDef.icon).Asset;
				
                // Only the ability entry gets an info action, which opens a modal dialog with the
                // ability's current research level.
                _rewardPrefab.InstantiateInParent<KeyGlobalItemRewardElement>(_rewardsContainer.transform)
                    .Init(icon, abilityDef.name, () =>
                {
                    _guiManager
                        .Show<ResearchItemInfoDialog>(Elravan.Gui.DisplayMode.Modal)
                        .Init(InfoDialogEntry.Create(abilityDef, _def.repairReward.ability, _dataCenter.ResearchModel.GetActionLevel(_def.repairReward.ability), -1, _dataCenter.Defs), null, false);
                });
            }

            // DeployType
            if (_def.repairReward.deployType != null)
            {
                string deployTypeId = _def.repairReward.deployType;
                DeployTypeDef deployTypeDef = _dataCenter.Defs.deploy[deployTypeId];

                // Uses the overload that looks up the icon by id and passes no info action, so
                // this entry shows no info button.
                _rewardPrefab.InstantiateInParent<KeyGlobalItemRewardElement>(_rewardsContainer.transform)
                    .Init(deployTypeDef.icon, deployTypeDef.name, null);
            }
        }

        /// <summary>
        /// Refreshes the remaining time and the speed-up cost in the "real" resource, only while
        /// the cell is repairing.
        /// </summary>
        private void SetSpeedUp()
        {
            if (_item == null || _item.State.id != "repairing")
                return;

            _repairTimeLeft.text = Converter.MsToFormatedString(_item.RemainingRepairTime());
            _speedUpCost.text = _item.TickingStateStrategy.GetSpeedUpCost().GetResource("real").ToString();
        }

        /// <summary>
        /// Shows a button only when its type has a callback.
        /// </summary>
        private void SetupButtons()
        {
            foreach (var entry in _buttons)
            {
                bool result = _callbacks.ContainsKey(entry.ButtonType);
                entry.Button.gameObject.SetActive(result);
            }
        }

        /// <summary>
        /// Rebuilds the price rows for the given resources and colours each one by whether the
        /// player has enough. When there is no cost, it shows the free marker instead.
        /// </summary>
        private void SetupPrice(PlayerResources resources)
        {
            // Rows from an earlier call are destroyed first, so a resource change does not stack
            // duplicates.
            foreach (RewardElement element in _repairPrices)
                Destroy(element.gameObject);
            _repairPrices.Clear();
            
            // The repair time comes from the def and is filled whatever the price.
            _repairTimeAmount.text = Converter.MsToFormatedString((long)_def.repairTime);

            if (resources != null && resources.Count() > 0)
            {
                _freePriceObject.SetActive(false);
                
                PlayerResources lackResources;
                // Only the lacking resources are used, and they drive each row's colour.
                _dataCenter.PlayerModel.IsResourcesEnough(resources, out lackResources);
                
                foreach (var info in resources)
                {
                    var element = _pricePrefab.InstantiateInParent<RewardElement>(_descriptionLayout);
					
                    // Setup
                    var layoutElement = element.gameObject.AddComponent<LayoutElement>();
                    var itemHeight = 35;
                    layoutElement.minHeight = itemHeight;
                    layoutElement.preferredHeight = itemHeight;
					
                    var descriptionWidth = _descriptionLayout.sizeDelta.x;
                    layoutElement.minWidth = descriptionWidth;
                    layoutElement.preferredWidth = descriptionWidth;
					
                    element.Init(_spritesMap.GetSprite(info.Key), info.Value, 0.4f);
                    // A row is shown as enough when nothing is lacking or when this resource's
                    // shortfall is zero or less.
                    element.SetColor(lackResources == null || lackResources.GetResource(info.Key) <= 0 ? _enoughColor : _notEnoughColor);
					
                    _repairPrices.Add(element);
                }
            }
            else
                _freePriceObject.SetActive(true);
        }

        public void OnPreviewClicked()
        {
            InvokeCallback(CanvasButtonType.PreviewBase);
        }

        public void OnAttackClicked()
        {
            InvokeCallback(CanvasButtonType.StartBattle);
        }

        public void OnRepairClicked()
        {
            InvokeCallback(CanvasButtonType.Repair);
        }

        public void OnSpeedUpClicked()
        {
            InvokeCallback(CanvasButtonType.SpeedUp);
        }

        /// <summary>
        /// The level argument is ignored, and the cost is read again from the player model.
        /// </summary>
        private void OnPlayerLevelChanged(int level)
        {
            _priceButtonText.text = Formatter.SplitNumber(_dataCenter.PlayerModel.AttackCost);
        }
    }
}
