using Evtedor.SharedLogic;
using Evtedor.Social.SocialButtonClickHandlers;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	/// <summary>
	/// The Facebook invite or share button: a click goes to its handler. ForceDisable (set while
	/// the tutorial runs) keeps it from acting.
	/// </summary>
	public class FacebookButton : Button
	{
		public static bool ForceDisable;

		private ISocialButtonClickHandler _handler;

		public void InitInvite(ISharedLogic logic, ISocialButtonClickHandler handler = null)
		{
			SetHandler(handler);
		}

		public void InitShare(ISharedLogic logic, ISocialButtonClickHandler handler)
		{
			SetHandler(handler);
		}

		private void SetHandler(ISocialButtonClickHandler handler)
		{
			Dispose();
			_handler = handler;
			onClick.AddListener(OnClicked);
		}

		private void OnClicked()
		{
			if (!ForceDisable && _handler != null)
			{
				_handler.Handle();
			}
		}

		/// <summary>Drops the handler and releases what it holds.</summary>
		public void Dispose()
		{
			onClick.RemoveListener(OnClicked);
			if (_handler != null)
			{
				_handler.Dispose();
				_handler = null;
			}
		}
	}
}
