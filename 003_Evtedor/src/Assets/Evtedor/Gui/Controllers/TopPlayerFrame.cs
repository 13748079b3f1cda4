/*
 * Fills one row of a player top list from a TopPlayerGameData: name, level, rating, place, place
 * badge, background, flag and an avatar downloaded from the player's picture URL. InitEnvironment
 * must run before Init, because Init throws when the shared logic or GUI manager is missing. The
 * avatar download runs through a RawLoader whose callbacks clear _iconLoader. Clear and OnDestroy
 * close a loader that is still pending, and Clear also restores the default avatar. When the
 * player's map differs from the viewer's primary and currently loaded maps, the help tooltip
 * offers a visit button that closes the top dialog and opens a map preview.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Network;
using Evtedor.SharedLogic;
using Elravan.Resources;
using Elravan.Common.Resources;
using Elravan.Locale;
using Evtedor.Gui.Data;
using Evtedor.Gui.Controllers;
using Evtedor.Social;
using Evtedor;
using Evtedor.Gui;
using Elravan.Network.WebRequestBridge;
using Assets.Scripts.Evtedor.Social;

namespace Assets.Evtedor.Gui.Controllers
{
	public class TopPlayerFrame : MonoBehaviour, ICarouselItem<TopPlayerGameData>
	{
		[SerializeField] private Text _nameText;
		[SerializeField] private Text _ratingText;
		[SerializeField] private Text _levelText;
		[SerializeField] private Text _placeText;
		[SerializeField] private Image _iconImage;
		[SerializeField] private Image _placeImage;
		[SerializeField] private PlacementChangeItem _placeChange;
		[SerializeField] private Image _background;
		[SerializeField] private SpritesMap _spritesMap;
		[SerializeField] private ButtonHelpTooltip _buttonHelpTooltip;
		[SerializeField] private Image _flag;
		
		/// <summary>
		/// When false, Init hides the placement-change widget instead of filling it.
		/// </summary>
		private bool _showRatingChange;
		private TopPlayerGameData _data;
		private RawLoader _iconLoader;
		private ISharedLogic _sharedLogic;
		private GuiManager _guiManager;
		
		public TopPlayerGameData Data { get { return _data; } }
		public RectTransform Rect { get { return this.transform as RectTransform; } }

		public void Clear()
		{
			StopIconLoader();
			
			_iconImage.sprite = _spritesMap["default_player"];
		}

		public void Destroy ()
		{
		}

		public void InitEnvironment(ISharedLogic sharedLogic, GuiManager guiManager, bool showRatingChange) 
		{
			_sharedLogic = sharedLogic;
			_guiManager = guiManager;
			_showRatingChange = showRatingChange;
		}
		
		public void Init (TopPlayerGameData data)
		{
			if (data == null)
				throw new ArgumentNullException("data");
			
			if (_sharedLogic == null)
				throw new Exception("SharedLogic should be initialized before init");

			if (_guiManager == null)
				throw new Exception("GuiManager should be initialized before init");
			
			_data = data;

			_nameText.text = _data.PlayerData.Name;
			// The level is shown one higher than the stored value, so a stored 0 displays as 1.
			_levelText.text = (_data.PlayerData.Level + 1).ToString();
			_ratingText.text = _data.PlayerData.Rating.ToString();
			_placeText.text = _data.Place.ToString();

			// Without a picture URL no request is made, and the icon keeps its current sprite,
			// such as the default one set by Clear.
			if (_data.PlayerData.PictureUrl != null)
			{
				var webRequest = WebRequestFactory.Instance.CreateWebRequest(_data.PlayerData.PictureUrl, RequestType.GET);
				_iconLoader = new RawLoader("icon");
				_iconLoader.Error += OnIconLoadError;
				_iconLoader.Complete += OnIconLoadDone;
				_iconLoader.Load(webRequest);
			}

			if (_showRatingChange)
				_placeChange.Init(_data.PlayerData.TopPlacementChange, false, _data.PlayerData.NewInTop);
			else
				_placeChange.Hide();

			// Places 1 to 3 each get their own sprite, so place 2 uses "place2", while every place
			// of 4 or more shares "place".
			_placeImage.sprite = _spritesMap.GetSprite(_data.Place < 4 ? "place" + _data.Place : "place");
			_placeImage.SetNativeSize();

			// The viewer's own row gets a distinct background, chosen by comparing user ids.
			_background.sprite = _spritesMap[_data.PlayerData.UserId == _sharedLogic.Data.self.userId ? "self_back" : "other_back"];

			var flagId = data.PlayerData.FlagId;

			// For the viewer's own row, the flag comes from the live self data rather than the
			// list entry, so it matches the current player data.
			if(data.PlayerData.UserId == _sharedLogic.Data.self.userId)
				flagId = _sharedLogic.Data.self.player.flagId;

			if(flagId != null)
			{
				var flagDef = _sharedLogic.Defs.flags[flagId];
				var flagIcon = ResourceStorage.Instance.Get<Sprite>(flagDef.icon);

				// The sprite is set whenever the resource callback fires, while the flag object is
				// activated straight away.
				flagIcon.GetAsset((icon) =>
				{ 
					_flag.sprite = icon;
				});

				_flag.gameObject.SetActive(true);
			}
			else
			{
				_flag.gameObject.SetActive (false);
			}

			// No visit option is offered when the player has no map, or when the map is the
			// viewer's primary map or the one currently loaded.
			if (string.IsNullOrEmpty(_data.PlayerData.MapId) || _data.PlayerData.MapId == _sharedLogic.Data.self.primaryMap || _data.PlayerData.MapId == _sharedLogic.Data.map.id)
			{
				_buttonHelpTooltip.enabled = false;
			}
			else
			{
				_buttonHelpTooltip.enabled = true;
				_buttonHelpTooltip.OnTooltipCreated += (tooltip) =>
				{	
					var tooltipBehaviour = tooltip.GetTooltipBehaviour<HelpTooltipButton>();

					var entries = new List<ButtonCallbackEntry>();
					entries.Add(new ButtonCallbackEntry(Locale.TryGet("visit_player_button_text"), VisitPlayer));

					tooltipBehaviour.Init(entries);
				};
			}
		}

		void VisitPlayer() 
		{
			if (string.IsNullOrEmpty(_data.PlayerData.MapId)) 
			{
				return;
			}

			_buttonHelpTooltip.Close();

			_guiManager.TryGet<TopDialog>().Close();
			global::Evtedor.GameStateManager.MapVisitPreview(_data.PlayerData.MapId);
		}

		public void OnDestroy()
		{
			StopIconLoader();
		}

		private void StopIconLoader()
		{
			if (_iconLoader != null)
				_iconLoader.Close();
			
			_iconLoader = null;
		}

		private void OnIconLoadDone(RequestLoader result)
		{
			// Unity's == treats a destroyed component as null, so a download that finishes after
			// the row is gone is ignored.
			if (_iconImage == null)
				return;

			_iconLoader = null;
			
			// LoadImage replaces the 50x50 starting size with the decoded image's own size, so the
			// sprite rect uses the texture's final width and height.
			var texture = new Texture2D(50, 50);
			texture.LoadImage(result.Bytes);
			
			_iconImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f,0.5f));
		}

		private void OnIconLoadError(RequestLoader result)
		{
			Debug.LogWarning ("OnIconLoadError");
			// On error the loader is dropped and the current sprite stays in place.
			_iconLoader = null;
		}
	}
}
