/*
 * Represents one row in the inbox list, showing an icon chosen by message type, the localized
 * title and the start date. A tap is reported to the InboxWindow, which calls Select and Unselect
 * to swap the background sprites, title colour and time background. Unselected rows whose message
 * is not marked as viewed also get a glow material.
 */
using UnityEngine;
using UnityEngine.UI;
using Elravan.Locale;
using Locale = Elravan.Locale.Locale;

using Evtedor.Utils;

using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers
{
    public class InboxListItem : MonoBehaviour
    {
		[SerializeField]
		private Image _icon = null;
		[SerializeField]
		private Text _title = null;
		[SerializeField]
		private Text _date = null;

		[SerializeField]
		private Image _back = null;
		[SerializeField]
		private Image _timeBack = null;
		[SerializeField]
		private Sprite _backUnselected = null;
		[SerializeField]
		private Sprite _backSelected = null;

		[SerializeField]
		private Color _textUnselected;
		[SerializeField]
		private Color _textSelected;

		[SerializeField]
		private Sprite _timeBackUnselected = null;
		[SerializeField]
		private Sprite _timeBackSelected = null;

		[SerializeField]
		private SpritesMap _spritesMap = null;

		private InboxWindow _inboxWindow;

		public InboxMessage InboxItemData
		{
			get;
			private set;
		}

		public void Init(InboxWindow inboxWindow, InboxMessage inboxItemData)
		{
			_inboxWindow = inboxWindow;

			InboxItemData = inboxItemData;

			// Any type other than offer, chest, message or null leaves iconName null when the
			// sprite map is queried.
			string iconName = null;
			if(InboxItemData.type == "offer")
			{
				iconName = "globalOffer";
			}
			else if(InboxItemData.type == "chest")
			{
				iconName = "limitedChest";
			}
			else if(InboxItemData.type == "message" || InboxItemData.type == null)
			{
				iconName = "inboxMessage";
			}
			_icon.sprite = _spritesMap.GetSprite(iconName);

			_title.text = Locale.TryGet(InboxItemData.title);

			System.DateTime st = Converter.GetDateTimeFromUnixTime((long)InboxItemData.time);
			_date.text = string.Format("{0}/{1}/{2}", st.Day, st.Month, st.Year);

			Unselect();
		}

		public void Unselect()
		{
			_back.sprite = _backUnselected;
			_title.color = _textUnselected;

			_timeBack.sprite = _timeBackUnselected;

			// Anything not equal to true counts as unviewed here. Unselect only adds the glow and
			// never removes it, so a viewed row keeps whatever material it already has, which
			// Select sets to null.
			if(InboxItemData.viewed != true)
			{
				var mat = Resources.Load<Material>("Materials/RewardButtonGlow");
				_back.material = mat;
			}

		}

		public void Select()
		{
			_back.sprite = _backSelected;
			_title.color = _textSelected;

			_timeBack.sprite = _timeBackSelected;

			_back.material = null;
		}

		public void OnTap()
		{
			// The window, not the row, decides which row is highlighted and which body is shown.
			_inboxWindow.Select(this);
		}
    }
}
