/*
 * Shows one clan perk pack from a perks tree: its icon and grade count, the total bonus so far,
 * the next grade's bonus and experience, and one panel picked from the research state. Init stores
 * the tree and pack ids, builds the perk element, wires the speedup buttons and calls UpdateView.
 * UpdateView runs again after a speedup, after research starts and when the countdown reaches
 * zero. While this pack is being researched, a repeating one-second timer held in _updateProcess
 * refreshes the countdown and the speedup buttons. The navigation callbacks close this window and
 * open another one, which can be a fresh copy of this window for a different pack.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;

using Elravan.Gui;
using Elravan.Locale;

using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;

using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.SharedLogic;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Evtedor.Gui.Controllers
{
	public class LaboratoryPerkWindow : GuiController
	{
		#region Nested Types

		/// <summary>
		/// Inspector-assigned controls for one speedup option. Its index in _speedupButtons is the
		/// option index passed to OnSpeedup and to GetPerkSpeedUpValues.
		/// </summary>
		[System.Serializable]
		public class SpeedupButton
		{
			public Text title;
			public Text cost;
			public Button button;
		}

		#endregion


		/// <summary>
		/// Def id used to find the laboratory map item, both for the level check and for
		/// OnShowLaboratory.
		/// </summary>
		private const string _laboratoryDefId = "clanLaboratory";

		#region Attributes

		[SerializeField]
		private GameObject _perkElementPrefab;
		[SerializeField]
		private GameObject _perkElementContainer;

		[SerializeField]
		private GameObject _infoDetailsPrefab;
		[SerializeField]
		private GameObject _infoDetailsContainer;

		[SerializeField]
		private Text _descriptionText;

		[SerializeField]
		private Elements.StretchedTitle _windowTitleText;

		[SerializeField]
		private GameObject _pricePrefab;
		[SerializeField]
		private GameObject _priceContainer;
		[SerializeField]
		private Button _upgradeButton;

		[SerializeField]
		private Text _durationText;
		[SerializeField]
		private Text _timerText;

		[SerializeField]
		private Text _restrictionText;
		[SerializeField]
		private Text _nothingText;
		[SerializeField]
		private Button _gotoButton;

		[SerializeField]
		private SpeedupButton[] _speedupButtons;

		/// <summary>
		/// Panels toggled by ShowBlock through their GameObject names. The names used are
		/// InProgressBlock, NothingToDoHereBlock, LockedBlock and PaymentBlock.
		/// </summary>
		[SerializeField]
		private GameObject[] _blocks;

		[SerializeField]
		private SpritesMap _spritesMap;

		#endregion


		private string _treeId;
		private string _packId;
		private LaboratoryPerk _perkElement;

		/// <summary>
		/// Handle of the repeating timer. It is stopped at the start of every UpdateView so that at
		/// most one timer ticks.
		/// </summary>
		private IEnumerator _updateProcess = null;


		#region Public Interface

		public void Init(string treeId, string packId)
		{
			_treeId = treeId;
			_packId = packId;

			ClanPerksTreeDef perksTree = _logic.Defs.clanPerksTrees[_treeId];
			ClanPerksPackDef perksPack = perksTree.packs[_packId];

			_perkElement = _perkElementPrefab.InstantiateInParent<LaboratoryPerk>(_perkElementContainer, false);
			// The element gets the total number of grades here; UpdateView then fills gradeIndex +
			// 1 of them through SetCount.
			_perkElement.Init(null, perksPack.icon, perksPack.grades.Length, null);
			_perkElement.RectTransform().anchoredPosition = new Vector2(0f, 10f);

			_windowTitleText.SetText(perksPack.title.TryGet(), true);
			_descriptionText.text = perksPack.description.TryGet();

			for (int i = 0; i < _speedupButtons.Length; ++i)
			{
				SpeedupButton button = _speedupButtons[i];

				// The loop variable is copied because a C# for loop shares one variable across
				// iterations. Without the copy, with three buttons every lambda would call
				// OnSpeedup(3).
				int index = i;
				button.button.onClick.AddListener(() => OnSpeedup(index));
			}

			UpdateView();
		}

		#endregion

		#region Internal

		private void UpdateView()
		{
			int gradeIndex = _dataCenter.ClanManager.GetGradeIndex(_treeId, _packId);

			ClanPerkGradeDef gradeDef = _dataCenter.ClanManager.GetNextGradeDef(_treeId, _packId);

			MapItem laboratory = _dataCenter.ClanManager.GetFirstMapItem(_laboratoryDefId);

			bool perkAvailable = _logic.Queries.IsClanPerkPackAvailable(_treeId, _packId);
			// False when there is no next grade; the laboratory item is only dereferenced when a
			// next grade exists.
			bool levelAvailable = gradeDef != null && gradeDef.requiredLaboratoryLevel <= laboratory.level;

			bool isResearching = _logic.Clan.perkGradeResearch != null
				&& _logic.Clan.perkGradeResearch.treeId == _treeId
				&& _logic.Clan.perkGradeResearch.packId == _packId;

			// Another pack holds the clan's single research slot.
			bool isBusy = _logic.Clan.perkGradeResearch != null && !isResearching;

			bool canResearch = _dataCenter.ClanManager.GetSelfRole().CanResearchPerks();

			SetupDetails();
			_perkElement.SetCount(gradeIndex + 1);

			#region Update 

			this.StopBehaviourTimer(ref _updateProcess);

			#endregion

			#region Flow

			// The checks run in a fixed order and the first match picks the panel. Research in
			// progress comes first, then max grade, busy laboratory, missing permission, missing
			// prerequisite and laboratory level. For example, a member without permission whose
			// laboratory is busy sees the busy message.
			if (isResearching)
			{
				ShowBlock("InProgressBlock");

				#region Update

				// Fills the timer text at once, so it does not sit empty until the first tick one
				// second later.
				if (_dataCenter.ClanManager.GetPerkResearchTimeLeft() > 0)
					UpdateProcess();

				_updateProcess =
					this.StartBehaviourTimer(1f, true, UpdateProcess);

				#endregion
			}
			else
			if (gradeDef == null)
			{
				ShowBlock("NothingToDoHereBlock");
				_nothingText.text = "laboratory_window_perk_max_level_riched".TryGet();
			}
			else
			if (isBusy)
			{
				ShowBlock("LockedBlock");

				_restrictionText.text = "laboratory_window_perk_laboratory_is_busy".TryGet();

				#region Buttons

				// Captured now so the goto button opens the pack that was being researched when
				// this view was built.
				PerkGradeResearch researchingPerk = _logic.Clan.perkGradeResearch;

				// Listeners are cleared first because UpdateView runs many times and different
				// branches point the same button at different targets.
				_gotoButton.onClick.RemoveAllListeners();
				_gotoButton.onClick.AddListener(() => OnShowResearchingPerk(researchingPerk));

				#endregion
			}
			else
			if (!canResearch)
			{
				ShowBlock("NothingToDoHereBlock");
				_nothingText.text = "laboratory_window_perk_permission_denied".TryGet();
			}
			else
			if (!perkAvailable)
			{
				ShowBlock("LockedBlock");

				_restrictionText.text = "requare_previous_researches".TryGet();

				_gotoButton.onClick.RemoveAllListeners();
				_gotoButton.onClick.AddListener(OnShowPreviousResearch);
			}
			else
			if (!levelAvailable)
			{
				ShowBlock("LockedBlock");

				// The text receives requiredLaboratoryLevel + 1, so a stored value of 2 is shown
				// as 3.
				_restrictionText.text = "requare_laboratory_level".TryGet(gradeDef.requiredLaboratoryLevel + 1);

				_gotoButton.onClick.RemoveAllListeners();
				_gotoButton.onClick.AddListener(OnShowLaboratory);
			}
			else
			{
				ShowBlock("PaymentBlock");

				#region Requires

				// Removes only active children, so an inactive child under the container survives
				// the rebuild.
				_priceContainer.transform.RemoveAllChildren(go => go.activeSelf);
				_durationText.text = Converter.MsToFormatedString(
					(long)gradeDef.researchTime, false, false);

				PlayerResources playerResources = PlayerResources.Create(gradeDef.cost);
				// Builds one price element per resource in sorted order. An element is flagged
				// when the clan's resources fall short of that amount.
				foreach (KeyValuePair<string, int> data in playerResources.GetDataSorted())
				{
					PriceElement price =
						_pricePrefab.InstantiateInParent<PriceElement>(_priceContainer, false);
					price.transform.localScale = _pricePrefab.transform.localScale;

					price.Init(_spritesMap.GetSprite(data.Key), data.Value,
						!_dataCenter.ClanManager.Resources.IsEnough(data.Key, data.Value));
				}

				#endregion
			}

			#endregion
		}

		#region Update Process

		/// <summary>
		/// Timer tick. While time remains it refreshes the countdown and the speedup buttons. At
		/// zero it stops the timer and rebuilds the view so the panel leaves the in-progress state.
		/// </summary>
		private void UpdateProcess()
		{
			long timeLeft = _dataCenter.ClanManager.GetPerkResearchTimeLeft();
			if (timeLeft > 0)
			{
				_timerText.text = Converter.MsToFormatedString(timeLeft, false, false);
				UpdateSpeedupButtons();
			}
			else
			{
				this.StopBehaviourTimer(ref _updateProcess);
				UpdateView();
			}
		}

		/// <summary>
		/// Reads remaining time, cost, a finish flag and visibility for each option index. A
		/// finishing option shows the finish label instead of a duration, and options reported as
		/// not visible are hidden.
		/// </summary>
		private void UpdateSpeedupButtons()
		{
			for (int i = 0; i < _speedupButtons.Length; ++i)
			{
				long timeLeft;
				int cost;
				bool finish;
				bool isVisible;

				_dataCenter.ClanManager.GetPerkSpeedUpValues(i,
					out timeLeft, out cost, out finish, out isVisible);

				SpeedupButton button = _speedupButtons[i];
				if (finish)
				{
					button.title.text = "speedup_building_finish".TryGet();
				}
				else
				{
					button.title.text = "laboratory_window_perk_speedup".TryGet(
						Converter.MsToFormatedString(timeLeft, false, false));
				}
				button.cost.text = cost.ToString();
				button.button.gameObject.SetActive(isVisible);
			}
		}

		#endregion

		#endregion

		#region Callbacks

		/// <summary>
		/// The completion callback of SpeedupPerk rebuilds the view.
		/// </summary>
		public void OnSpeedup(int index)
		{
			_dataCenter.ClanManager.SpeedupPerk (index,
				() => UpdateView ());
		}

		/// <summary>
		/// Looks the laboratory up in the map model. If it is missing, the method logs an error and
		/// the window stays open.
		/// </summary>
		public void OnShowLaboratory()
		{
			IMapItemModel laboratory = _dataCenter.MapModel.GetFirstMapItem(_laboratoryDefId);
			if (laboratory == null)
			{
				UnityEngine.Debug.LogError("cant find laboratory IMapItemModel");
				return;
			}

			Close();
			ClanUpgradeDialog dialog = _guiManager.Show<ClanUpgradeDialog>();
			dialog.Init(laboratory);
		}

		public void OnShowResearchingPerk(PerkGradeResearch research)
		{
			Close();
			LaboratoryPerkWindow laboratoryPerkWindow = _guiManager.Show<LaboratoryPerkWindow> ();
			laboratoryPerkWindow.Init (research.treeId, research.packId);
		}

		/// <summary>
		/// When no prerequisite is found, the method falls back to the laboratory window for the
		/// current tree.
		/// </summary>
		public void OnShowPreviousResearch()
		{
			string previousPackId = GetPreviousAvailablePack(_treeId, _packId);
			if (previousPackId == null)
			{
				OnShowLaboratoryWindow();
				return;
			}

			Close();
			LaboratoryPerkWindow laboratoryPerkWindow = _guiManager.Show<LaboratoryPerkWindow>();
			laboratoryPerkWindow.Init(_treeId, previousPackId);
		}

		public void OnShowLaboratoryWindow()
		{
			Close();

			LaboratoryWindow laboratoryWindow = _guiManager.Show<LaboratoryWindow>();
			laboratoryWindow.Init(_treeId);
		}

		#region HELpERs

		/// <summary>
		/// Depth-first search. It first returns the first direct prerequisite that is available and
		/// has no recorded grade. Failing that, it recurses into each prerequisite in order. For
		/// example, pack C with prerequisites [A, B], where A is researched and B is unavailable,
		/// searches A's prerequisites and then B's. Without saved tree data the dictionary is
		/// empty, so every available prerequisite counts as unresearched.
		/// </summary>
		private string GetPreviousAvailablePack(string treeId, string packId)
		{
			ClanPerksTreeDef perksTree = _logic.Defs.clanPerksTrees[treeId];
			ClanPerksPackDef perksPack = perksTree.packs[packId];

			#region Get dictionary

			Dictionary<string, int> packGrades = new Dictionary<string, int>();

			if (_logic.Data.self.clanPerksTrees != null &&
				_logic.Data.self.clanPerksTrees.ContainsKey(treeId))
			{
				packGrades = _logic.Data.self.clanPerksTrees[treeId];
			}

			#endregion

			#region Get first row at available

			foreach (string entry in perksPack.prevPackIds)
			{
				bool pack_available = _logic.Queries.IsClanPerkPackAvailable(treeId, entry);

				if (pack_available)
				{
					// A pack missing from packGrades keeps -1 and is returned; any recorded grade
					// other than -1 skips it.
					int level = -1;

					if (packGrades.ContainsKey(entry))
					{
						level = packGrades[entry];
					}

					if (level == -1)
					{
						return entry;
					}
				}
			}

			#endregion

			#region Scan child packs

			foreach (string entry in perksPack.prevPackIds)
			{
				string result = GetPreviousAvailablePack(treeId, entry);
				if (result != null)
				{
					return result;
				}
			}

			#endregion

			return null;
		}

		/// <summary>
		/// Priority is unit, then map item, then resource; the result is null when all three are
		/// empty.
		/// </summary>
		private string GetTarget(PerkDef perkDef)
		{
			string target = null;

			if (!String.IsNullOrEmpty(perkDef.targetUnit))
			{
				target = perkDef.targetUnit;
			}
			else
			if (!String.IsNullOrEmpty(perkDef.targetMapItem))
			{
				target = perkDef.targetMapItem;
			}
			else
			if (!String.IsNullOrEmpty(perkDef.targetResource))
			{
				target = perkDef.targetResource;
			}

			return target;
		}

		/// <summary>
		/// Adds up the perk values of grades 0 through gradeIndex; with gradeIndex at -1 the total
		/// stays 0. The type and target come from the last researched grade, and the next grade
		/// overrides them when one exists. Percent values are fractions: 0.05 + 0.10 gives 0.15,
		/// which is shown as "+15%".
		/// </summary>
		private void SetupDetails()
		{
			int gradeIndex = _dataCenter.ClanManager.GetGradeIndex(_treeId, _packId);
			ClanPerksTreeDef perksTree = _logic.Defs.clanPerksTrees[_treeId];
			ClanPerksPackDef perksPack = perksTree.packs[_packId];

			string itemType = null;
			string targetId = null;

			float accumulatedValue = 0f;

			for (int i = 0; i <= gradeIndex; ++i)
			{
				ClanPerkGradeDef gradeDef = perksPack.grades[i];
				PerkDef perkDef = _logic.Defs.perks[gradeDef.perkId];

				itemType = perkDef.type;
				targetId = GetTarget(perkDef);

				accumulatedValue += (float)perkDef.value.Value;
			}

			float value = 0f;
			ClanPerkGradeDef nextGradeDef = _dataCenter.ClanManager.GetNextGradeDef(_treeId, _packId);
			if (nextGradeDef != null)
			{
				PerkDef perkDef = _logic.Defs.perks[nextGradeDef.perkId];
				itemType = perkDef.type;
				targetId = GetTarget(perkDef);

				value = (float)perkDef.value;
			}

			string resourceId = null;
			string title = null;
			string measure = "%";

			// Substring checks come before exact matches, so any type containing "Damage" is
			// handled by the first branch.
			if (itemType.Contains("Damage"))
			{
				title = "damage";
				resourceId = "damage";
			}
			else
			if (itemType.Contains ("Health"))
			{
				title = "health";
				resourceId = "health";
			}
			else
			if (itemType == "UnitHeal")
			{
				title = "heal_per_second";
				resourceId = "health";
			}
			else
			if (itemType == "BattleEnergy")
			{
				title = "btl_nrg";
				resourceId = "battle_energy";
				measure = string.Empty;
			}
			else
			if (itemType.Contains ("Produce"))
			{
				title = "produce";
				resourceId = targetId;
			}
			else
			if (itemType == "BuildingStore")
			{
				title = "capacity";
				resourceId = targetId;
			}
			else
			if (itemType == "BuildingLimit")
			{
				// A BuildingLimit with any other target leaves the title null, and the error below
				// is logged.
				if (targetId == "heroPlace")
				{
					title = "hero";
					resourceId = "hero";
					measure = string.Empty;
				}
			}
			else
			if (itemType == "TrainingGroundCapacity")
			{
				title = "units_capacity";
				resourceId = "units";
				measure = string.Empty;
			}
			else
			if (itemType == "ClanWarReward")
			{
				title = "perk_war_resources_attribute";
				resourceId = "experience";
			}

			if (measure == "%")
			{
				accumulatedValue *= 100;
				value *= 100;
			}

			Sprite resourceSprite = _spritesMap.GetSprite(resourceId);

			// Only logs; the method goes on building the elements with whatever title and sprite
			// it has.
			if (title == null || resourceSprite == null)
			{
				UnityEngine.Debug.LogError("unknown perkType: " + itemType);
			}

			#region Old perk

			// Clears every child, because the details are rebuilt on each UpdateView.
			_infoDetailsContainer.transform.RemoveAllChildren(go => true);

			InfoDetailsElement oldIncreseElement =
				_infoDetailsPrefab.InstantiateInParent<InfoDetailsElement>(_infoDetailsContainer, false);

			SkillIncreaseData skillIncreaseData = null;
			// The next-grade increment is shown only when it is positive.
			if (value > 0f)
			{
				skillIncreaseData = new SkillIncreaseData(value.SmartRound() + measure,
					null, new List<KeyValuePair<string, string>>());
			}

			oldIncreseElement.Init(title.TryGet(), resourceSprite, "+" + accumulatedValue.SmartRound() + measure,
				null, skillIncreaseData);

			#endregion

			#region New perk

			// The experience row appears only when a next grade exists, and it shows that grade's
			// exp.
			if (nextGradeDef != null)
			{
				InfoDetailsElement newIncreseElement =
					_infoDetailsPrefab.InstantiateInParent<InfoDetailsElement>(_infoDetailsContainer, false);

				SkillIncreaseData skillIncreaseDataNext = new SkillIncreaseData(
					nextGradeDef.exp.SmartRound(), null, new List<KeyValuePair<string, string>>());

				newIncreseElement.Init("experience".TryGet(), _spritesMap.GetSprite("experience"), string.Empty,
					null, skillIncreaseDataNext);
			}

			#endregion
		}

		#endregion

		/// <summary>
		/// Checks the whole next-grade cost against clan resources. On success it starts research
		/// and rebuilds the view when the request completes. Otherwise it closes this window and
		/// shows a dialog whose OK opens the clan donate window.
		/// </summary>
		public void OnUpgrade()
		{

			ClanPerkGradeDef gradeDef = _dataCenter.ClanManager.GetNextGradeDef(_treeId, _packId);

			PlayerResources requirePack = PlayerResources.Create(gradeDef.cost);

			bool isEnough = _dataCenter.ClanManager.Resources.IsEnough(requirePack);

			if (isEnough)
			{
				_dataCenter.ClanManager.ResearchPerkPackNextGrade(_treeId, _packId, () =>
				{
					UpdateView();
				});
			}
			else
			{
				Close();

				SimpleDialog dialog = _guiManager.Show<SimpleDialog>();
				dialog.InitOkDialog("not_enough_resources_title",
					"clan_resources_not_enough", "goto_button");
				dialog.OnOkCallback += () =>
				{
					_guiManager.Show<ClanDonateWindow>().Init();
				};
			}
		}

		#region Helpers

		/// <summary>
		/// Activates the block whose GameObject name matches and deactivates every other block; if
		/// no name matches, all blocks are hidden.
		/// </summary>
		private void ShowBlock(string name)
		{
			for (int i = 0; i < _blocks.Length; ++i)
			{
				GameObject block = _blocks[i];
				block.SetActive(block.name == name);
			}
		}

		#endregion

		#endregion
	}
}
