/*
 * Shows a mine cell's popup in one of two layouts. If the mine belongs to the local player, it
 * shows the boosted production rate. Otherwise it shows the attack cost, the capture reward, the
 * buttons and the base rate. The title follows the item's name changes, and the enemy layout
 * follows player level changes. Destroy removes both subscriptions.
 */
using System.Collections.Generic;
using System.Linq;
using Evtedor.GlobalMap;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Elravan.Locale;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.Elements
{
    public class MineGlobalItemPopup : GlobalItemPopupBase
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private VerticalLayoutGroup _enemyStateLayout;

        [SerializeField]
        private VerticalLayoutGroup _ownedStateLayout;

        [SerializeField]
        private Text _upperText;

        [SerializeField]
        private Text _descText;

        [SerializeField]
        private Text _ownedText;

        [SerializeField]
        private GameObject _groupObject;
		
        [SerializeField]
        private GameObject _lowerText;

        [SerializeField]
        private GameObject _rewardsObject;

        [SerializeField]
        private Transform _rewardsContainer;

        [SerializeField]
        private GameObject _rewardPrefab;

        [SerializeField]
        private Text _attackPriceButtonText;

        [SerializeField]
        private SpritesMap _spritesMap;

        DataCenter _dataCenter;
        GlobalMapItem _item;

        public void Init(GlobalMapItem item, DataCenter dataCenter, Dictionary<CanvasButtonType, UnityAction> callbacks)
        {
            _dataCenter = dataCenter;
            _callbacks = callbacks;
            _item = item;

            var def = (GlobalMapCellMineDef)_item.Def;

            OnNameChanged(_item.Name);
            _item.NameChanged += OnNameChanged;

            // Ownership is decided by player id, and it decides which of the two layouts is shown.
            if (_item.PlayerId == dataCenter.PlayerModel.PlayerId)
            {
                _ownedStateLayout.gameObject.SetActive(true);
                _enemyStateLayout.gameObject.SetActive(false);

                // Takes the first rate entry. First throws when the rate table is empty.
                var pair = def.rate.First(p => true);
                float value = 1;

                // The multiplier starts at 1 and gains the skill power of each hero on this map
                // whose skill boosts this resource, plus the mine perks. For example, rate 100,
                // one hero at 0.25 and perks at 0.1 give floor(100 × 1.35) = 135.
                foreach (var heroModel in _dataCenter.HeroesModel.Heroes.Values)
                    if (heroModel.Data.mapId == _item.PlayerMapId)
                    {
                        var incEffect = _dataCenter.Defs.heroSkills[heroModel.Def.skillId].effect.resGenIncrease;
                        if (incEffect != null && incEffect.resourceId == pair.Key)
                            value += heroModel.CalculateSkillPower();
                    }

                value += _dataCenter.GlobalMapModel.GetMineProducePerksValue(pair.Key);

                _ownedText.text = Locale.TryGet("mine_capture_text", Mathf.FloorToInt(pair.Value * value), Locale.TryGet(pair.Key + "2"));
            }
            else
            {
                _ownedStateLayout.gameObject.SetActive(false);
                _enemyStateLayout.gameObject.SetActive(true);

                OnPlayerLevelChanged(_dataCenter.PlayerModel.Level);
                _dataCenter.PlayerModel.LevelChanged += OnPlayerLevelChanged;

                SetupButtons();

                if (_item.Reward == null || _item.Reward.resources == null)
                {
                    _rewardsObject.SetActive(false);
                }
                else
                {
                    _rewardsObject.SetActive(true);
                    var resources = PlayerResources.Create(_item.Reward.resources);
                    SetupReward(resources);
                }

                // The base-rate line is hidden once a tribute time is recorded.
                if (_item.LastTributeTime != 0)
                {
                    _upperText.gameObject.SetActive(false);
                }
                else
                {
                    // Each pass overwrites the text, so the label ends with the last rate entry.
                    foreach (var pair in def.rate)
                    {
                        _upperText.text = Locale.TryGet("mine_capture_text", pair.Value, Locale.TryGet(pair.Key + "2"));
                    }
                }
            }
        }

        private void OnNameChanged(string name)
        {
            _titleText.text = name;
        }

        /// <summary>
        /// The level handler is removed even when the mine was owned and never subscribed, which
        /// does nothing in that case.
        /// </summary>
        public override void Destroy()
        {
            _dataCenter.PlayerModel.LevelChanged -= OnPlayerLevelChanged;
            _item.NameChanged -= OnNameChanged;
            base.Destroy();
        }

        /// <summary>
        /// Adds one row per resource in GetDataSorted order, each 32 units high.
        /// </summary>
        private void SetupReward(PlayerResources resources)
        {
            foreach (var entry in resources.GetDataSorted())
            {
                var element = _rewardPrefab.InstantiateInParent<RewardElement>(_rewardsContainer);
                var layoutElement = element.gameObject.AddComponent<LayoutElement>();
                var itemHeight = 32;
                layoutElement.minHeight = itemHeight;
                layoutElement.preferredHeight = itemHeight;

                element.Init(_spritesMap.GetSprite(entry.Key), entry.Value, 0.5f);
            }
        }

        /// <summary>
        /// Called only for the enemy layout. Buttons in the owned layout keep their prefab state.
        /// </summary>
        private void SetupButtons()
        {
            foreach (var entry in _buttons)
            {
                bool result = _callbacks.ContainsKey(entry.ButtonType);
                entry.Button.gameObject.SetActive(result);
            }
        }

        public void OnPreviewClicked()
        {
            InvokeCallback(CanvasButtonType.PreviewBase);
        }

        public void OnBaseClicked()
        {
            InvokeCallback(CanvasButtonType.GoHome);
        }

        public void OnAttackClicked()
        {
            InvokeCallback(CanvasButtonType.StartBattle);
        }

        public void OnChangeEnemyClicked()
        {
            // Checks for null and a missing key here, like InvokeCallback does, before calling the
            // action directly.
            if (_callbacks != null && _callbacks.ContainsKey(CanvasButtonType.ChangeEnemy))
                _callbacks[CanvasButtonType.ChangeEnemy]();
        }

        /// <summary>
        /// The level argument is ignored, and the cost is read again from the player model.
        /// </summary>
        private void OnPlayerLevelChanged(int level)
        {
            _attackPriceButtonText.text = Formatter.SplitNumber(_dataCenter.PlayerModel.AttackCost);
        }
    }
}
