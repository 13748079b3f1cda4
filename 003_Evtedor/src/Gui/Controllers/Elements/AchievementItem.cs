/*
 * Draws one achievement row from an AchievementModel and redraws it whenever the model raises
 * Updated. The row shows the next level's target, its reward and a star. There are three states,
 * checked in this order: complete, reward ready, and in progress, which is the only state that
 * shows the progress bar. Click collects the reward and, when an effect prefab is set, shows a
 * reward effect at the reward text.
 */
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Models;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class AchievementItem : MonoBehaviour
    {
        [SerializeField] private Image         _backImage;
        [SerializeField] private Sprite        _backSpriteNormal;
        [SerializeField] private Sprite        _backSpriteComplete;
        [SerializeField] private ProgresBase   _progressBar;

        [SerializeField] private Text          _nameText;
        [SerializeField] private Text          _descText;
        [SerializeField] private Text          _realCountText;

        [SerializeField] private Text          _completeText;

        [SerializeField] private Button        _takeRewardButton;

        [SerializeField] private Material      _glowMaterial;
        [SerializeField] private GameObject    _grabResourceEffectPrefab;
        [SerializeField] private AchievementStar _star;

        private AchievementModel _achievement;

        public void Init(AchievementModel achievement)
        {
            _achievement = achievement;
            _achievement.Updated += UpdateAchievementData;
            UpdateAchievementData();
        }

        /// <summary>
        /// Removes the handler added in Init.
        /// </summary>
        private void OnDestroy()
        {
            _achievement.Updated -= UpdateAchievementData;
        }

        private void UpdateAchievementData()
        {
            // The target is the level after LastLevel, read through GetByIndexOrLast. For
            // LastLevel 2, levelIndex is 3, and the star gets 3 sections.
            int levelIndex = _achievement.LastLevel + 1;
            var nextLevel = _achievement.Levels.GetByIndexOrLast(levelIndex);

            int count = nextLevel.count;
            int curCount = _achievement.Count;

            // Both numbers shift together: a target of 9 with 4 done displays as 10 and 5, and the
            // bar gets capacity 10 and value 5.
            if (_achievement.Def.oneBasedDisplay == true)
            {
                count++;
                curCount++;
            }

            _nameText.text = Locale.TryGet(_achievement.Def.name);
            // Uses the level's own description when it has one and the achievement's description
            // otherwise. The text gets both the grouped count and the raw count.
            _descText.text = Locale.TryGet(nextLevel.desc ?? _achievement.Def.desc,
                Formatter.SplitNumber(count), count);
            _realCountText.text = Formatter.SplitNumber(nextLevel.realReward);

            // Before completion the label shows one above levelIndex. Once the achievement is
            // complete it shows levelIndex itself.
            _star.Init(levelIndex, (_achievement.Complete ? levelIndex : levelIndex + 1).ToString());

            if (_achievement.Complete)
            {
                _progressBar.gameObject.SetActive(false);
                _completeText.gameObject.SetActive(true);
                _completeText.text = Elravan.Locale.Locale.TryGet("achievements_dialog_item_complete");

                _backImage.sprite = _backSpriteNormal;
                _backImage.material = null;
            } 
            else if (_achievement.RewardReady)
            {
                _progressBar.gameObject.SetActive(false);
                _completeText.gameObject.SetActive(true);
                _completeText.text = Elravan.Locale.Locale.TryGet("achievements_dialog_item_reward_ready");

                _backImage.sprite = _backSpriteComplete;
                _backImage.material = _glowMaterial;
            }
            else
            {
                _backImage.sprite = _backSpriteNormal;
                _backImage.material = null;
                _completeText.gameObject.SetActive(false);
                
                _progressBar.gameObject.SetActive(true);
                _progressBar.SetCapacity(count);
                _progressBar.SetValue(curCount);
            }
            
            // The button can be pressed only in the reward-ready state.
            _takeRewardButton.interactable = _achievement.RewardReady;
        }

        public void Click()
        {
            _achievement.CollectReward();

            if (_grabResourceEffectPrefab != null)
            {
                var canvas = FindObjectOfType<Canvases.TopCanvas>();
                var fx = GameObjectExtensions.InstantiateInParent<GrabResourceGuiEffect>(_grabResourceEffectPrefab, canvas.transform, false);
                // Reads LastLevel after CollectReward has run, so the amount shown comes from
                // whatever level the model reports then.
                fx.Init("real", "+" + _achievement.Levels[_achievement.LastLevel].realReward);
                var corners = new Vector3[4];
                // Element 0 of GetWorldCorners is the bottom-left corner. Its viewport position (0
                // to 1) is scaled by the canvas size, so (0.5, 0.25) on a 1920x1080 canvas becomes
                // (960, 270).
                _realCountText.rectTransform.GetWorldCorners(corners);
                var position = CameraManager.Instance.UiCamera.WorldToViewportPoint(corners[0]);
                position.Scale(canvas.CanvasRect.size);
                (fx.transform as RectTransform).anchoredPosition = position;
            } 
        }
    }
}
