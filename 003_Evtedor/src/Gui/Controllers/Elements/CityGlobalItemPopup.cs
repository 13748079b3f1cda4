/*
 * A popup for a city cell on the global map, with one layout for a city the player owns and
 * another for a city held by someone else. Init stores the data center and the callback map, then
 * fills the title and the layout for the owner case. The enemy layout shows the attack price, the
 * rewards and the buttons, and the attack price is kept current through a level-change
 * subscription. Destroy removes that subscription before the base teardown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.GlobalMap;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements {
    public class CityGlobalItemPopup : GlobalItemPopupBase {
        [SerializeField] private Text _titleText;

        [SerializeField] private VerticalLayoutGroup _enemyStateLayout;
        [SerializeField] private VerticalLayoutGroup _ownedStateLayout;

        [SerializeField] private Text _rateText;
        [SerializeField] private Text _capturedText;
        [SerializeField] private Text _upperText;
        [SerializeField] private Text _upperTextError;

        [SerializeField] private GameObject _rewardsObject;
        [SerializeField] private Transform _rewardsContainer;
        [SerializeField] private GameObject _rewardPrefab;

        [SerializeField] private Text _attackPriceButtonText;

        [SerializeField] private SpritesMap _spritesMap;

        private DataCenter _dataCenter;

        public void Init(GlobalMapItem item, DataCenter dataCenter,
                         Dictionary<CanvasButtonType, UnityAction> callbacks) {
            _dataCenter = dataCenter;
            _callbacks = callbacks;
            var cell = (GlobalMapCellCityDef)item.Def;

            _titleText.text = Elravan.Locale.Locale.TryGet(cell.name);

            // The caller's dictionary is changed in place, so an unmet attack restriction removes
            // the battle callback. SetupButtons then hides the attack button.
            if (!_dataCenter.RestrictionManager.IsRestrictionSatisfied(cell.attackRestriction) && _callbacks.ContainsKey(CanvasButtonType.StartBattle)) {
                _callbacks.Remove(CanvasButtonType.StartBattle);
            }

            // Ownership is checked by comparing the cell's player id with the local player's id,
            // and only one of the two layouts is shown.
            if (item.PlayerId == _dataCenter.PlayerModel.PlayerId) {
                _ownedStateLayout.gameObject.SetActive(true);
                _enemyStateLayout.gameObject.SetActive(false);

                var zonesCount = _dataCenter.GlobalMapModel.GetOwnedZonesCount();
                _rateText.text = _dataCenter.GlobalMapModel.GetGoldTributeRate(zonesCount).ToString();
                // The text gets two numbers: the zones owned, and the open cells whose type is
                // either "city" or "zone".
                _capturedText.text = "city_captured_zones_text".TryGet(zonesCount, _dataCenter.GlobalMapModel.GetOpenCells().Count(v => v.Def.type == "city" || v.Def.type == "zone"));
            }
            else {
                _ownedStateLayout.gameObject.SetActive(false);
                _enemyStateLayout.gameObject.SetActive(true);

                // Called once by hand so the price is right at once, then subscribed so a level-up
                // refreshes it while the popup is open.
                OnPlayerLevelChanged(_dataCenter.PlayerModel.Level);
                _dataCenter.PlayerModel.LevelChanged += OnPlayerLevelChanged;

                SetupButtons();

                if (item.Reward != null && item.Reward.resources != null) {
                    _rewardsObject.SetActive(true);
                    SetupReward(PlayerResources.Create(item.Reward.resources));
                }
                else {
                    _rewardsObject.SetActive(false);
                }

                // A non-zero tribute time hides the upper text. Otherwise it stays as set in the
                // prefab.
                if (item.LastTributeTime != 0) {
                    _upperText.gameObject.SetActive(false);
                }
            }


            // Checked in both branches, so an owned city can also show the restriction error.
            var errorActive = cell != null && !_dataCenter.RestrictionManager.IsRestrictionSatisfied(cell.attackRestriction);
            _upperTextError.gameObject.SetActive(errorActive);

            if (errorActive) {
                // The needed headquarters level is shown one-based, so 4 is written as 5. Newlines
                // in the localized text become spaces so it fits on one line.
                _upperTextError.text =
                    "city_capture_restriction_desc".TryGet(cell.attackRestriction.headquarterLevel + 1).Replace("\n", " ");
            }
        }

        /// <summary>
        /// Unsubscribing is harmless even when Init took the owner branch and never subscribed,
        /// because removing a handler that is not attached has no effect.
        /// </summary>
        public override void Destroy() {
            if (_dataCenter != null) {
                _dataCenter.PlayerModel.LevelChanged -= OnPlayerLevelChanged;
            }
            base.Destroy();
        }

        private void SetupReward(PlayerResources resources) {
            var availableResources = _dataCenter.PlayerModel.GetAvailableResources().ToList();
            foreach (var resEntry in resources.GetDataSorted()) {
                // Only resources the player can currently hold get a row. Others in the reward are
                // skipped.
                if (!availableResources.Contains(resEntry.Key)) continue;

                var resElement = _rewardPrefab.InstantiateInParent<RewardElement>(_rewardsContainer, false);
                var layoutElement = resElement.gameObject.AddComponent<LayoutElement>();
                // A fixed height of 32 for each row keeps the reward list evenly spaced inside its
                // layout group.
                layoutElement.preferredHeight = 32;
                resElement.Init(_spritesMap.GetSprite(resEntry.Key), resEntry.Value, 0.5f);
            }
        }

        private void SetupButtons() {
            // A button is shown only when the callback map has an entry for its type.
            foreach (var buttonEntry in _buttons) {
                var callabckValid = _callbacks.ContainsKey(buttonEntry.ButtonType);
                buttonEntry.Button.gameObject.SetActive(callabckValid);
            }
        }

        public void OnPreviewClicked() {
            InvokeCallback(CanvasButtonType.PreviewBase);
        }

        public void OnAttackClicked() {
            InvokeCallback(CanvasButtonType.StartBattle);
        }

        /// <summary>
        /// The level argument is unused. The price is read again from the player model's
        /// AttackCost.
        /// </summary>
        private void OnPlayerLevelChanged(int level) {
            _attackPriceButtonText.text = Formatter.SplitNumber(_dataCenter.PlayerModel.AttackCost);
        }
    }
}
