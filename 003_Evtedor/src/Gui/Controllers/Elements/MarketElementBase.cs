/*
 * Shared base for market tiles: it keeps the GUI manager, runs the show animation and sets the
 * status icon. Subclasses supply the item's name and market type, which the base passes to the
 * market manager of the main screen.
 */
using System;
using Evtedor.Models;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class MarketElementBase : MonoBehaviour
	{
		protected GuiManager _guiManager;

		[SerializeField]
		protected SpritesMap _icons;
		[SerializeField]
		protected Image _statusIcon;
		[SerializeField]
		protected GentleAnimation _animation;
		[SerializeField]
		protected CanvasGroup _canvasGroup;

		public void Init(GuiManager guiManager)
		{
			_guiManager = guiManager;
		}

		public void PrepareToShowAnimation()
		{
			_canvasGroup.alpha = 0;
		}

		/// <summary>
		/// onFinish runs once the animation reports the given percent played, so callers can start
		/// the next tile before this one ends.
		/// </summary>
		public void PlayShowAnimation(Action onFinish, float percent)
		{
			_animation.SetOnPercentPlayed(s =>
			{
				onFinish();
			},
			percent);

			_animation.Play("MarketItemShow");
		}

		protected virtual string GetMarketManagerName()
		{
			return null;
		}

		protected virtual MarketType GetMarketManagerType()
		{
			return MarketType.None;
		}

		/// <summary>
		/// Limited time takes priority over new; when neither applies, the icon is hidden. If the
		/// main screen or its manager is missing, the icon is left as it is.
		/// </summary>
		protected virtual void UpdateStatusIcon()
		{
			MarketManager marketManager = null;
			_guiManager.TryGet<ScreenMain>(screen => marketManager = screen.MarketManager);
			if (marketManager == null)
			{
				return;
			}

			if (marketManager.IsItemLimitedTime(GetMarketManagerType(), GetMarketManagerName()))
			{
				_statusIcon.enabled = true;
				_statusIcon.sprite = _icons.GetSprite("status_limited");
				return;
			}

			if (marketManager.IsItemNew(GetMarketManagerType(), GetMarketManagerName()))
			{
				_statusIcon.enabled = true;
				_statusIcon.sprite = _icons.GetSprite("status_new");
				return;
			}

			_statusIcon.enabled = false;
		}

		public void UpdateContent()
		{
			UpdateStatusIcon();
		}
	}
}
