/*
 * Fills the detail panel for offer and chest inbox messages with the title, the start and end
 * dates, the description, a loaded icon and a countdown to the message's end. The countdown is
 * refreshed through a Timer that is created in Init and destroyed in OnDisable, and it closes the
 * inbox window once the end is reached. OnGoTo opens the matching offer dialog or market screen
 * and then closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common;
using Elravan.Locale;
using Locale = Elravan.Locale.Locale;

using Evtedor.Common;
using Evtedor.Utils;

using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers
{
	public class InboxBodyCommon : MonoBehaviour
	{
		[SerializeField]
		private Text _title = null;
		[SerializeField]
		private Text _periodText = null;
		[SerializeField]
		private Text _periodValue = null;
		[SerializeField]
		private Text _bodyText = null;
		[SerializeField]
		private Text _timerText = null;
		[SerializeField]
		private Image _image = null;

		private InboxMessage _inboxItemData;

		private GuiManager _guiManager;
		private DataCenter _dataCenter;
		private InboxWindow _inboxWindow;
		private TimeProvider _timeProvider;


		private Timer _timer;

		public void Init(GuiManager guiManager, InboxMessage inboxItemData, DataCenter dataCenter, TimeProvider timeProvider, InboxWindow inboxWindow)
		{
			_timeProvider = timeProvider;
			_inboxItemData = inboxItemData;
			_guiManager = guiManager;
			_dataCenter = dataCenter;
			_inboxWindow = inboxWindow;

			_title.text = Locale.TryGet(_inboxItemData.title);

			// The end time is the start plus the duration, with both values cast to long before
			// they are added.
			System.DateTime st = Converter.GetDateTimeFromUnixTime((long)_inboxItemData.time);
			System.DateTime finish = Converter.GetDateTimeFromUnixTime((long)_inboxItemData.time + (long)_inboxItemData.duration);

			// Both dates are shown as day/month/year without zero padding.
			_periodValue.text = string.Format("{0}/{1}/{2} - {3}/{4}/{5}", st.Day, st.Month, st.Year, finish.Day, finish.Month, finish.Year);
			_bodyText.text = "\n" + Locale.TryGet(_inboxItemData.description);

			_dataCenter.InboxModel.TryLoadSpriteToImage(_inboxItemData.iconUrl, _image);

			// UpdateTimer is called once directly so that the timer text is filled before the
			// Timer first runs.
			UpdateTimer();
			_timer = Timer.Create(1f, UpdateTimer, true);
		}

    	void OnDisable()
    	{
    		// InboxWindow deactivates a body before initializing it again, so releasing the timer
    		// here stops a reused body from keeping its previous timer.
    		Timer.DestroyTimer(ref _timer);
    	}

		public void OnGoTo()
		{
			if(_inboxItemData.type == "offer")
			{
				_guiManager.Show<OfferDialog>().InitGlobal();
			}
			else if(_inboxItemData.type == "chest")
			{
				// A chest message with a typeValueId opens the market on that id. Otherwise the
				// market opens on the generic "chest" section.
				if(_inboxItemData.typeValueId != null)
				{
					_guiManager.TryGetOrCreate<ScreenMarket>().Init(MarketType.Premium, _inboxItemData.typeValueId, false, true);
				}
				else
				{
					_guiManager.TryGetOrCreate<ScreenMarket>().Init(MarketType.Premium, "chest", true, false);
				}

			}
			
			_inboxWindow.Close();
		}

		private void UpdateTimer()
		{
			// The remaining time is the end time minus the provider's current time. For example,
			// time 1000, duration 500 and now 1200 give 300. A result of zero or less closes the
			// window.
			long dif = (long)_inboxItemData.time + (long)_inboxItemData.duration - _timeProvider.GetTime();
			if(dif > 0)
			{
				_timerText.text = Converter.MsToFormatedString(dif);
			}
			else
			{
				_inboxWindow.Close();
			}
		}
	}
}
