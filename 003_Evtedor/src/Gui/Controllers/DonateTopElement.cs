/*
 * Fills one row of the donation ranking with the place number and icon, the placement change, the
 * name, the donation level, the weekly donation exp, and a highlighted background when the row
 * belongs to the local player.
 */
using Evtedor.Clans.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers {
	public class DonateTopElement : MonoBehaviour {
		[SerializeField] private Image _back;
		[SerializeField] private Text _placeText;
		[SerializeField] private Image _placeImage;
		[SerializeField] private PlacementChangeItem _placeChange;
		[SerializeField] private Text _nameText;
		[SerializeField] private Text _levelText;
		[SerializeField] private Text _expText;
		private ISharedLogic _logic;
		private SpritesMap _spritesMap;

		public void	Init(ClanDonateMemberData data, int place, ISharedLogic logic, SpritesMap spritesMap) {
			_logic = logic;
			_spritesMap = spritesMap;

			_placeText.text = place.ToString ();
			_placeChange.Init (data.TopPlacementChange, false, data.NewInTop);
			// Places 1 to 3 use their own sprites, "place1" to "place3". Place 4 and every later
			// place share "place", so place 7 shows "place".
			_placeImage.sprite = _spritesMap.GetSprite (place >= 4 ? "place" : "place" + place);
			_placeImage.SetNativeSize ();
			_nameText.text = data.Name;
			// The shown level is one above the result of ClanDonateExpToLevel, so a result of 0 is
			// shown as 1.
			_levelText.text = (_logic.Queries.ClanDonateExpToLevel(data.ClanDonateExp) + 1).ToString();
			_expText.text = Formatter.SplitNumber(data.WeekDonateExp);
			// The background is "back_selected" only when the row's user id equals the local
			// player's id.
			_back.sprite = _spritesMap.GetSprite (data.UserId != _logic.Data.self.userId ? "back_normal" : "back_selected");
		}
	}
}
