/*
 * Shows a clearable obstacle. On selection it works out why clearing is blocked (headquarters
 * level first, then player level) and grays the Clear button. Clicking Clear shows that reason or,
 * if the first reward resource would overflow storage, warns first, then asks for confirmation
 * with the gold cost. Confirming spends through ResourceSpendTool, plays collect effects and
 * sound, and clears the model. Tapping spawns a temporary copy that plays the select animation
 * while this view's renderer is hidden, and the copy is destroyed when the animation ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Evtedor.Gui.Controllers;
using Assets.Scripts.Evtedor.Views;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Evtedor.Views
{
	public class ObstacleView : MapItemView<ObstacleModel>
	{
		private string _clearDisabledReason;

		public event Action OnObjectLoadedAction;
		/// <summary>
		/// False on tap copies, so a copy never spawns copies of its own.
		/// </summary>
		public bool IsTapable = true;

		/// <summary>
		/// Non-null while a tap animation is running, which blocks new taps until PlanDestroy's
		/// callback clears it.
		/// </summary>
		private ObstacleView _tapObstacleCopy;

		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{
			base.AddMenuButtons(buttons);

			buttons.Remove(CanvasButtonType.Info);

			if (_model.State.stateId == "idle")
			{
				// The indexer replaces any existing Clear entry where Add would throw.
				buttons[CanvasButtonType.Clear] = OnClearClicked;
			}
		}

		public override void SwitchState(bool clear = false)
		{
			base.SwitchState(clear);

			if (IsThisSelected)
			{
				_clearDisabledReason = null;
				RestrictionFlags missingFlags;
				if (!_dataCenter.RestrictionManager.IsRestrictionSatisfied(_model.LevelDef.clear.restriction, out missingFlags))
				{
					if ((missingFlags & RestrictionFlags.HeadquartersLevel) != 0)
					{
						// Restriction levels are zero-based, so a stored headquarters level of 4
						// is shown as 5.
						_clearDisabledReason = Locale.TryGet("need_to_upgrade_headquarters", _model.LevelDef.clear.restriction.headquarterLevel.Value + 1);
					}
					else if ((missingFlags & RestrictionFlags.PlayerLevel) != 0)
					{
						_clearDisabledReason = Locale.TryGet("need_player_level", _model.LevelDef.clear.restriction.playerLevel.Value + 1);
					}
				}
				_menuManager.GrayOutButton(CanvasButtonType.Clear, _clearDisabledReason != null);
			}
		}

		private void OnClearClicked()
		{
			if (_clearDisabledReason != null)
			{
				_guiManager.ShowAlert(_clearDisabledReason.Replace("\n", " "));
			}
			else
			{
				// Only the first reward entry is checked; for example 900 held + 200 reward
				// against a 1000 capacity gives 1100, which shows the overflow dialog, and the
				// confirmation follows after OK.
				PlayerResources reward = PlayerResources.Create(_model.LevelDef.clear.reward);
				string rewardResource = _model.LevelDef.clear.reward.First().Key;
				int rewardAmount = reward[rewardResource];
				int playerResCapacity = _dataCenter.PlayerModel.GetCapacity(rewardResource);
				if (_dataCenter.PlayerModel.GetResource(rewardResource) + rewardAmount > playerResCapacity)
				{
					var dialog = _guiManager.Show<SimpleDialog>();
					dialog.InitOkDialog("obstacle_reward_storage_overflow_title",
						Locale.TryGet("obstacle_reward_storage_overflow_text", Locale.TryGet(rewardResource)), "ok_button");
					dialog.OnOkCallback += OnOverflowConfirmed;
				}
				else
				{
					OnOverflowConfirmed();
				}
			}
		}

		private void OnOverflowConfirmed()
		{
			PlayerResources cost = PlayerResources.Create(_model.LevelDef.clear.cost);
			int goldCost = cost.GetResource("gold");
			var dialog = _guiManager.Show<SimpleDialog>();
			dialog.InitOkDialog("obstacle_clear_confirm_title", "obstacle_clear_confirm_text", goldCost.ToString());
			dialog.InitResView(PlayerResources.Create(_model.LevelDef.clear.reward), "gold");

			dialog.OnOkCallback += () =>
			{
				// The spend callback gets whether resources were enough; Clear receives the
				// negation.
				ResourceSpendTool.Process(cost, this._guiManager, this._dataCenter.PlayerModel.GetResourcesCost,
					this._dataCenter.PlayerModel.Resources, (bool enough, bool builders) =>
					{
						KeyValuePair<string, int> reward = _model.LevelDef.clear.reward.First();
						CreateEffect(EffectType.GrabResource, null);
						CreateEffect(EffectType.GrabResourceGui, (GameObject go) =>
						{
							Vector3 worldPosition = go.transform.position;
							TopCanvas topCanvas = FindObjectOfType<TopCanvas>();
							GrabResourceGuiEffect resEffect = go.GetComponent<GrabResourceGuiEffect>();
							resEffect.transform.InitializeParent(topCanvas.transform);
							resEffect.Init(reward.Key, "+" + reward.Value);
							Vector2 viewportPoint = CameraManager.Instance.ActiveCamera.WorldToViewportPoint(worldPosition);
							viewportPoint.Scale(topCanvas.CanvasRect.size);
							(resEffect.transform as RectTransform).anchoredPosition = viewportPoint;
						});
						Elravan.Audio.AudioSystem.Instance.PlaySound("sound_collect_" + reward.Key);

						_model.Clear(!enough);
					});
			};
		}

		public override void AddBoostedEffect(string[] stats)
		{
		}

		public override void RemoveBoostedEffect()
		{
		}

		protected override string GetObjectLevelText()
		{
			return string.Empty;
		}

		public override void OnPointerUp(BaseEventData eventData)
		{
			if (!IsTapable || _tapObstacleCopy != null)
				return;

			base.OnPointerUp(eventData);
			// Without a select animation there is no duration for the copy, so only a warning is
			// logged.
			if (Settings.SelectAnimation == null)
			{
				Debug.LogWarning("no select animation for obstacle " + _model.DefId);
				return;
			}
			this._tapObstacleCopy = _dataCenter.MapView.CreateMapItemView(_model) as ObstacleView;
			_tapObstacleCopy.transform.position = this.gameObject.transform.position;
			_tapObstacleCopy.name = "TapObstacleCopy";
			_tapObstacleCopy.IsTapable = false;
			// The original is hidden while the copy animates in its place and is shown again when
			// the copy is destroyed.
			_renderHelper.SetActiveRendererObject(false);
			_tapObstacleCopy.OnObjectLoadedAction += () =>
			{
				_tapObstacleCopy.PlaySelectedAnimation();
			};
			_tapObstacleCopy.PlanDestroy(Settings.SelectAnimation.length, () =>
			{
				_tapObstacleCopy = null;
				_renderHelper.SetActiveRendererObject(true);
			});
		}

		protected override void OnObjectLoaded(UnityEngine.Object obj)
		{
			base.OnObjectLoaded(obj);

			if (OnObjectLoadedAction != null)
			{
				OnObjectLoadedAction();
			}
		}

		public void PlanDestroy(float delay, Action onDone)
		{
			StartCoroutine(DestroyTimer(delay, onDone));
		}

		private IEnumerator DestroyTimer(float delay, Action onDone)
		{
			yield return new WaitForSeconds(delay);
			UnityEngine.Object.Destroy(gameObject);
			// UnityEngine.Object.Destroy takes effect at the end of the frame, so this callback
			// still runs.
			onDone();
		}
	}
}
