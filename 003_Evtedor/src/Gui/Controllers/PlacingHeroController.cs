/*
 * Decides what happens when the player picks a target for a hero, described by two HeroActionData
 * values: where the hero is now and where it should go. PlaceHero either forwards a selection,
 * moves the camera to a hero that is already there, or compares the count of placed heroes with
 * the target's limit. From that comparison it places the hero, offers a headquarters upgrade, or
 * asks whether to move a busy hero. LookAtHero, OnChangeHeroPlace and AddHeroOnBase carry out the
 * camera moves, scene changes and commands. onClose is called once an action has started, so the
 * caller can close its screen.
 */
namespace Evtedor.Gui.Controllers
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Common;
	using Models;
	using Elravan.Locale;
	using Evtedor;
	using Evtedor.Utils;
	using SharedLogic;
	using lanvetor.evtedor.clanData;
	using lanvetor.evtedor.defData;
	using lanvetor.evtedor.gameData;
	using UnityEngine;

	public static class PlacingHeroController
	{
		public static void PlaceHero(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager, string heroId, HeroActionData heroActionData, HeroActionData targetHeroActionData, Action<string> onHeroSelect, Action onClose)
		{
			// A Select target only reports the hero id; nothing is placed and onClose is not
			// called.
			if (targetHeroActionData.Type == HeroActionType.Select)
			{
				if (onHeroSelect != null)
				{
					onHeroSelect(heroId);
				}
				return;
			}
			// The hero counts as already at the target when both are Base or both are Mine on the
			// same map, when both are Carrier, or when both share a non-null squad. In that case
			// the camera just moves to the hero.
			bool isSamePlaceType = (targetHeroActionData.Type == HeroActionType.Base && heroActionData.Type == HeroActionType.Base) || (targetHeroActionData.Type == HeroActionType.Mine && heroActionData.Type == HeroActionType.Mine);
			bool isSameMap = heroActionData.MapId == targetHeroActionData.MapId;
			bool isBothCarrier = targetHeroActionData.Type == HeroActionType.Carrier && heroActionData.Type == HeroActionType.Carrier;
			bool isSameSquad = heroActionData.SquadId != null && targetHeroActionData.SquadId == heroActionData.SquadId;
			if ((isSamePlaceType && isSameMap) || isBothCarrier || isSameSquad)
			{
				LookAtHero(sharedLogic, dataCenter, heroId, heroActionData);
				onClose();
				return;
			}
			bool isPrimaryMap = dataCenter.MapModel.IsPrimaryOwnedMap();
			bool isCarrier = targetHeroActionData.Type == HeroActionType.Carrier;
			int placedCount = 0;
			// A carrier holds at most one hero per user, so the count is 1 when the clan's heroes
			// contain this user's id and 0 otherwise.
			if (isCarrier)
			{
				if (sharedLogic.Clan != null && sharedLogic.Clan.heroes != null && sharedLogic.Clan.heroes.ContainsKey(sharedLogic.Data.self.userId))
				{
					placedCount = 1;
				}
			}
			else
			{
				placedCount = dataCenter.MapModel.GetMapItemsCount("heroPlace");
			}
			// The limit stays 0 when no branch matches, so any Base, Mine or Carrier target then
			// counts as full. The primary owned map is checked first, so its heroPlace limit
			// applies even to a carrier target there.
			int placeLimit = 0;
			if (isPrimaryMap)
			{
				placeLimit = dataCenter.MapModel.GetMapItemsLimit("heroPlace");
			}
			else if (targetHeroActionData.CellId != null)
			{
				// The cell def is cast to a mine def. Example: heroLimit 3 with 3 heroes placed
				// gives 3 >= 3, so the target is full.
				placeLimit = ((GlobalMapCellMineDef)sharedLogic.Defs.globalMap.cells[targetHeroActionData.CellId]).heroLimit;
			}
			else if (isCarrier)
			{
				placeLimit = 1;
			}
			// The dead check runs before the limit check, so a dead hero gets this alert even when
			// the target is full.
			if ((targetHeroActionData.Type == HeroActionType.Base || targetHeroActionData.Type == HeroActionType.Mine || targetHeroActionData.Type == HeroActionType.Carrier) && dataCenter.HeroesModel.Heroes[heroId].Dead)
			{
				guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("hero_dead", new object[0]));
				return;
			}
			if ((targetHeroActionData.Type == HeroActionType.Base || targetHeroActionData.Type == HeroActionType.Mine || targetHeroActionData.Type == HeroActionType.Carrier) && placedCount >= placeLimit)
			{
				if (isPrimaryMap)
				{
					// Asks which headquarters level unlocks one more place. Example: with
					// placeLimit 4 it asks for the level needed for a fifth place.
					int requiredHeadquartersLevel = dataCenter.MapModel.GetRequiredHeadquartersLevel("heroPlace", placeLimit + 1);
					int headquartersLevel = dataCenter.MapModel.HeadquartersLevel;
					// If the headquarters already has that level, no dialog is shown here and
					// control falls through to the plain full-place dialog below.
					if (requiredHeadquartersLevel > headquartersLevel && dataCenter.MapModel.IsPrimaryOwnedMap())
					{
						// The caller's screen closes before the modal opens, so the dialog is not
						// shown over it.
						onClose();
						SimpleDialog simpleDialog = guiManager.Show<SimpleDialog>(Elravan.Gui.DisplayMode.Modal, true);
						simpleDialog.InitYesNoDialogWithArgs("max_hero_placed_label", "not_enough_hero_place_upgradable", "goto_button", "cancel_button", new object[]
						{
							requiredHeadquartersLevel + 1
						});
						simpleDialog.OnYesCallback += delegate
						{
							IMapItemModel headquartersModel = dataCenter.MapModel.HeadquartersModel;
							// If the headquarters is already upgrading, the button offers to speed
							// up that upgrade at its current cost instead of opening a second
							// upgrade dialog.
							if (headquartersModel.State.stateId == "upgrade")
							{
								SpeedupDialog.Show(guiManager, new Evtedor.Gui.Data.StringsEntry("speed_up_dialog_label", "upgrade_speed_up_dialog_question", headquartersModel.MapItemDef.name), headquartersModel.TickingStateInfo.GetSpeedUpCost(), new Action(headquartersModel.SpeedUp), null, null);
								return;
							}
							guiManager.Show<UpgradeDialog>(Elravan.Gui.DisplayMode.Modal, true).Init(dataCenter.MapModel.HeadquartersModel);
						};
						return;
					}
				}
				else if (isCarrier)
				{
					SimpleDialog carrierDialog = guiManager.Show<SimpleDialog>(Elravan.Gui.DisplayMode.Modal, true);
					carrierDialog.InitOkDialog("max_hero_placed_label", "not_enough_hero_place_carrier", "ok_button");
					return;
				}
				else if (heroActionData.Type == HeroActionType.Free)
				{
					// A free hero sent to a full target outside the home map and carrier takes the
					// place of targetHeroActionData.ReplacingHeroId, which is moved to storage
					// first.
					OnChangeHeroPlace(sharedLogic, dataCenter, guiManager, targetHeroActionData, heroId, targetHeroActionData.ReplacingHeroId);
					onClose();
					return;
				}
				else
				{
					// A busy hero and a full target: yes moves the camera to the hero, no moves it
					// to the target in place of ReplacingHeroId.
					HeroDef heroDef = sharedLogic.Defs.heroes[heroId];
					string localeKey = string.Empty;
					if (heroActionData.Type == HeroActionType.Base)
					{
						localeKey = "change_hero_base_place";
					}
					else if (heroActionData.Type == HeroActionType.Squad)
					{
						localeKey = "change_hero_training_place";
					}
					else if (heroActionData.Type == HeroActionType.Mine)
					{
						localeKey = "change_hero_mine_place";
					}
					SimpleDialog busyDialog = guiManager.Show<SimpleDialog>(Elravan.Gui.DisplayMode.Modal, true);
					busyDialog.InitYesNoDialogWithArgs("hero_already_busy_label", localeKey, "goto_button", "change_hero_place_button", new object[]
					{
						Elravan.Locale.Locale.TryGet(((UnitDefBase)heroDef).name, new object[0])
					});
					busyDialog.OnYesCallback += delegate
					{
						LookAtHero(sharedLogic, dataCenter, heroId, heroActionData);
						onClose();
					};
					busyDialog.OnNoCallback += delegate
					{
						OnChangeHeroPlace(sharedLogic, dataCenter, guiManager, targetHeroActionData, heroId, targetHeroActionData.ReplacingHeroId);
						onClose();
					};
					return;
				}
				// Reached only from the primary-map branch when no upgrade dialog was shown; the
				// count still meets the limit, so the plain dialog is shown.
				if (placedCount >= placeLimit)
				{
					guiManager.Show<SimpleDialog>(Elravan.Gui.DisplayMode.Modal, true).InitOkDialog("max_hero_placed_label", "not_enough_hero_place", "ok_button");
					return;
				}
			}
			else if (heroActionData.Type == HeroActionType.Free)
			{
				// A free hero with room is placed through the placing tool that AddHeroOnBase
				// creates.
				if (targetHeroActionData.Type == HeroActionType.Base || targetHeroActionData.Type == HeroActionType.Mine || targetHeroActionData.Type == HeroActionType.Carrier)
				{
					if (placedCount < placeLimit)
					{
						AddHeroOnBase(sharedLogic, dataCenter, guiManager, heroId);
						onClose();
					}
				}
				else if (targetHeroActionData.Type == HeroActionType.Squad)
				{
					// A Squad target must carry a SquadId. The hero is added by command, and the
					// camera then moves to that training ground's slot; a missing ground model is
					// only logged.
					if (targetHeroActionData.SquadId == null)
					{
						throw new Exception("targetHeroActionData.Type == Squad but SquadId is null");
					}
					int squadId = targetHeroActionData.SquadId.Value;
					sharedLogic.Commands.AddHeroToTrainingGround(squadId, heroId);
					TrainingGroundModel trainingGround = dataCenter.MapModel.GetMapItem<TrainingGroundModel>(squadId);
					if (trainingGround != null)
					{
						Vector3 position = dataCenter.LocationView.LevelData.GetSlotPosition(trainingGround.SlotId).position;
						CameraManager.Instance.SetLookPoint(position);
					}
					else
					{
						Debug.LogError("Can't find TrainingGroundModel with id : " + squadId);
					}
					onClose();
				}
			}
			else if (heroActionData.Type == HeroActionType.Carrier && !dataCenter.ClanManager.GetSelfMapRestriction().CanRemoveCarrierHeroes(true))
			{
				SimpleDialog lockedDialog = guiManager.Show<SimpleDialog>(Elravan.Gui.DisplayMode.Modal, true);
				// If this user appears in the war's dead heroes, the button only closes; otherwise
				// it moves the camera to the hero first.
				if (PlacingHeroController.IsClanWarHeroDead(sharedLogic))
				{
					lockedDialog.InitOkDialogWithArgs("hero_locked_during_war_title", "hero_locked_during_war", "close_button", new object[]
					{
						Converter.MsToFormatedString(dataCenter.ClanManager.GetWarEndTimeLeft(), false, false)
					});
					lockedDialog.OnOkCallback += onClose;
				}
				else
				{
					lockedDialog.InitOkDialogWithArgs("hero_locked_during_war_title", "hero_locked_during_war", "goto_button", new object[]
					{
						Converter.MsToFormatedString(dataCenter.ClanManager.GetWarEndTimeLeft(), false, false)
					});
					lockedDialog.OnOkCallback += delegate
					{
						LookAtHero(sharedLogic, dataCenter, heroId, heroActionData);
						onClose();
					};
				}
			}
			else
			{
				// Any other case is a busy hero with room at the target. Choosing to change place
				// moves it without replacing anyone.
				HeroDef heroDef = sharedLogic.Defs.heroes[heroId];
				string localeKey = string.Empty;
				switch (heroActionData.Type)
				{
				case HeroActionType.Base:
					localeKey = "change_hero_base_place";
					break;
				case HeroActionType.Squad:
					localeKey = "change_hero_training_place";
					break;
				case HeroActionType.Mine:
					localeKey = "change_hero_mine_place";
					break;
				case HeroActionType.Carrier:
					localeKey = "change_hero_carrier_place";
					break;
				}
				SimpleDialog busyDialog = guiManager.Show<SimpleDialog>(Elravan.Gui.DisplayMode.Modal, true);
				busyDialog.InitYesNoDialogWithArgs("hero_already_busy_label", localeKey, "goto_button", "change_hero_place_button", new object[]
				{
					Elravan.Locale.Locale.TryGet(((UnitDefBase)heroDef).name, new object[0])
				});
				busyDialog.OnYesCallback += delegate
				{
					LookAtHero(sharedLogic, dataCenter, heroId, heroActionData);
					onClose();
				};
				busyDialog.OnNoCallback += delegate
				{
					OnChangeHeroPlace(sharedLogic, dataCenter, guiManager, targetHeroActionData, heroId, null);
					onClose();
				};
			}
		}

		/// <summary>
		/// True only when the clan, its war and the dead heroes map all exist and that map is keyed
		/// by this user's id.
		/// </summary>
		private static bool IsClanWarHeroDead(ISharedLogic logic)
		{
			return logic.Clan != null && logic.Clan.war != null && logic.Clan.war.deadHeroes != null && logic.Clan.war.deadHeroes.ContainsKey(logic.Data.self.userId);
		}

		/// <summary>
		/// Throws on null action data and only logs for a Free hero. For Base, Mine and Carrier the
		/// hero must have a map item id. The camera move runs at once, or after a scene change when
		/// the place is on another map or on the carrier.
		/// </summary>
		private static void LookAtHero(ISharedLogic sharedLogic, DataCenter dataCenter, string heroId, HeroActionData actionData)
		{
			if (actionData == null)
			{
				throw new ArgumentNullException("actionData");
			}
			if (actionData.Type == HeroActionType.Free)
			{
				Debug.LogWarning("Can't LookAtHero in Free state : " + heroId);
				return;
			}
			Hero curHero = dataCenter.HeroesModel.Heroes[heroId].Data;
			if (actionData.Type == HeroActionType.Base || actionData.Type == HeroActionType.Mine || actionData.Type == HeroActionType.Carrier)
			{
				int? mapItemId = curHero.mapItemId;
				if (mapItemId == null)
				{
					throw new Exception("mapItemId is null for hero : " + heroId);
				}
				// The delegate looks up the map item when it runs, so after a scene change it
				// reads the newly loaded map model.
				Action lookAtPlace = delegate()
				{
					HeroPlaceModel mapItem = dataCenter.MapModel.GetMapItem<HeroPlaceModel>(curHero.mapItemId.Value);
					Vector3 point;
					Vector2 coords = mapItem.Coords;
					// Map coords are 2D, so y becomes the world z axis at ground height 0.
					point = new Vector3(coords.x, 0f, mapItem.Coords.y);
					CameraManager.Instance.SetLookPoint(point);
					dataCenter.MapView.GetMapItemView(curHero.mapItemId.Value).SetSelected();
				};
				// On another map a Mine goes through its global map cell and a Base returns home.
				// Each passes lookAtPlace to run after loading; a Carrier here has no branch, so
				// nothing happens.
				if (actionData.MapId != null && actionData.MapId != sharedLogic.Data.map.id)
				{
					if (actionData.Type == HeroActionType.Mine)
					{
						string cellIdByMapId = sharedLogic.Queries.GetCellIdByMapId(actionData.MapId);
						GameStateManager.GoToMine(actionData.MapId, cellIdByMapId, lookAtPlace);
					}
					else if (actionData.Type == HeroActionType.Base)
					{
						GameStateManager.ReturnHome(lookAtPlace);
					}
				}
				else if (actionData.MapId == null && sharedLogic.Clan != null && sharedLogic.Clan.heroes != null && sharedLogic.Clan.heroes.Any((KeyValuePair<string, Hero> h) => h.Value.mapItemId == actionData.MapItemId))
				{
					GameStateManager.GoToOurCarrier(lookAtPlace);
				}
				else
				{
					lookAtPlace();
				}
			}
			else if (actionData.Type == HeroActionType.Squad)
			{
				int groundId = actionData.SquadId.Value;
				Action lookAtGround = delegate()
				{
					TrainingGroundModel trainingGround = dataCenter.MapModel.GetMapItem<TrainingGroundModel>(groundId);
					Vector3 position = dataCenter.LocationView.LevelData.GetSlotPosition(trainingGround.SlotId).position;
					CameraManager.Instance.SetLookPoint(position);
					dataCenter.MapView.GetMapItemView(groundId).SetSelected();
				};
				// Training grounds are on the home map, so the player is sent home first when
				// another map is shown.
				if (dataCenter.MapModel.IsPrimaryOwnedMap())
				{
					lookAtGround();
				}
				else
				{
					GameStateManager.ReturnHome(lookAtGround);
				}
			}
		}

		/// <summary>
		/// Moves the replaced hero and then this hero to storage before placing it again. Base,
		/// Mine and Carrier targets go through the placing tool; a Squad target with a SquadId uses
		/// the training ground command. Other types stop after the move to storage.
		/// </summary>
		private static void OnChangeHeroPlace(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager, HeroActionData targetHeroActionData, string heroId, string replacingHeroId = null)
		{
			Debug.Log(string.Concat(new object[]
			{
				"OnChangeHeroPlace : ",
				targetHeroActionData.Type,
				" Hero Id : ",
				heroId
			}));
			if (replacingHeroId != null)
			{
				guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("change_hero_mine", new object[0]));
				sharedLogic.Commands.MoveHeroToStorage(replacingHeroId);
			}
			sharedLogic.Commands.MoveHeroToStorage(heroId);
			if (targetHeroActionData.Type == HeroActionType.Base || targetHeroActionData.Type == HeroActionType.Mine || targetHeroActionData.Type == HeroActionType.Carrier)
			{
				PlacingHeroController.AddHeroOnBase(sharedLogic, dataCenter, guiManager, heroId);
				return;
			}
			if (targetHeroActionData.Type == HeroActionType.Squad)
			{
				int? squadId = targetHeroActionData.SquadId;
				if (squadId != null)
				{
					sharedLogic.Commands.AddHeroToTrainingGround(targetHeroActionData.SquadId.Value, heroId);
				}
			}
		}

		private static void AddHeroOnBase(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager, string heroId)
		{
			// Creates a placeholder map item under the Common parent and drops it near the ground
			// point at the screen center, falling back to the world origin.
			GameObject original = Resources.Load<GameObject>("Common/MapItemBase");
			GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
			GameObjectManager.Instance.MoveToParent(GoType.Common, gameObject.transform);
			Vector3? groundCollision = CameraManager.Instance.GetGroundCollision(new Vector2((float)Screen.width / 2f, (float)Screen.height / 2f));
			Vector2 position;
			// Searches for the nearest free 1-sized rect. If none is found, a warning is logged
			// and whatever position was returned is still used.
			bool hasFreeSpace = dataCenter.MapModel.TryGetNearestFreeRect(Converter.Vector3ToVector2((!groundCollision.HasValue) ? Vector3.zero : groundCollision.Value), 1, out position);
			if (!hasFreeSpace)
			{
				Debug.LogWarning("No free space to position hero");
			}
			gameObject.transform.position = Converter.Vector2ToVector3(position);
			CameraManager.Instance.SetLookPoint(gameObject.transform.position);
			// The HeroTool attached here gets the hero id and the shared services it needs.
			Evtedor.Tools.HeroTool heroTool = gameObject.AddComponent<Evtedor.Tools.HeroTool>();
			heroTool.Init(heroId, dataCenter, sharedLogic, guiManager);
		}
	}
}
