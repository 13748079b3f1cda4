/*
 * Sets up a back button on preview screens from a shared settings prefab. GetFromGameState picks
 * the button type from the current game state. Init then applies that type's sprite, localized
 * label and click action, loading the settings prefab once per button.
 */
namespace Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens
{
	using Elravan.Locale;
	using Elravan.Resources;
	using UnityEngine;
	using UnityEngine.UI;

	public class LocalScreenBackButton : global::Evtedor.Tutorial.SpecialButton
	{
		private const string _settingsPrefabName = "Gui/BackButtonSettings";
		[SerializeField]
		public Text label;
		private LocalScreenBackButtonSettings _settings;

		/// <summary>
		/// When both flags are set, Carrier wins over ClanWar, and when neither is set the result
		/// is Home.
		/// </summary>
		public static BackButtonType GetFromGameState()
		{
			BackButtonType result = BackButtonType.Home;
			if (global::Evtedor.GameStateManager.GameState.IsOurCarrier)
			{
				result = BackButtonType.Carrier;
			}
			else if (global::Evtedor.GameStateManager.GameState.IsClanGlobalMap)
			{
				result = BackButtonType.ClanWar;
			}
			return result;
		}

		public void Init(BackButtonType type)
		{
			if (this._settings == null)
			{
				// Instantiated as a child of this button on the first Init only; later Init calls
				// reuse the same settings object.
				this._settings = ResourceStorage.Instance.Get<GameObject>(_settingsPrefabName).Asset.InstantiateInParent<LocalScreenBackButtonSettings>(base.gameObject, false);
			}
			LocalScreenBackButtonSetting settings = this._settings.GetSettings(type);
			(base.targetGraphic as Image).sprite = settings.sprite;
			this.label.text = Locale.TryGet(settings.localeKey, new object[0]);
			// A fresh event drops listeners from earlier Init calls or from the inspector, so a
			// click runs only the current type's action.
			base.onClick = new Button.ButtonClickedEvent();
			base.onClick.AddListener(new global::UnityEngine.Events.UnityAction(settings.OnClicked));
		}
	}
}
