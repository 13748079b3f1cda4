/*
 * Holds one back button entry configured in the inspector: its type, sprite and locale key.
 * OnClicked sends the game to the state that matches the type.
 */
namespace Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens
{
	using Elravan.Locale;
	using UnityEngine;

	[System.Serializable]
	public class LocalScreenBackButtonSetting
	{
		[SerializeField]
		public BackButtonType type;
		[SerializeField]
		public Sprite sprite;
		[SerializeField]
		public string localeKey;

		public void OnClicked()
		{
			switch (this.type)
			{
				case BackButtonType.Home:
					global::Evtedor.GameStateManager.ReturnHome();
					break;
				case BackButtonType.GlobalMap:
					global::Evtedor.GameStateManager.OpenGlobalMap();
					break;
				case BackButtonType.Carrier:
					global::Evtedor.GameStateManager.GoToOurCarrier(null);
					break;
				case BackButtonType.ClanWar:
					global::Evtedor.GameStateManager.OpenClanGlobalMap();
					break;
				default:
					// A type that has no case here, such as one set in the inspector, throws when
					// the button is clicked.
					throw new System.NotImplementedException();
			}
		}
	}
}
