/*
 * Carousel row for the speedup ranking. It shows the place number and icon, the placement change,
 * the name, the weekly speedup total as a duration, and a highlighted background for the local
 * player. InitEnvironment must run before Init, because Init uses the sprites map and the shared
 * logic. Data keeps the pair last passed to Init, and Clear and Destroy do nothing.
 */
using System;
using Evtedor.Clans.Data;
using Evtedor.Gui.Carousel;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers {
	public class SpeedupTopElement : MonoBehaviour, ICarouselItem<Elravan.Common.Pair<ClanSpeedupMemberData, int>> {
		[SerializeField] private Image _back;
		[SerializeField] private Text _placeText;
		[SerializeField] private Image _placeImage;
		[SerializeField] private PlacementChangeItem _placeChange;
		[SerializeField] private Text _nameText;
		[SerializeField] private Text _valueText;
		private ISharedLogic _logic;
		private SpritesMap _spritesMap;

		public Elravan.Common.Pair<ClanSpeedupMemberData, int> Data {
			get;
			private set;
		}

		public RectTransform Rect {
			get {
				return transform as RectTransform;
			}
		}

		public void	Init(Elravan.Common.Pair<ClanSpeedupMemberData, int> data) {
			this.Data = data;
			ClanSpeedupMemberData mData = data.Key;
			int place = data.Value;
			_placeText.text = place.ToString ();
			_placeChange.Init (mData.TopPlacementChange, false, mData.NewInTop);
			// Places 1 to 3 get the sprites "place1" to "place3", and every later place shares
			// "place".
			_placeImage.sprite = _spritesMap.GetSprite (place >= 4 ? "place" : "place" + place);
			_placeImage.SetNativeSize ();
			_nameText.text = mData.Name;
			// The weekly speedup amount is formatted as a duration in milliseconds by
			// MsToFormatedString, with both flags false.
			_valueText.text = Converter.MsToFormatedString(mData.WeekSpeedupAmount, false, false);
			// The background is "back_selected" only when the row belongs to the local player.
			_back.sprite = _spritesMap.GetSprite (mData.UserId != _logic.Data.self.userId ? "back_normal" : "back_selected");
		}

		public void	Clear () {
		}

		public void Destroy () {
		}

		public void	InitEnvironment (ISharedLogic logic, SpritesMap spritesMap) {
			_logic = logic;
			_spritesMap = spritesMap;
		}
	}
}
