/*
 * Shows one reward bracket of the tournament rating: its position range, an optional promotion
 * league icon, an optional real amount and an optional chest icon. The chest icon resource is kept
 * so Dispose can release it; TopDialogTournamentRating calls Dispose before destroying the
 * element.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Utils;
using Evtedor.Gui;
using Elravan.Resources;
using Elravan.Locale;
using Elravan.Common.Resources;
using Evtedor.SharedLogic;

namespace Evtedor.Gui.Controllers.TopDialogElements
{
	public class TopDialogTournamentRatingRewardElement : MonoBehaviour, IDisposable
	{
		[SerializeField] private Sprite[] _backgroundSprites;			
		[SerializeField] private Image _background;
		[SerializeField] private Text _positionText;

		[SerializeField] private RectTransform _container;

		[SerializeField] private GameObject _promoteObject;
		[SerializeField] private Image _promoteImage;

		[SerializeField] private GameObject _chestObject;
		[SerializeField] private Image _chestImage;

		[SerializeField] private GameObject _realObject;
		[SerializeField] private Text _realAmountText;

		private IResource<Sprite> _chestIconLoader;
		
		public void Init(lanvetor.evtedor.defData.DefData defs, Elravan.Common.TimeProvider timeProvider, int idx, int minPos, int maxPos, lanvetor.evtedor.defData.TournamentLeagueRewardDef reward, Sprite promoteLeagueIcon)
		{
			// The bracket index picks the background, and indices past the array reuse the last
			// sprite.
			_background.sprite = _backgroundSprites.GetByIndexOrLast(idx);

			// Positions arrive zero-based, so a bracket of 2..4 passes 3 and 5 to the locale text.
			if (minPos == maxPos)
				_positionText.text = Locale.TryGet("tournament_rating_reward_position_norange", minPos + 1);
			else
				_positionText.text = Locale.TryGet("tournament_rating_reward_position", minPos + 1, maxPos + 1);

			if (promoteLeagueIcon != null) 
			{
				_promoteObject.SetActive(true);
				_promoteImage.sprite = promoteLeagueIcon;
			}

			if (reward.real != null)
			{
				_realObject.SetActive(true);
				_realAmountText.text = reward.real.Value.ToString();
			}

			if(reward.chestId != null) 
			{
				_chestObject.SetActive(true);

				var chestDef = defs.chests[reward.chestId];
				var chestIcon = chestDef.icon;

				// A limited chest that is not available at the current time shows the icon of the
				// tournament's backup chest instead.
				if(chestDef.limited != null && !chestDef.limited.IsAvailable(timeProvider.GetTime()))
				{
					chestIcon = defs.chests[defs.tournament.rewardSettings.backupChestId].icon;
				}

				_chestIconLoader = ResourceStorage.Instance.Get<Sprite> (chestIcon);
				_chestIconLoader.GetAsset (sprite => _chestImage.sprite = sprite);
			}
		}

		public void Dispose()
		{
			if(_chestIconLoader != null)
				_chestIconLoader.Dispose ();
		}
	}
}
