/*
 * Base screen for previewing a battle before attacking: it fills the attack button, price, reward
 * and unit panels and puts the main screen into preview mode. A subclass calls the protected Init
 * with enemy data and a reward, which runs SetupReward, SetupOptionalReward and SetupUnits in that
 * order. Subclasses override the virtual hooks GetWinRating, GetTotalResources and GetSquads to
 * supply their own values, and must implement OnAttackButtonClicked. The static _id and
 * _lastScreenPrivewType are shared by every subclass, so Reinit can rebuild whichever preview was
 * opened last. Dispose turns preview mode back off.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens;

using UnityEngine;
using UnityEngine.UI;
using Evtedor.Models;
using Elravan.Resources;
using Elravan.Locale;
using Evtedor.SharedLogic;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers.PreviewScreens {
    [RequireComponent (typeof (ScreenCellPreview))]
    [RequireComponent (typeof (ScreenRevengePreview))]
    [RequireComponent (typeof (ScreenForeignPreview))]

    [RequireComponent (typeof (ScreenClanPreview))]
    public abstract class ScreenPreview : GuiController {
        [SerializeField]
        protected LocalScreenBackButton _homeButton;

        [SerializeField]
        protected Button _attackButton;

        [SerializeField]
        private Text _attackButtonLabel;

        [SerializeField]
        private Text _attackPriceLabel;

        [SerializeField]
        private Text _unitsHeader;

        [SerializeField]
        protected RectTransform _unitsContainer;

        [SerializeField]
        private GameObject _unitItemPrefab;

        [SerializeField]
        private SpritesMap _spritesMap;


        [SerializeField]
        private GameObject _rewardsContainer;

        [SerializeField]
        private GameObject _rewardItemsContainer;

        [SerializeField]
        private GameObject _rewardItemPrefab;

        [SerializeField]
        private GameObject _chanceContainer;

        [SerializeField]
        private GameObject _guaranteedContainer;
        [SerializeField]
        private GameObject  _chestItemPrefab;

        [SerializeField]
        private GameObject _heroPartItemPrefab;

        [SerializeField]
        private GameObject _heroPartIconPrefab;
        /// <summary>
        /// Static, so the value survives between instances and is shared by all preview subclasses;
        /// subclasses store it in their Init and read it back in Reinit.
        /// </summary>
        protected static string _id;

        /// <summary>
        /// Each subclass overwrites this in its Init, so it names the preview type most recently
        /// shown.
        /// </summary>
        protected static Type _lastScreenPrivewType = typeof (ScreenPreview);

        public static Type LastScreenPrivewType () {
            return _lastScreenPrivewType;
        }

        public virtual void Reinit () {}

        protected void Init (string enemyName, int? enemyLevel, int? enemyRating, BattleRewardAtStake reward) {
            // Replacing the event object drops listeners left by an earlier Init, so repeated Init
            // calls do not fire the attack handler more than once per click.
            _attackButton.onClick = new Button.ButtonClickedEvent ();
            _attackButton.onClick.AddListener (new UnityEngine.Events.UnityAction (OnAttackButtonClicked));

            _guiManager.TryGet<ScreenMain> (screen => screen.SetPreviewMode (true, enemyName, enemyLevel, enemyRating, _spritesMap.GetSprite ("level_preview")));

            _unitsHeader.text = Locale.TryGet ("available_units") + ":";
            _attackButtonLabel.text = Locale.TryGet ("start_battle");

            _attackPriceLabel.text = Formatter.SplitNumber (_dataCenter.PlayerModel.AttackCost);

            SetupReward (reward);
            SetupOptionalReward(reward);

            SetupUnits ();

            _guiManager.TryGet<ScreenMain> (mainScreen => mainScreen.HideInfoPanelsButtons ());
        }

        /// <summary>
        /// The reward panel is shown when the reward and its resource list exist and either the
        /// list is non-empty or the win rating is positive. Each resource shows its base amount
        /// plus the extra part taken from the subclass's total, e.g. base gold 100 and total gold
        /// 150 give a bonus of 50.
        /// </summary>
        private void SetupReward (BattleRewardAtStake reward) {
            var winRating = GetWinRating ();
            var hasReward = reward != null && reward.resources != null && (reward.resources.Count > 0 || winRating > 0);
            _rewardsContainer.gameObject.SetActive (hasReward);

            if (!hasReward) {
                return;
            }

            var rewardResources = PlayerResources.Create (reward.resources);
            var totalReward = GetTotalResources ();
            var bonusResources = totalReward - rewardResources;

            var availableResources = _dataCenter.PlayerModel.GetAvailableResources ();
            // Resources the player does not currently have available are skipped, even if the
            // reward lists them.
            foreach (var pair in rewardResources.GetDataSorted ()) {
                if (!availableResources.Contains (pair.Key)) {
                    continue;
                }
                CreateRewardItemView (pair.Key, pair.Value, bonusResources.GetResource (pair.Key));
            }

            // Rating is appended after the resources, with no bonus part.
            if (winRating > 0) {
                CreateRewardItemView ("rating", winRating, 0);
            }
        }

        protected virtual int GetWinRating () {
            return _logic.Queries.GetWinRating (null);
        }

        /// <summary>
        /// Subclasses return base-plus-bonus totals here; SetupReward subtracts the base reward
        /// from this to get the bonus.
        /// </summary>
        protected virtual PlayerResources GetTotalResources () {
            return null;
        }

        private void CreateRewardItemView (string icon, int value, int bonus) {
            var item = _rewardItemPrefab.InstantiateInParent<PreviewRewardItem> (_rewardItemsContainer.transform, false);
            item.Init (_spritesMap.GetSprite (icon), value, bonus);
        }

        /// <summary>
        /// If any group in the pack has a null reward, the pack is treated as chance-based and its
        /// non-null groups go to the chance container; otherwise every group goes to the guaranteed
        /// container. So only one of the two containers is filled per pack.
        /// </summary>
        private void SetupOptionalReward(BattleRewardAtStake reward) {
            if (reward == null || reward.rewardPack == null) {
                return;
            }

            var chanceRewards = new List<RewardPackGroupDef>();
            var guaranteedRewards = new List<RewardPackGroupDef>();

            var rewardPack = _logic.Defs.rewardPacks[reward.rewardPack];

            var hasChances = rewardPack.rewards.Any(v => v.reward == null);
            if (hasChances) {
                chanceRewards.AddRange(rewardPack.rewards.Where(v => v.reward != null));
            } else {
                guaranteedRewards.AddRange(rewardPack.rewards);
            }

            if (chanceRewards.Count > 0) {
                CreateOptionalRewards(chanceRewards, _chanceContainer.transform);
            }

            if (guaranteedRewards.Count > 0) {
                CreateOptionalRewards(guaranteedRewards, _guaranteedContainer.transform);
            }
        }

        /// <summary>
        /// Shows at most three icons in total, chests first, with hero parts filling the slots that
        /// remain. For example, two distinct chests leave one slot, so only the first hero part is
        /// shown; three or more chests leave none, and the method returns before any hero parts.
        /// </summary>
        private void CreateOptionalRewards(List<RewardPackGroupDef> rewards, Transform container) {
            container.gameObject.SetActive(true);            
           
            // Duplicate chest ids collapse to one icon before the ids are mapped to their
            // definitions.
            var chestIds = rewards
                .Where(r => r.reward.chest != null)
                .Select(r => r.reward.chest.id)
                .Distinct()
                .Select(id => _logic.Defs.chests[id])
                .ToList();

            // Sorted by rarity so that the cap of three keeps the first chests in RarityHelper's
            // order.
            chestIds.Sort((lDef, rDef) => RarityHelper.Compare(lDef.rarity,  rDef.rarity));

            var max = 3;

            var count = Math.Min(max, chestIds.Count);
            for (var i = 0; i < count; i++) {
               var image = _chestItemPrefab.InstantiateInParent<Image>(container, false);
               image.sprite = ResourceStorage.Instance.Get<Sprite>(chestIds[i].icon).Asset;

               max--;
            }

            if (max <= 0) {
                return;
            }

            var heroIds = rewards
                .Where(r => r.reward.heroPart != null)
                .Select(r => r.reward.heroPart.heroId)
                .Distinct()
                .Select(id => _logic.Defs.heroes[id])
                .ToList();

            count = Math.Min(max, heroIds.Count);
            for (var i = 0; i < count; i++) {
                var itemGo = _heroPartItemPrefab.InstantiateInParent(container, false);

                // The hero part icon is placed under the item's child named "Container", not under
                // the item root.
                var icon = _heroPartIconPrefab.InstantiateInParent<HeroPartIcon>(itemGo.transform.FindChild("Container"), false);
                icon.SetIcon(heroIds[i].smallIcon, null);

                max--;
            }
        }

        /// <summary>
        /// Lays squad items out left to right from x = 0, each advanced by its width plus 3 units
        /// of spacing, then sizes the container to the summed width and tallest item. For two items
        /// 100 wide, they sit at x = 0 and x = 103 and the container is 206 wide, trailing spacing
        /// included. Nothing is built while the container is inactive.
        /// </summary>
        protected virtual void SetupUnits () {
            if (!_unitsContainer.gameObject.activeSelf) {
                return;
            }

            var spacing = 3f;
            var maxWith = 0f;
            var height = 0f;

            foreach (var squad in GetSquads()) {
                if (squad.IsEmpty ()) {
                    continue;
                }

                var item = _unitItemPrefab.InstantiateInParent<PreviewSquadElement> (_unitsContainer, false);
                item.transform.localPosition = new Vector3 (maxWith, 0f);

                var rt = item.transform as RectTransform;
                maxWith += rt.sizeDelta.x + spacing;
                height = Mathf.Max (height, rt.sizeDelta.y);

                string unitIcon = null;
                // The unit icon stays null when the squad has no def id or the id is not in the
                // unit definitions.
                if (squad.defId != null && _dataCenter.Defs.units.ContainsKey(squad.defId)) {
                    unitIcon = _dataCenter.Defs.units[squad.defId].smallIcon;
                }

                string heroIcon = null;
                var dead = false;
                if (squad.heroId != null) {
                    HeroModel hero = _dataCenter.HeroesModel.Heroes [squad.heroId];
                    heroIcon = _dataCenter.Defs.heroes [squad.heroId].smallIcon;
                    // Dead status is read only when a hero model was found; otherwise the squad is
                    // shown as alive.
                    if (hero != null) {
                        dead = hero.Dead;
                    }
                }

                item.Init (heroIcon, unitIcon, squad.count, dead);
            }

            _unitsContainer.sizeDelta = new Vector2(maxWith, height);
        }

        /// <summary>
        /// By default the player's own squads are listed; subclasses may override to show a
        /// different set.
        /// </summary>
        protected virtual IEnumerable<SquadModel> GetSquads () {
            return _dataCenter.SquadsModel.Squads.Values;
        }

        protected abstract void OnAttackButtonClicked ();

        public override void Dispose() {
            // Preview mode is cleared on the main screen before the base class disposes this
            // controller.
            _guiManager.TryGet<ScreenMain>(screen => screen.SetPreviewMode(false));
            base.Dispose();
        }
    }
}
