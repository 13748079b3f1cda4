/*
 * A general popup for a global map item: a title, an optional reward list, an attack price, and
 * buttons for go home, preview, attack and change enemy. Init subscribes to player level changes,
 * fills the title and the rewards, stores the callback map and shows only the buttons that have a
 * callback. Each click handler runs its callback only if the map is set and has that key. Destroy
 * clears the map and unsubscribes, so Init must have run before it.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.GlobalMap;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements {
    public class GlobalItemPopup : GlobalItemPopupBase {
        [SerializeField] private Text _title;
        [SerializeField] private RectTransform _rewards;
        [SerializeField] private Text _rewardHeader;
        [SerializeField] private RectTransform _rewardsContainer;
        [SerializeField] private GameObject _rewardPrefab;
        [SerializeField] private Text _priceButtonText;

        [SerializeField] private SpritesMap _spritesMap;

        private DataCenter _dataCenter;

        public void Init(GlobalMapItem item, DataCenter dataCenter,
                         Dictionary<CanvasButtonType, UnityAction> callbacks) {
            _dataCenter = dataCenter;
            // Subscribes first and then calls the handler by hand, so the price label is right now
            // and after any later level-up.
            _dataCenter.PlayerModel.LevelChanged += OnPlayerLevelChanged;
            OnPlayerLevelChanged(_dataCenter.PlayerModel.Level);

            _title.text = item.Name;
            // Both the reward and its resource list must be present; otherwise the whole reward
            // block is hidden.
            if (item.Reward != null && item.Reward.resources != null) {
                var resources = PlayerResources.Create(item.Reward.resources);
                _rewards.gameObject.SetActive(true);
                _rewardHeader.text = "reward".TryGet() + ":";
                SetupReward(resources);
            }
            else {
                _rewards.gameObject.SetActive(false);
            }

            // Assigned after the rewards are built. Buttons whose type has no callback are hidden
            // and not disabled.
            _callbacks = callbacks;
            foreach (var buttonEntry in _buttons) {
                var callabckValid = _callbacks.ContainsKey(buttonEntry.ButtonType);
                buttonEntry.Button.gameObject.SetActive(callabckValid);
            }
        }

        /// <summary>
        /// Clearing the map first makes any late click a no-op. _dataCenter is used without a
        /// check, so Init must have been called.
        /// </summary>
        public override void Destroy() {
            _callbacks = null;

            _dataCenter.PlayerModel.LevelChanged -= OnPlayerLevelChanged;
            base.Destroy();
        }

        private void SetupReward(PlayerResources resources) {
            var availableResources = _dataCenter.PlayerModel.GetAvailableResources().ToList();
            foreach (var resEntry in resources.GetDataSorted()) {
                // Reward resources the player cannot currently hold are left out of the list.
                if (!availableResources.Contains(resEntry.Key)) continue;

                var resElement = _rewardPrefab.InstantiateInParent<RewardElement>(_rewardsContainer, false);
                var layoutElement = resElement.gameObject.AddComponent<LayoutElement>();
                // Setting both min and preferred height to 32 stops the layout from shrinking rows
                // below 32.
                layoutElement.preferredHeight = layoutElement.minHeight = 32;
                resElement.Init(_spritesMap.GetSprite(resEntry.Key), resEntry.Value, 0.5f);
            }
        }

        /// <summary>
        /// All four handlers follow the same pattern: look up their own button type and stay silent
        /// if it is missing.
        /// </summary>
        public void OnGoHomeClicked() {
            if (_callbacks != null && _callbacks.ContainsKey(CanvasButtonType.GoHome)) {
                _callbacks[CanvasButtonType.GoHome]();
            }
        }

        public void OnPreviewClicked() {
            if (_callbacks != null && _callbacks.ContainsKey(CanvasButtonType.PreviewBase)) {
                _callbacks[CanvasButtonType.PreviewBase]();
            }
        }

        public void OnAttackClicked() {
            if (_callbacks != null && _callbacks.ContainsKey(CanvasButtonType.StartBattle)) {
                _callbacks[CanvasButtonType.StartBattle]();
            }
        }

        public void OnChangeEnemyClicked() {
            if (_callbacks != null && _callbacks.ContainsKey(CanvasButtonType.ChangeEnemy)) {
                _callbacks[CanvasButtonType.ChangeEnemy]();
            }
        }

        /// <summary>
        /// The level argument is not used. The label always shows the current AttackCost, split
        /// into digit groups by Formatter.
        /// </summary>
        private void OnPlayerLevelChanged(int level) {
            _priceButtonText.text = Formatter.SplitNumber(_dataCenter.PlayerModel.AttackCost);
        }
    }
}
