/*
 * Shows the pre-battle preview for one of three sources: a global map cell, a battle report, or a
 * rating entry. Init stores its arguments in fields, gathers the enemy name, level and rating and
 * the reward at stake for that source, and pushes the enemy header into ScreenMain. It then fills
 * the resource rewards, the optional chest and hero rewards, and the player's squads. The attack
 * button later reads the stored type and ids to start either a cell battle or a report battle.
 * Dispose takes ScreenMain out of preview mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Elravan.Social;
using Evtedor.GlobalMap;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Utils;
using Elravan.Resources;

namespace Evtedor.Gui.Controllers
{
    public class ScreenPreview : GuiController
    {
        [SerializeField]
        private Button _mapButton;
        [SerializeField]
        private Button _homeButton;
        [SerializeField]
        private Button _attackButton;
        [SerializeField]
        private Text _attackButtonLabel;
        [SerializeField]
        private Text _attackPriceLabel;

        [SerializeField]
        private Text _unitsHeader;
        [SerializeField]
        private RectTransform _unitsContainer;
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
        private GameObject _chestItemPrefab;
        [SerializeField]
        private GameObject _heroPartItemPrefab;
        [SerializeField]
        private GameObject _heroPartIconPrefab;
        [SerializeField]
        private Text _alertText;

        [SerializeField]
        private GameObject _topsButton;

        //parameters
        private static GameStateManager.MapPreviewType _type;
        /// <summary>
        /// These are static, so the values outlive this instance and the parameterless Init can
        /// rebuild the screen from the last call.
        /// </summary>
        private static string _id;
        private static string _cellId;
        private static int? _battleReportId;
        /// <summary>
        /// This is an instance field, so on a fresh instance the parameterless Init passes false
        /// here.
        /// </summary>
        private bool _returnToMap;

        public void Init()
        {
            // Replaying needs an id plus either a cell id or a report id; otherwise the call only
            // logs and builds nothing.
            if (!string.IsNullOrEmpty(_id) && (!string.IsNullOrEmpty(_cellId) || _battleReportId != null))
            {
                Init(_type, _cellId, _battleReportId, _id, _returnToMap);
            }
            else
            {
                UnityEngine.Debug.LogError(String.Format("Can't invoke parameterless Init() before defining id (={0}), cellId (={1}), battleReportId (={2})", _id, _cellId, _battleReportId));
            }
        }

        public void Init(GameStateManager.MapPreviewType type, string cellId, int? battleReportId, string id, bool returnToMap)
        {
            // The fields are set first because SetupReward, SetupOptionalReward and the click
            // handlers read the fields rather than the parameters.
            _type = type;
            _id = id;
            _cellId = cellId;
            _battleReportId = battleReportId;
            _returnToMap = returnToMap;

            var enemyName = (string) null;
            int? enemyRating = null;
            int? enemyLevel = null;
            BattleRewardAtStake reward = null;
            
            // The Map branch reads cell without a null check, so a Map preview needs a cellId that
            // GetOpenCell resolves.
            var cell = cellId == null ? null : _dataCenter.GlobalMapModel.GetOpenCell(cellId);

            if (_type == GameStateManager.MapPreviewType.Map)
            {
                enemyName = cell.Name;
                enemyLevel = cell.Level;
                // A cell without an NpcMapId takes its rating from the owner's player data; a cell
                // with one leaves the rating null, so the header gets no rating.
                if (cell.NpcMapId == null)
                {
                    enemyRating = _logic.Data.owner.player.rating;
                }
                reward = cell.Reward; 

                var cityDef = cell.Def as GlobalMapCellCityDef;
                // For a city whose attack restriction is unmet, the alert shows the required
                // headquarter level (restriction level + 1, e.g. 4 gives 5) and the attack button
                // is hidden.
                var restrictEscape = cityDef != null && !_dataCenter.RestrictionManager.IsRestrictionSatisfied(cityDef.attackRestriction);
                if (restrictEscape)
                {
                    _alertText.gameObject.SetActive(true);
                    _alertText.text = Locale.TryGet("city_capture_restriction_desc", cityDef.attackRestriction.headquarterLevel + 1);
                    _attackButton.gameObject.SetActive(false);
                }
                else 
                {
                    _alertText.gameObject.SetActive(false);
                }

            }
            else if (_type == GameStateManager.MapPreviewType.BattleReport)
            {
                // Value throws if no report id was given, so a BattleReport preview needs one.
                var report = _logic.Data.self.battleReports[battleReportId.Value];
                enemyLevel = report.aggressorLevel;
                enemyName = report.aggressorName;
                enemyRating = report.aggressorRating;
                reward = _logic.Data.self.battleReports[_battleReportId.Value].battleReward;
            } 
            else if (_type == GameStateManager.MapPreviewType.Rating)
            {
                // The Rating branch never assigns reward, so SetupReward and SetupOptionalReward
                // return early for it. If the owner has no name, it falls back to the friends top
                // entry whose user id matches the map owner.
                enemyName = _logic.Data.owner.player.name;
                if (string.IsNullOrEmpty(enemyName))
                {
                    var friends = _playerInfoManager.GetFriendsTop();
                    var friend = friends.FirstOrDefault(data => data.UserId == _logic.Data.map.owner);
                    if (friend != null)
                    {
                        enemyName = friend.Name;
                    }
                }
                enemyRating = _logic.Data.owner.player.rating;
                // Missing experience counts as 0 when the level is computed.
                enemyLevel = _logic.Queries.GetLevel(_logic.Data.owner.player.exp ?? 0);
                _attackButton.gameObject.SetActive(false);
                // Hiding the units container here makes SetupUnits return without building
                // anything.
                _unitsContainer.gameObject.SetActive(false);
                _topsButton.SetActive(true);
            }

            // Dispose later reverses this header change.
            _guiManager.TryGet<ScreenMain>(screen => screen.SetPreviewMode(true, enemyName, enemyLevel, enemyRating, _spritesMap.GetSprite("level_preview")));

            _mapButton.gameObject.SetActive(_returnToMap);
            _homeButton.gameObject.SetActive(!_returnToMap);
            _unitsHeader.text = Locale.TryGet("available_units") + ":";
            _attackButtonLabel.text = Locale.TryGet("start_battle");
            _attackPriceLabel.text = Formatter.SplitNumber(_dataCenter.PlayerModel.AttackCost, " ");

            // SetupUnits must run after the branches above, because it checks whether the units
            // container is still active.
            SetupReward(reward);
            SetupOptionalReward(reward);
            SetupUnits();

            _guiManager.TryGet<ScreenMain>(mainScreen => mainScreen.HideInfoPanelsButtons());
        }

        /// <summary>
        /// Shows the base amount of each resource with its extra bonus, plus the win rating. It
        /// runs after the fields are set, because it looks things up by _cellId and
        /// _battleReportId.
        /// </summary>
        void SetupReward(BattleRewardAtStake reward)
        {
            var rating = _logic.Queries.GetWinRating(_cellId);

            // The block stays hidden unless the reward and its resource list exist and there is at
            // least one resource or a positive rating. With an empty list and a rating of 0 it
            // hides.
            var hasReward = reward != null && reward.resources != null && (reward.resources.Count > 0 || rating > 0);
            _rewardsContainer.gameObject.SetActive(hasReward);
            if (!hasReward)
            {
                return;
            }

            var resources = PlayerResources.Create(reward.resources);

            PlayerResources bonus = null;
            if (_type == GameStateManager.MapPreviewType.Map)
            {
                // The query returns the total including bonus. Subtracting the base gives the
                // extra part, e.g. a base of 100 and a total of 120 show 100 with a bonus of 20.
                bonus = PlayerResources.Create(_logic.Queries.CalculateCellRewardResourceWithBonus(_cellId));
            }
            else if (_type == GameStateManager.MapPreviewType.BattleReport)
            {
                bonus = PlayerResources.Create(_logic.Queries.CalculateBattleReportRewardResourceWithBonus(_battleReportId.Value));
            }
            var extraBonus = bonus - resources;

            var available = _dataCenter.PlayerModel.GetAvailableResources();

            foreach (var rewardItem in resources.GetDataSorted())
            {
                // Resources the player does not have available are left out of the view.
                if (!available.Contains(rewardItem.Key))
                {
                    continue;
                }

                CreateRewardItemView(rewardItem.Key, rewardItem.Value, extraBonus.GetResource(rewardItem.Key));
            }

            // Rating is added last, with a zero bonus, under the "rating" sprite key.
            if (rating > 0)
            {
                CreateRewardItemView("rating", rating, 0);
            }
        }

        void CreateRewardItemView(string icon, int value, int bonus)
        {
            // The icon string is used as the sprite key in _spritesMap.
            var view = _rewardItemPrefab.InstantiateInParent<PreviewRewardItem>(_rewardItemsContainer.transform);
            view.Init(_spritesMap.GetSprite(icon), value, bonus);
        }

        /// <summary>
        /// Sorts the reward pack's groups into chance and guaranteed lists and builds an icon row
        /// for each non-empty list.
        /// </summary>
        void SetupOptionalReward(BattleRewardAtStake reward)
        {
            if (reward == null || reward.rewardPack == null)
            {
                return;
            }

            var chanceRewards = new List<RewardPackGroupDef>();
            var guaranteedRewards = new List<RewardPackGroupDef>();

            var stores = _logic.Defs.rewardPacks[reward.rewardPack];
            foreach (var group in stores.Values)
            {
                // A group holding any entry with a null reward, meaning it can give nothing, adds
                // only its non-null entries to chanceRewards. Groups without such an entry go
                // wholly to guaranteedRewards. This way every entry passed on has a reward.
                var guaranteed = group.Any(v => v.reward == null);
                if (guaranteed)
                {
                    chanceRewards.AddRange(group.Where(v => v.reward != null));
                }
                else
                {
                    guaranteedRewards.AddRange(group);
                }
            }

            if (chanceRewards.Count > 0)
            {
                CreateOptionalRewards(chanceRewards, _chanceContainer.transform);
            }

            if (guaranteedRewards.Count > 0)
            {
                CreateOptionalRewards(guaranteedRewards, _guaranteedContainer.transform);
            }
        }

        /// <summary>
        /// Fills up to three slots, chests first and then heroes with the slots left over. For
        /// example, 2 chests and 4 heroes show 2 chest icons and 1 hero icon.
        /// </summary>
        void CreateOptionalRewards(List<RewardPackGroupDef> rewards, Transform container)
        {
            container.gameObject.SetActive(true);

            // Duplicate chest ids collapse to one icon, and the chests are ordered by
            // RarityHelper.Compare before the first slots are taken.
            var chests = rewards.Where(r => r.reward.chest != null).Select(r => r.reward.chest.id).Distinct().Select(id => _logic.Defs.chests[id]).ToList();
            chests.Sort((lDef, rDef) => RarityHelper.Compare(lDef.rarity, rDef.rarity));
            var slots = 3;
            var itemsCount = Math.Min(slots, chests.Count);
            for (var i = 0; i < itemsCount; ++i)
            {
                var chest = chests[i];
                var view = _chestItemPrefab.InstantiateInParent<Image>(container);
                view.sprite = ResourceStorage.Instance.Get<Sprite>(chest.icon).Asset;
                slots--;
            }

            // When chests fill all three slots, no hero icons are built.
            if (slots <= 0)
            {
                return;
            }

            // Hero parts are deduplicated by hero id, so several parts of the same hero show one
            // icon.
            var heroes = rewards.Where(r => r.reward.heroPart != null).Select(r => r.reward.heroPart.heroId).Distinct().Select(id => _logic.Defs.heroes[id]).ToList();
            itemsCount = Math.Min(slots, heroes.Count);
            for (var i = 0; i < itemsCount; ++i)
            {
                var part = _heroPartItemPrefab.InstantiateInParent(container);
                // The hero icon goes inside the child named "Container" of the hero part item.
                var icon = _heroPartIconPrefab.InstantiateInParent<HeroPartIcon>(part.transform.FindChild("Container"));
                icon.SetIcon(heroes[i].smallIcon, null);
                slots--;
            }
        }

        /// <summary>
        /// Lays out the player's non-empty squads in a row, left to right, with 3 units of spacing.
        /// The container is then sized to their total width and the tallest item.
        /// </summary>
        void SetupUnits()
        {
            if (!_unitsContainer.gameObject.activeSelf)
            {
                return;
            }
            const int spacing = 3;
            var x = 0f;
            var maxHeight = 0f;
            foreach (var squad in _dataCenter.SquadsModel.Squads.Values)
            {
                if (squad.IsEmpty())
                {
                    continue;
                }
                var obj = _unitItemPrefab.InstantiateInParent<PreviewSquadElement>(_unitsContainer);
                obj.transform.localPosition = new Vector3(x, 0);
                var rect = obj.transform as RectTransform;
                // Two items 50 wide end with x = 106, so the final width includes one trailing
                // spacing.
                x += rect.sizeDelta.x + spacing;
                maxHeight = Mathf.Max(maxHeight, rect.sizeDelta.y);

                var unitIcon = (string)null;
                // A squad whose unit def is missing or null gets no unit icon.
                if (squad.defId != null && _dataCenter.Defs.units.ContainsKey(squad.defId))
                {
                    unitIcon = _dataCenter.Defs.units[squad.defId].smallIcon;
                }

                var heroIcon = (string)null;
                var dead = false;
                if (squad.heroId != null)
                {
                    // The hero icon comes from the defs, while the dead flag comes from
                    // HeroesModel and stays false if that entry is null.
                    var hero = _dataCenter.HeroesModel.Heroes[squad.heroId];
                    heroIcon = _dataCenter.Defs.heroes[squad.heroId].smallIcon;
                    if (hero != null)
                    {
                        dead = hero.Dead;
                    }
                }

                obj.Init(heroIcon, unitIcon, squad.count, dead);
            }

            _unitsContainer.sizeDelta = new Vector2(x, maxHeight);
        }

        public void OnMapButtonClicked()
        {
            // The same button returns either to the global map or home, matching which of the two
            // buttons Init showed.
            if (_returnToMap)
            {
                GameStateManager.OpenGlobalMap();
            }
            else
            {
                GameStateManager.ReturnHome();
            }
        }

        public override void Dispose()
        {
            // This clears the preview header set in Init before base disposal.
            _guiManager.TryGet<ScreenMain>(screen => screen.SetPreviewMode(false,null,0,null));
            base.Dispose();
        }

        public void OnAttackButtonClicked()
        {
            // A Rating preview starts nothing; Init hides its attack button.
            if (_type == GameStateManager.MapPreviewType.Map)
            {
                GameStateManager.StartCellBattle(_cellId, _id);                
            }
            else if (_type == GameStateManager.MapPreviewType.BattleReport)
            {
                GameStateManager.StartBattleReportBattle(_battleReportId.Value, _id);
            }
        }

        public void OpenTopButton()
        {
            // This is reached from the tops button, which only the Rating branch of Init shows.
            TopDialog.Show(_dataCenter, _guiManager);
        }
    }
}
