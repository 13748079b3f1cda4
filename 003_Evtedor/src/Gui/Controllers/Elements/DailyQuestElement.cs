/*
 * Shows one daily quest row and keeps it in step with a shared quest state object. Init stores the
 * logic and quest, subscribes to the state's count, reward and seen events, and sets up the two
 * reward views. Each change recomputes the row's state, and StateUpdated tells listeners about it.
 * TakeReward and ToggleHandler turn clicks into logic commands or outgoing events. Init must run
 * before anything else, because every handler and OnDestroy read QuestState.
 */
using System;
using System.Collections;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Fx;
using Evtedor.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class DailyQuestElement : MonoBehaviour
    {
        // 1 - описание
        [SerializeField] private Text _descriptionText;
        // 2 - линейка награды
        [SerializeField] private DailyQuestRewardElement _reward;
        // 3 - кнопка забрать награду
        [SerializeField] private GameObject _takeRewardContainer;
        /// <summary>
        /// Reward view shown inside the take-reward container; it is initialised with the same
        /// quest as _reward.
        /// </summary>
        [SerializeField] private DailyQuestRewardElement _takeReward;
        
        [SerializeField] private Image _background;
        [SerializeField] private Material _newQuestMaterial;
        /// <summary>
        /// Seconds that _newQuestMaterial stays on the background before the material is cleared.
        /// </summary>
        [SerializeField] private float _newQuestMaterialTime;

        /// <summary>
        /// When unset, TakeReward still collects the reward and raises its events, but it plays no
        /// resource animation.
        /// </summary>
        [SerializeField] private GameObject _grabResourceEffectPrefab;

        public event Action<DailyQuestElement> StateUpdated;
        public event Action<DailyQuestElement, bool> Toggled;
        public event Action<String> ChestRewardCollected;
        public event Action<AddHeroPartsClientResult> HeroPartRewardCollected;

        public enum ElementState
        {
            InProgress,
            HasReward,
            Finished
        }

        public string QuestId { get; private set; }
        public DailyQuestState QuestState { get; private set; }
        public ElementState State { get; private set; }
        /// <summary>
        /// True while a reward waits to be taken or while the quest's seen flag is still false.
        /// </summary>
        public bool NeedsAttention
        {
            get { return State == ElementState.HasReward || !QuestState.seen; }
        }

        private ISharedLogic _logic;

        /// <summary>
        /// Subscribes to QuestState before the first UpdateState call, so the row reflects the
        /// current values and every later change.
        /// </summary>
        public void Init(ISharedLogic logic, string questId, DailyQuestState questState)
        {
            _logic = logic;
            QuestId = questId;
            QuestState = questState;

            QuestState.rewardReceivedChanged += OnRewardReceived;
            QuestState.countChanged += OnCountChanged;
            QuestState.seenChanged += OnSeenChanged;

            _reward.Init(_logic, QuestId, QuestState);
            _takeReward.Init(_logic, QuestId, QuestState);
            UpdateState();
        }

        /// <summary>
        /// Reacts only when seen turns true. The background shows _newQuestMaterial for
        /// _newQuestMaterialTime seconds, and then the material is set back to null.
        /// </summary>
        private void OnSeenChanged(bool seen)
        {
            if (seen)
            {
                StartCoroutine(GlowUnseen());
            }
        }

        private IEnumerator GlowUnseen()
        {
            _background.material = _newQuestMaterial;
            yield return new WaitForSeconds(_newQuestMaterialTime);
            _background.material = null;
        }

        private void OnRewardReceived(bool? a)
        {
            UpdateState();
        }

        private void OnCountChanged(int a)
        {
            UpdateState();
        }

        /// <summary>
        /// Priority is received, then complete, then in progress. With count 3 of 5 the state is
        /// InProgress, and the short description gets the values 3, 5 and 2. With count 5 or more
        /// it is HasReward, unless rewardReceived is true, in which case it is Finished.
        /// </summary>
        private void UpdateState()
        {
            var requiredCount = QuestState.requiredCount;
            if (QuestState.rewardReceived == true)
            {
                State = ElementState.Finished;
            }
            else if (QuestState.count >= requiredCount)
            {
                State = ElementState.HasReward;
            }
            else
            {
                State = ElementState.InProgress;
            }

            // In the HasReward branch the description text is left unchanged and only the
            // take-reward container is shown.
            if (State == ElementState.InProgress || State == ElementState.Finished)
            {
                _takeRewardContainer.SetActive(false);
                _descriptionText.text = _logic.Defs.dailyQuests[QuestId].shortDesc.TryGet(
                    QuestState.count, requiredCount, requiredCount - QuestState.count);
                if (State == ElementState.Finished)
                {
                    _reward.SetDone(true);
                }
            }
            else
            {
                _takeRewardContainer.SetActive(true);
            }

            if (StateUpdated != null)
            {
                StateUpdated(this);
            }
        }

        /// <summary>
        /// Unsubscribes from the shared state and clears every event, so the shared state and
        /// outside listeners keep no link to this row.
        /// </summary>
        private void OnDestroy()
        {
            QuestState.countChanged -= OnCountChanged;
            QuestState.rewardReceivedChanged -= OnRewardReceived;
            QuestState.seenChanged -= OnSeenChanged;
            StateUpdated = null;
            Toggled = null;
            ChestRewardCollected = null;
            HeroPartRewardCollected = null;
        }

        /// <summary>
        /// Returns at once when the reward is already received, so a repeated click issues no
        /// second collect command.
        /// </summary>
        public void TakeReward()
        {
            if (QuestState.rewardReceived == true)
            {
                return;
            }

            var result = _logic.Commands.CollectDailyQuestReward(QuestId);

            // The collect result can hold a chest, a hero part and a resource, and each one
            // present is handled.
            if (ChestRewardCollected != null && result.chest != null)
            {
                ChestRewardCollected(result.chest);
            }

            if (HeroPartRewardCollected != null && result.heroPart != null)
            {
                HeroPartRewardCollected(result.heroPart);
            }
            
            if (result.resource == null || _grabResourceEffectPrefab == null)
            {
                return;
            }

            var topCanvas = FindObjectOfType<Evtedor.Gui.Canvases.TopCanvas>();

            // Имитируем получение ресурса
            var grabEffect = _grabResourceEffectPrefab.InstantiateInParent<GrabResourceGuiEffect>(topCanvas.transform, false);

            grabEffect.Init(result.resource.type, "+" + result.resource.amount);

            // Converts the bottom-left world corner of _reward into viewport units from 0 to 1,
            // then scales it by the top canvas size. For example, viewport (0.25, 0.5) on a
            // 1920x1080 canvas gives (480, 540).
            var fromCorners = new Vector3[4];
            (_reward.transform as RectTransform).GetWorldCorners(fromCorners);

            var fromPosition = (Vector2) CameraManager.Instance.UiCamera.WorldToViewportPoint(fromCorners[0]);
            fromPosition.Scale(topCanvas.CanvasRect.size);
            (grabEffect.transform as RectTransform).anchoredPosition = fromPosition;
        }

        /// <summary>
        /// A click on a finished quest removes it and raises no Toggled event. Any other state
        /// forwards the toggle value.
        /// </summary>
        public void ToggleHandler(bool on)
        {
            if (State == ElementState.Finished)
            {
                // По клику на завершённый квест удаляем его
                _logic.Commands.RemoveFinishedQuest(QuestId);
                return;
            }

            if(Toggled != null)
            {
                Toggled(this, on);
            }
        }
    }
}
