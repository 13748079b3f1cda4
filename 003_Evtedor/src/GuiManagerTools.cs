/*
 * Screen and dialog routing on a GuiManager, keyed on the global game state. ShowGui picks the
 * persistent main overlay first and then replaces the screen stack with the screen for the current
 * state. ShowHeroSpeedupDialog ties a confirmation dialog's lifetime to a hero's DeadChanged
 * event, and DeserializeReplayOrShowDialog turns a replay's version check into an error dialog.
 */
using System;
using Elravan.Gui;
using Evtedor;
using Evtedor.Battle.Initialization;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Models;
using lanvetor.evtedor.clanData;

static class GuiManagerTools
{
	public static void ShowHeroSpeedupDialog(this GuiManager guiManager, HeroModel hero)
	{
		PlayerResources cost = hero.CalculateSpeedUpCost();

		// Declared as null first so the lambda below can refer to the dialog, and to itself when
		// unsubscribing, before either is assigned.
		SimpleDialog confirmDialog = null;
		Action<bool> deadChangedCallback = null;
		deadChangedCallback = _ =>
		{
			hero.DeadChanged -= deadChangedCallback;
			// DeadChanged could be raised before SpeedupDialog.Show has returned, and then there
			// is no dialog to close yet.
			if (confirmDialog != null)
			{
				confirmDialog.Close();
			}
		};
		// A change in the hero's dead state while the dialog is open closes it, and the handler
		// removes itself after firing once.
		hero.DeadChanged += deadChangedCallback;
        
		Action speedupConfirmationCallback = () =>
		{
			// Unsubscribing before SpeedUp means any DeadChanged it raises no longer reaches the
			// close handler.
			hero.DeadChanged -= deadChangedCallback;
			hero.SpeedUp();
		};

		confirmDialog = SpeedupDialog.Show(
			guiManager,
			"hero_death_speedup_title",
			"hero_death_speedup_text",
			cost,
			hero.Def.name,
			speedupConfirmationCallback);
	}

	public static void ShowGui (this GuiManager guiManager, DataCenter dataCenter, ClanDataBase clanData = null)
	{
		// The main overlay is settled before the stack-replacing screen is shown.
		ShowMainGui(guiManager, clanData);
		ShowScreenGui(guiManager, dataCenter, clanData);
	}

	private static void ShowMainGui(GuiManager guiManager, ClanDataBase clanData = null)
	{		
		var mainScreen = guiManager.TryGet<ScreenMain>();
		var carrierMainScreen = guiManager.TryGet<ScreenCarrierMain>();

		// IsCarrier is tested before IsClanGlobalMap, so a state that reports both takes the
		// carrier branch.
		if (GameStateManager.GameState.IsCarrier)
		{
			if (mainScreen != null)
			{
				mainScreen.Close();
			}
			if (carrierMainScreen == null)
			{
				carrierMainScreen = guiManager.Show<ScreenCarrierMain>(DisplayMode.Hide, true);
			}
			carrierMainScreen.Init(clanData);
		}
		else if (GameStateManager.GameState.IsClanGlobalMap)
		{
			if (mainScreen != null)
			{
				mainScreen.Close ();
			}
			if (carrierMainScreen != null)
			{
				carrierMainScreen.Close();
			}
		}
		else
		{
			if (carrierMainScreen != null)
			{
				carrierMainScreen.Close();
			}
			if (mainScreen == null)
			{
				mainScreen = guiManager.Show<ScreenMain>(DisplayMode.Hide, true);
				mainScreen.Init();
			}
			else
			{
				// An existing main screen is refreshed rather than recreated; in preview mode its
				// info panels and their buttons are left as they are.
				if (!GameStateManager.GameState.IsPreview)
				{
					mainScreen.ShowInfoPanelsButtons();
					mainScreen.CloseInfoPanels();
				}
				mainScreen.UpdateView();
			}
		}
	}

	private static void ShowScreenGui(GuiManager guiManager, DataCenter dataCenter, ClanDataBase clanData)
	{
		// The first matching state wins, and when none matches and the map is not primary owned,
		// no screen is shown.
		if (GameStateManager.GameState.IsGlobalMap)
		{
			guiManager.Show<ScreenGlobal>(DisplayMode.ReplaceStack, false).Init();
		}
		else if (GameStateManager.GameState.IsOurMine)
		{
			guiManager.Show<ScreenMine>(DisplayMode.ReplaceStack, false).Init();
		}
		else if (GameStateManager.GameState.IsClan && GameStateManager.GameState.IsPreview)
		{
			// Only this screen is reused through Reinit and shown with the true flag.
			guiManager.Show<ScreenClanPreview>(DisplayMode.ReplaceStack,true).Reinit();
		}
		else if (GameStateManager.GameState.IsCarrier)
		{
			guiManager.Show<ScreenCarrier>(DisplayMode.ReplaceStack, false).Init(clanData);
		}
		else if (GameStateManager.GameState.IsClanGlobalMap)
		{
			guiManager.Show<ScreenWar>(DisplayMode.ReplaceStack, false).Init();
		}
		else if (dataCenter.MapModel.IsPrimaryOwnedMap())
		{
			guiManager.Show<ScreenLocal>(DisplayMode.ReplaceStack, false).Init();
		}
	}

	public static SimpleDialog DeserializeReplayOrShowDialog(
		this GuiManager guiManager, string replayData, out IReplayDataProvider dataProvider)
	{
		string errorMessage = null;
		// Only the OldReplay and NewReplay results set a message; any other result leaves it null.
		switch(HaxeSerializedLocalReplay.Deserialize(replayData, out dataProvider))
		{
			case HaxeSerializedLocalReplay.DeserializeResult.OldReplay:
				errorMessage = "replay_deprecated";
				break;
			case HaxeSerializedLocalReplay.DeserializeResult.NewReplay:
				errorMessage = "replay_newer";
				break;
		}

		// A non-null return means the replay could not be used and an OK dialog now replaces all
		// screens; null means the caller can go on with dataProvider.
		if (errorMessage != null)
		{
			var error = guiManager.Show<SimpleDialog>(DisplayMode.ReplaceAll, true);			
			error.InitOkDialog("error_title", errorMessage, "continue_button");
			return error;
		}

		return null;
	}
}
