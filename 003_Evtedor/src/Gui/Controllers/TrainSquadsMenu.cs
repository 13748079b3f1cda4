/*
 * Controls a bottom menu with buttons for strengthening squads and speeding up training, shown
 * only on the player's own map. TrySetUnitsMenuVisible decides each button from the training
 * grounds on the map. Each button setter then updates the whole menu: showing a button shows the
 * menu, and hiding one hides the menu only when every button is hidden. SetEnvironment must run
 * first, because it supplies the data and the own-map flag.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Gui;
using Evtedor.SharedLogic;
using Evtedor.Gui.Data;
using Evtedor.Models;

namespace Evtedor.Gui.Controllers
{
	public class TrainSquadsMenu : MonoBehaviour
	{	
		[SerializeField]
		GameObject[] _buttons;
		[SerializeField]
		Text _speedupTrainingPrice;

		DataCenter _dataCenter;
		GuiManager _guiManager;
		bool _isOwnState;

		public void SetEnvironment(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager)
		{
			_guiManager = guiManager;
			_dataCenter = dataCenter;
			// A map with no owner, or with an owner matching self, counts as the player's own.
			_isOwnState = logic.Data.owner == null || logic.Data.owner.userId == logic.Data.self.userId;
		}

		GameObject GetBottomMenuButton(string name)
		{
			// Buttons are found by GameObject name, so the setters need a button with that exact
			// name in _buttons.
			return _buttons.FirstOrDefault(button => button.name == name);
		}

		bool IsAllBottomMenuButtonsHidden()
		{
			return _buttons.All(button => !button.activeSelf);
		}

		public void SetVisible(bool visible)
		{
			gameObject.SetActive(visible);
		}

		void TestBottomMenuVisible(bool elementVisibleChanged)
		{
			if (elementVisibleChanged)
			{
				SetVisible(true);
				return;
			}

			if (IsAllBottomMenuButtonsHidden())
				SetVisible(false);
		}

		/***************************************************************/
		/*	Strengthen squads
		/***************************************************************/
		public void SetStrengthenSquadsButtonVisible(bool visible)
		{
			GetBottomMenuButton("StrengthenSquadsButton").SetActive(visible);
			TestBottomMenuVisible(visible);
		}

		public void SetSpeedupTrainingButtonVisible(bool visible)
		{
			GetBottomMenuButton("SpeedupTrainingButton").SetActive(visible);
			TestBottomMenuVisible(visible);

			if (visible)
			{
				PlayerResources speedupCost = _dataCenter.MapModel.GetSpeedupTrainingCost();
				// Only the "real" resource of the cost is shown as the price.
				int amount = speedupCost.GetResource("real");
				_speedupTrainingPrice.text = amount.ToString();
			}
		}
		
		public void OnStrengthenSquads()
		{
			_guiManager.Show<StrengthenSquadsDialog>(Elravan.Gui.DisplayMode.separate_document).Init();
		}
		
		public void OnSpeedupTraining()
		{
			var speedupCost = _dataCenter.MapModel.GetSpeedupTrainingCost();

			SpeedupDialog.Show(_guiManager, new StringsEntry("speed_up_dialog_label", "training_speed_up_dialog_question", "speedup_all_training_dialog_text"), speedupCost, 
			             () => 
			             {
								// Performs the speedup, then has ScreenGlobal, through TryGet,
								// update its units menu.
								_dataCenter.MapModel.SpeedupTraining();
								_guiManager.TryGet<ScreenGlobal>(screen => screen.UpdateUnitsMenu());
			});
		}

		public void TrySetUnitsMenuVisible(bool visible)
		{
			if (visible && _isOwnState)
			{
				SetStrengthenSquadsButtonVisible(HasEmptyUnitFreeSpace());
				SetSpeedupTrainingButtonVisible(HasTrainingSquads());
			}
			else
			{
				SetVisible(false);
			}
		}

		bool HasEmptyUnitFreeSpace()
		{
			var barracks = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>();
			foreach (var barrack in barracks)
			{
				// Only idle training grounds count as having room to fill.
				if (barrack.State.stateId != "idle")
					continue;

				if (barrack.EmptyUnitFreeSpace() > 0)
					return true;
			}

			return false;
		}

		bool HasTrainingSquads()
		{
			var barracks = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>();
			foreach (var barrack in barracks)
			{
				if(barrack.State.stateId == "training")
				{
					return true;
				}

				// A dead hero also counts, so the speedup button shows in that case too.
				if (barrack.Hero != null && barrack.Hero.Dead)
					return true;
			}

			return false;
		}

		/***************************************************************/
		/*	END Strengthen squads
		/***************************************************************/
	}
}
