/*
 * Shows the end-of-battle result dialog for victories, defeats and clan battles. Each public Init
 * method destroys or toggles the scene objects of the other outcome and calls InitCommon, which
 * creates the reward animation task queue and the aggregated loss icons. The Init method then
 * fills in titles, rewards, multiplier progress and the optional ad button. Chest opening and hero
 * parts are queued as tasks; closing appends a CloseTask after them, and DoClose then fires
 * OnOkCallback and the base close. An Init method must run before Close, OpenChest or Dispose,
 * since they use the queue that InitCommon creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Models;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Elravan.Common;
using Elravan.Common.Resources;
using Elravan.Resources;
using Elravan.Locale;
using Elravan.Audio;
using Evtedor.Social;
using Elravan.Social;
using Evtedor.Mellano.Events;
namespace Evtedor.Gui.Controllers
{
	public class BattleEndDialog : GuiController
	{
		/// <summary>
		/// Queue task that performs the actual close by calling DoClose from Start; nothing in this
		/// class invokes its Complete or Error callbacks.
		/// </summary>
		public class CloseTask : IBattleEndRewardAnimationTask
		{
			readonly BattleEndDialog _dialog;

			public CloseTask(BattleEndDialog dialog)
			{
				_dialog = dialog;
			}

			public void Start()
			{
				_dialog.DoClose();
			}

			public void Stop()
			{
			}

			public Action<IBattleEndRewardAnimationTask> Complete { get; set; }

			public Action<IBattleEndRewardAnimationTask> Error { get; set; }

			public int Priority { get { return 0; } }
		}


		/// <summary>
		/// PlayerPrefs key counting PvP victories seen while logged in to Facebook;
		/// SetupFacebookButtonGlow reads and increments it.
		/// </summary>
		private const string _pvpVictoryCounterKey = "pvpVictoryCnt";

		#region Serialized Fields

		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private Image _titleBackgroundImage;
		[SerializeField]
		private Image[] _titleBackgroundTails;

		[SerializeField]
		private Text _buttonCloseText;
		[SerializeField]
		private GameObject _freeReinforceButton;
		[SerializeField]
		private GameObject _closeButton;

		[SerializeField]
		private Text _lossesText;
		[SerializeField]
		private Transform _lossItemContainer;
		[SerializeField]
		private GameObject _lossItemPrefab;
		[SerializeField]
		private Transform _rewardItemContainer;
		[SerializeField]
		private GameObject _rewardItemPrefab;
		[SerializeField]
		private GameObject _rating;
		[SerializeField]
		private Text _ratingText;
		
		[SerializeField]
		private List<GameObject> _defeatObjects;
		[SerializeField]
		private List<GameObject> _victoryObjects;
		[SerializeField]
		private List<GameObject> _commonObjects;

		[SerializeField]
		private List<GameObject> _clanObjects;


		[SerializeField]
		private Text _noLossesText;

		[SerializeField]		
		private GameObject _chestRewardObject;
		[SerializeField]
		private Text _noChestText;
		[SerializeField]
		private Image _chestImage;
		[SerializeField]
		private Text _chestUpperText;
		[SerializeField]
		private Transform _heroPartContainer;
		[SerializeField]
		private GameObject _heroPartPrefab;
		
		/// <summary>
		/// The share button glows once every this-many PvP victories; it is used as a modulo
		/// divisor, so it must be non-zero.
		/// </summary>
		[SerializeField]
		private int _pvpGlowCount = 5;

		[SerializeField]
		private InputField _facebookPostText;
		[SerializeField]
		private Controllers.Elements.FacebookButton _facebookButton;
		[SerializeField]
		private Material _facebookButtonGlow;

		[SerializeField]
		private SpritesMap _rewardSprites;
		[SerializeField]
		private SpritesMap _titleSprites;

		[SerializeField]
		private GameObject _chestArea;
		[SerializeField]
		private GameObject _facebookArea;

		[SerializeField]
		private Elements.BoostHeroDialogProgressBar _multiplierProgress;

		[SerializeField]
		private Text _carrierDestroyedText;

		[SerializeField]
		private Text _multiplierCurDesc;

		[SerializeField]
		private Text _multiplierCurText;

		[SerializeField]
		private Text _multiplierNextText;

		[SerializeField]
		private Text _clanWarDamageInflicted;

		[SerializeField]
		private Text _clanWarPointsEarned;

		[SerializeField]
		private Text _defeatText;
		#endregion

		/// <summary>
		/// Raised by DoClose when the task queue reaches the CloseTask, just before the base close.
		/// </summary>
		public event Action OnOkCallback;
		
		/// <summary>
		/// Created in InitCommon; holds the reward animations and, after Close, the CloseTask.
		/// </summary>
		private TaskQueue<IBattleEndRewardAnimationTask> _rewardAnimationTasks;
		private string _battleId;
		private string _attackerName;
		private bool _isNpc;
		private string _cityName;
		private string _keyName;
		private bool _isMine;
		private bool _firstCapture;
		private FacebookOpenGraph.ExplicitData _explicitEventData;
		/// <summary>
		/// Set only by InitVictory; OnOpened shows rating and resource rewards only when this is
		/// non-null.
		/// </summary>
		private evtedor.lanvetor.commonTypes.modules_BattleModule_EndBattleResult _battleReward;
		private Material _defaultFacebookButtonMaterial;
		/// <summary>
		/// Static, so while it is set every dialog initialized afterwards hides its chest and
		/// Facebook areas.
		/// </summary>
		public static bool HideAdditionalInfos;
		/// <summary>
		/// Loss context passed to the rewarded video ad; it is null when no placement is available.
		/// </summary>
		Dictionary<string, int> _adArgs = null;
		AdsManager.AdPlacements _adPlacement;

		void Awake()
		{
			// Captured before any glow is applied, so ShareBattleStory can restore it.
			_defaultFacebookButtonMaterial = _facebookButton.image.material;
			IsModal = true;
		}

		/// <summary>
		/// Shared setup for all Init paths. The losses dictionary is keyed by squad id, and each
		/// key with a positive count must exist in squads, or the indexer throws.
		/// </summary>
		void InitCommon(Dictionary<int, int> losses, Dictionary<int, SquadModel> squads, bool returnToMap)
		{
            _rewardAnimationTasks = new TaskQueue<IBattleEndRewardAnimationTask>();
			
			_facebookButton.InitShare(_logic, new Social.SocialButtonClickHandlers.FacebookShareHandler(ShareBattleStory, null));

			// When returnToMap is false the button shows the go-home label; InitVictory replaces
			// it for mines.
			_buttonCloseText.text = !returnToMap ? Locale.TryGet("go_home") : Locale.TryGet("battle_end_button");
            
			// Merges squads of the same unit def: squads 1 and 2, both of def archer, with losses
			// 3 and 2 give one archer entry of 5.
			var aggregatedLosses = new Dictionary<string, int>();
			foreach (var loss in losses)
			{
				if (loss.Value <= 0)
                    continue;

                var unitId = squads[loss.Key].defId;
				var lostCount = 0;
				aggregatedLosses.TryGetValue(unitId, out lostCount);
				aggregatedLosses[unitId] = lostCount + loss.Value;
			}

			// Icons get staggered delays of 0.1, 0.2, 0.3 and so on.
			var delay = 0.1f;
			foreach (var loss in aggregatedLosses)
			{
				var icon = _dataCenter.Defs.units[loss.Key].icon;
				var instance = _lossItemPrefab.InstantiateInParent<Elements.BattleEndDialogIconCountItem>(_lossItemContainer, false);
				instance.Init(icon, loss.Value, delay);
				delay += 0.1f;
			}

			// Either the loss icons or the no-losses text stays visible, never both.
			if (aggregatedLosses.Count > 0)
			{
				_noLossesText.gameObject.SetActive(false);
			}
			else
			{
				_lossItemContainer.gameObject.SetActive(false);
			}

			if (HideAdditionalInfos)
			{
				_chestArea.SetActive(false);
				_facebookArea.SetActive(false);
			}
		}

		public void InitClanVictory(Dictionary<int, int> losses, Dictionary<int, SquadModel> squads,
			Battle.Initialization.ClanBattleData initial, Battle.Initialization.ClanBattleData resulting, bool neutralTitle = false)
		{
			// Built from the city, key, NPC and mine fields as they currently stand; this method
			// does not set those fields.
			_explicitEventData = CreateExplicitEventData();

			foreach (var obj in _commonObjects)
			{
				obj.SetActive(false);
			}
			foreach (var obj in _clanObjects)
			{
				obj.SetActive(true);
			}
			// The defeat objects are destroyed rather than hidden, so this instance cannot show a
			// defeat later.
			foreach (var obj in _defeatObjects)
			{
				Destroy(obj);
			}
			
			_titleText.text = Locale.TryGet(!neutralTitle ? "battle_end_title_win" : "battle_end_title_neutral");

			InitCommon(losses, squads, false);

			lanvetor.evtedor.defData.WarPointsMultiplierDef[] multArray = _logic.Defs.clan.war.warPointsMultiplier;

			// The next tier is the first def in array order whose multiplier exceeds the current
			// one; null means the top tier has been reached.
			lanvetor.evtedor.defData.WarPointsMultiplierDef next = multArray.FirstOrDefault(d => (float)d.multiplier > resulting.Multiplier);


			_multiplierCurText.text = GetFormattedMultiplierText(resulting.Multiplier);
			if (next != null) 
			{
				// Thresholds and positions are both subtracted from 100, so the bar fills as
				// carrier health drops.
				int[] array = multArray.Select(d => 100 - d.fromHpPct).ToArray();
				_multiplierProgress.Init(array);

				// Health is divided by 100, truncated, then subtracted from 100: a health of 2500
				// gives 25 and position 75.
				int initialPos = 100 - (int)(initial.CarrierHqHealth / 100.0f);
				int resultingPos = 100 - (int)(resulting.CarrierHqHealth / 100.0f);
				_multiplierProgress.SetValue(initialPos, resultingPos);
			
				_multiplierNextText.text = GetFormattedMultiplierText((float)next.multiplier);
			}
			else 
			{
				// At the top tier the next-multiplier block is hidden and the current one is moved
				// to the horizontal center. The carrier-destroyed text replaces the progress bar.
				_multiplierNextText.transform.parent.gameObject.SetActive(false);

				var t = (RectTransform)_multiplierCurText.transform.parent;
				t.anchoredPosition = new Vector2(0, t.anchoredPosition.y);

				_multiplierCurDesc.text = Elravan.Locale.Locale.TryGet("clan_battle_end_multiplier_max");

				_multiplierProgress.gameObject.SetActive(false);
				_carrierDestroyedText.gameObject.SetActive(true);
			}

			// Shows only what this battle added, as the difference between the resulting and
			// initial totals.
			_clanWarDamageInflicted.text = (resulting.WarDamage - initial.WarDamage).ToString();
			_clanWarPointsEarned.text = (resulting.Points - initial.Points).ToString();

			// No ad button is offered after a clan victory.
			_freeReinforceButton.SetActive(false);
		}

		public void InitClanDefeat(Dictionary<int, int> losses, Dictionary<int, SquadModel> squads, bool returnToMap = false)
		{
			_defeatText.text = Locale.TryGet("clan_battle_end_defeat");
			// Passes no hero losses and turns off the ad, so clan defeats never offer the ad
			// button.
			InitDefeat(losses, new Dictionary<int, bool>(), squads, returnToMap, false);
		}

		public void InitVictory(
			Dictionary<int, int> losses, 
			Dictionary<int, bool> heroLosses,
			evtedor.lanvetor.commonTypes.modules_BattleModule_EndBattleResult battleReward, 
			bool firstCapture, 
			bool isMine, 
			bool returnToMap,
			bool isNpc,
			string cityName,
			string keyName,
			string battleId,
			string attackerName)
		{
			_keyName = keyName;
			_cityName = cityName;
			_isNpc = isNpc;
			_isMine = isMine;
			_firstCapture = firstCapture;
			// Called after the fields above are set, because the event reason and posting flag are
			// derived from them.
			_explicitEventData = CreateExplicitEventData();
			_battleId = battleId;
			_attackerName = attackerName;
			_battleReward = battleReward;

			// The defeat objects are destroyed, so this instance stays a victory dialog.
			foreach (var obj in _defeatObjects)
			{
				Destroy(obj);
			}
            
			InitCommon(losses, _dataCenter.SquadsModel.Squads, returnToMap);

			_titleBackgroundImage.sprite = _titleSprites.GetSprite("victory_center");
			foreach (var titleBackgroundTail in _titleBackgroundTails)
			{
				titleBackgroundTail.sprite = _titleSprites.GetSprite("victory_tail");
			}
			_titleText.text = Locale.TryGet("battle_end_title_win");
			// Mine victories use the close label instead of the label InitCommon chose.
			if (isMine)
			{
				_buttonCloseText.text = Locale.TryGet("close_button");
			}
			
			// The chest block and the no-chest text are mutually exclusive.
			var haveRewards = battleReward.chest != null || battleReward.heroPart != null;
			_chestRewardObject.SetActive(haveRewards);
			_noChestText.gameObject.SetActive(!haveRewards);

			var upperText = string.Empty;
			if (haveRewards)
			{
				upperText = Locale.TryGet("battle_end_reward_title");
			}
			
			// Queues the chest-opening animation; it runs when OpenChest or Close starts the
			// queue.
			if (battleReward.chest != null)
			{
				_chestImage.gameObject.SetActive(true);
				var chestIconResource = ResourceStorage.Instance.Get<Sprite>(_logic.Defs.chests[battleReward.chest.id].icon);
				// The sprite is assigned through a callback once the resource delivers it.
				chestIconResource.GetAsset(s => _chestImage.sprite = s);

				var rewardTask = new OpenChestTask(_logic, _guiManager, _dataCenter);
				rewardTask.InitOpenChest(battleReward.chest.id);
				_rewardAnimationTasks.Add(rewardTask);

				// Each reward kind appends its own line under the reward title.
				upperText += "\n" + Locale.TryGet("battle_end_reward_chest");
			}

			if (battleReward.heroPart != null)
			{
				_heroPartContainer.gameObject.SetActive(true);
				var heroPartIcon = _heroPartPrefab.InstantiateInParent<Elements.HeroPartIcon>(_heroPartContainer, false);
				var iconName = _logic.Defs.heroes[battleReward.heroPart.heroId].smallIcon;
				heroPartIcon.SetIcon(iconName, battleReward.heroPart.amount);

				_rewardAnimationTasks.Add(new AddHeroPartsTask(_logic, _guiManager, _dataCenter, battleReward.heroPart, "battle reward"));

				upperText += "\n" + Locale.TryGet("battle_end_reward_heropart");
			}

			_chestUpperText.text = upperText;

			// The rating is shown with a plus sign in front.
			_ratingText.text = "+" + battleReward.rating;

			MusicSystem.Instance.PlayJingle("Audio/jingle_win");
			MusicSystem.Instance.PlayMusic(null);

			SetupFacebookButtonGlow();
			ExplicitShownEvent.Send(_explicitEventData);

			InitAdButton(true, losses, heroLosses);
		}

		/// <summary>
		/// If initAd is false, the ad button is hidden instead of a placement being requested.
		/// </summary>
		public void InitDefeat(Dictionary<int, int> losses, Dictionary<int, bool> heroLosses, Dictionary<int, SquadModel> squads, bool returnToMap = false, bool initAd=true)
		{
			// The victory objects are destroyed, so this instance stays a defeat dialog.
			foreach (var obj in _victoryObjects)
			{
				Destroy(obj);
			}
			
			InitCommon(losses, squads, returnToMap);

			_titleBackgroundImage.sprite = _titleSprites.GetSprite("defeat_center");
			foreach (var titleBackgroundTail in _titleBackgroundTails)
			{
				titleBackgroundTail.sprite = _titleSprites.GetSprite("defeat_tail");
			}
			_titleText.text = Locale.TryGet("battle_end_title_lose");
			_chestRewardObject.SetActive(false);
			
			
			MusicSystem.Instance.PlayJingle("Audio/jingle_loose");
			MusicSystem.Instance.PlayMusic(null);
			
			if(initAd)
				InitAdButton(false, losses, heroLosses);
			else
				_freeReinforceButton.SetActive(false);
		}

		/// <summary>
		/// Runs only when logged in to Facebook. For PvP wins the stored counter is read before it
		/// is incremented, so with _pvpGlowCount 5 the glow appears at counts 0, 5, 10: the first,
		/// sixth and eleventh win. NPC wins glow only on a first capture with a city name.
		/// </summary>
		private void SetupFacebookButtonGlow()
		{
			var isFbLoggedIn = SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook);
			if (!isFbLoggedIn)
				return;

			if (!_isNpc)
			{
				var victoryCount = PlayerPrefs.GetInt(_pvpVictoryCounterKey, 0);
				if (victoryCount%_pvpGlowCount == 0)
				{
					SetFacebookButtonGlowMaterial();
				}

				PlayerPrefs.SetInt(_pvpVictoryCounterKey, victoryCount + 1);
				PlayerPrefs.Save();
			}
			else
			{
				if (_firstCapture && !string.IsNullOrEmpty(_cityName))
				{
					SetFacebookButtonGlowMaterial();
				}
			}
		}

		private void SetFacebookButtonGlowMaterial()
		{
			// Re-reads the current material first, so sharing later restores whatever the button
			// had just before the glow.
			_defaultFacebookButtonMaterial = _facebookButton.image.material;
			_facebookButton.image.material = _facebookButtonGlow;
		}

		protected override void OnOpened()
		{
			base.OnOpened();
			
			// Reward icons are built on open rather than at init. Resources not in the player's
			// available set are skipped, and delays are staggered as with losses.
			if (_battleReward != null)
			{
				_rating.gameObject.SetActive(true);
				if (_battleReward.resources != null)
				{
					var availableResources = _dataCenter.PlayerModel.GetAvailableResources();
					var delay = 0.1f;
					foreach (var rewardPair in _battleReward.resources)
					{
						if (availableResources.Contains(rewardPair.Key))
						{
							var instance = _rewardItemPrefab.InstantiateInParent<Elements.BattleEndDialogIconCountItem>(_rewardItemContainer, false);
							instance.Init(_rewardSprites.GetSprite(rewardPair.Key), rewardPair.Value, delay);
							delay += 0.1f;
						}
					}
				}
			}
		}

		/// <summary>
		/// The reason is the first match in the order city, key, NPC, mine, otherwise player. For
		/// city and key the event is posted only on a first capture; for the rest it is always
		/// posted.
		/// </summary>
		private FacebookOpenGraph.ExplicitData CreateExplicitEventData()
		{
			var reason = FacebookOpenGraph.ExplicitData.BattleReasonType.player;
			var needPost = true;

			if (_cityName != null)
			{
				reason = FacebookOpenGraph.ExplicitData.BattleReasonType.city;
				needPost = _firstCapture;
			}
			else if (_keyName != null)
			{
				reason = FacebookOpenGraph.ExplicitData.BattleReasonType.key;
				needPost = _firstCapture;
			}
			else if (_isNpc)
			{
				reason = FacebookOpenGraph.ExplicitData.BattleReasonType.npc;
			}
			else if (_isMine)
			{
				reason = FacebookOpenGraph.ExplicitData.BattleReasonType.mine;
			}

			return new FacebookOpenGraph.ExplicitData()
			{
			    Reason = reason.ToString(),
				SkipEvent = !needPost
			};
		}

		/// <summary>
		/// Collects the losses into ad arguments. Unit losses keep their counts under the squad id,
		/// and each hero-loss entry becomes id_hero with value 1, whatever its bool. For example,
		/// losses {3:2, 4:0} and hero losses {7:true} give {"3":2, "7_hero":1}.
		/// </summary>
		public void InitAdButton(bool isWon, Dictionary<int, int> losses, Dictionary<int, bool> heroLosses)
		{
			//AdPlacementContext - here we store units losses and hero losses
			_adArgs = new Dictionary<string, int>((from p in losses where p.Value > 0 select p).ToDictionary(p=>p.Key.ToString(), p=>p.Value))
				.Union(
					(from p in heroLosses select p).ToDictionary(p => p.Key.ToString() + "_hero", p => 1)
				).ToDictionary(p=>p.Key, p=>p.Value);

			// Any entry, unit or hero, counts as a casualty and selects the with-casualty
			// placement.
			bool anyCasulty = (_adArgs.Count > 0);
			if (isWon)
			{
				//in battle we won what placement we should request from adsManager
				//AdPlacementContext include list of losses and hero losses in the battle.
				if(anyCasulty)
					_adPlacement = AdsManager.AdPlacements.WinWithCasualty;
				else
					_adPlacement = AdsManager.AdPlacements.WinNoCasualty;
			}
			else
			{
				//in battle we lose what placement we should request from adsManager
				//AdPlacementContext include list of losses and hero losses in the battle.
				if (anyCasulty)
					_adPlacement = AdsManager.AdPlacements.LoseWithCasualty;
				else
					_adPlacement = AdsManager.AdPlacements.LoseNoCasualty;
			}

			//get adPlacement data
			var adPlacement = AdsManager.Instance.getAvailablePlacement(_adPlacement);
			// Without an available placement the button is hidden and the ad arguments are
			// cleared.
			if (adPlacement == null)
			{
				_freeReinforceButton.SetActive(false);
				_adArgs = null;
				
				return; //no activoe ads
			}


			//correct btn pos - btn can have current pos or the center between close and ad btns!
			float halfDist;
			var center = _closeButton.transform.localPosition;
			var buttonReinforce = _freeReinforceButton.transform.localPosition;

			// Moves both buttons symmetrically by half the sum of their x positions. With close at
			// 0 and reinforce at 200, half is 100, so reinforce moves to 100 and close to -100. Z
			// is reset to 0.
			halfDist = (center.x + buttonReinforce.x) / 2;
			_freeReinforceButton.transform.localPosition = new Vector3(_closeButton.transform.localPosition.x + halfDist, _closeButton.transform.localPosition.y, 0f);
			_closeButton.transform.localPosition = new Vector3(_closeButton.transform.localPosition.x - 1.0f * halfDist, _closeButton.transform.localPosition.y, 0f);


			//change btn text by adPlacement data
			if (adPlacement.parameters.ContainsKey("btn_text1") && adPlacement.parameters.ContainsKey("btn_text2"))
			{
				// Text children are matched by the names text1 and text2; both localized strings
				// receive the reward count and resource as format arguments.
				var childs = _freeReinforceButton.GetComponentsInChildren<Text>();
				foreach (var child in childs)
				{
					if (child.name == "text1")
						child.text = Locale.TryGet(adPlacement.parameters["btn_text1"], adPlacement.rewardCount, adPlacement.rewardResource);
					if (child.name == "text2")
						child.text = Locale.TryGet(adPlacement.parameters["btn_text2"], adPlacement.rewardCount, adPlacement.rewardResource);
				}
			}
		}

		public void OnCloseButtonClick()
		{
			Close();
		}

		/// <summary>
		/// Closes first, which queues the close behind any pending rewards, then shows the video
		/// with the stored placement and loss arguments.
		/// </summary>
		public void OnFreeReinforceButtonClick()
		{
			Close();
			AdsManager.Instance.ShowVideoAd(_adPlacement, _adArgs);
		}




		/// <summary>
		/// The story description follows the same city, key and NPC priority as the event reason,
		/// but mine wins fall through to the player description.
		/// </summary>
		private void ShareBattleStory()
		{
			ReplayStoryData replayStoryData;
			var replayStoryDataProvider = new ReplayStoryDataProvider(_logic, evtedor.battle.State.instance, null);
			if (_cityName != null)
			{
				replayStoryData = replayStoryDataProvider.GenerateCityDesc(_cityName);
			}
			else if (_keyName != null)
			{
				replayStoryData = replayStoryDataProvider.GenerateKeyDesc(_keyName);
			}
			else if (_isNpc)
			{
				replayStoryData = replayStoryDataProvider.GenerateNpcDesc();
			}
			else
			{
				replayStoryData = replayStoryDataProvider.GeneratePlayerDesc(true);
			}
			
			FacebookOpenGraph.PostReplayStory(
				replayStoryData.ActionName,
				replayStoryData.ObjectName,
				replayStoryData.Title,
				replayStoryData.Description,
				replayStoryData.Icon,
				"default_attack",
				_battleId,
				_attackerName,
				_explicitEventData,
				_facebookPostText.text,
				s =>
				{
				    // The share button is disabled only when the post reaches the
				    // awaiting-response state; other states leave it usable.
				    if (s != FacebookOpenGraph.PostingState.PostedAwaitingResponse)
				        return;
					var disabler = _facebookButton.GetComponent<ButtonDisabler>();
					if (disabler != null)
					{
						disabler.Disable();
					}
				});

			// The glow is removed as soon as sharing starts, without waiting for the post result.
			_facebookButton.image.material = _defaultFacebookButtonMaterial;
		}

		/// <summary>
		/// Does not close at once: appends a CloseTask after any queued reward animations and
		/// starts the queue, which calls DoClose when it reaches that task.
		/// </summary>
		public override void Close()
		{
			_rewardAnimationTasks.Add(new CloseTask(this));
			_rewardAnimationTasks.Start();
		}

		private string GetFormattedMultiplierText(float multiplier)
		{
			// Optional digits drop trailing zeros, and the point is swapped for a comma: 1.5 gives
			// x1,5, 2.0 gives x2 and 0.5 gives x,5.
			return string.Format("x{0:##.##}", multiplier).Replace('.', ',');
		}

		private void DoClose()
		{
			if (OnOkCallback != null)
			    OnOkCallback();
            
            base.Close();
		}

		/// <summary>
		/// Swaps the chest block for the no-chest text and starts the queue, so the chest and
		/// hero-part tasks play without closing the dialog.
		/// </summary>
		public void OpenChest()
		{
			_chestRewardObject.SetActive(false);
			_noChestText.gameObject.SetActive(true);
            _rewardAnimationTasks.Start();
		}

		/// <summary>
		/// Clears pending tasks and drops the callback, so a disposed dialog does not fire
		/// OnOkCallback.
		/// </summary>
		public override void Dispose()
		{
			_facebookButton.Dispose();
			OnOkCallback = null;
            _rewardAnimationTasks.Clear();
            base.Dispose();
        }
	}
}
