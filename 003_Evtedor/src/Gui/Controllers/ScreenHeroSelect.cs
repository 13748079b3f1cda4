/*
 * Shows a tabbed, horizontally scrolling list for picking a hero for the action described by a
 * HeroActionData, with other tabs for chests, hero boost consumables and hero parts. Init stores
 * the action data, fills the base, squad and mine counters and initializes every tab. Turning a
 * tab's toggle on calls TabChanged, which destroys the current views, builds a sorted entry list,
 * instantiates one prefab per entry into _elements and starts a chained show animation, or defers
 * it to OnOpened if the dialog is not open yet. A hero click goes to
 * PlacingHeroController.PlaceHero; market and boost actions may first pass through
 * ConfirmReturningHome, which asks to return home on a clan screen.
 */
using Elravan.Audio;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Fx.Chest;
using Evtedor.GlobalMap;
using Evtedor.Gui;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Utils.GuiEffect;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	public class ScreenHeroSelect : GuiController
	{
		[SerializeField]
		protected GameObject _chestItemPrefab;

		[SerializeField]
		protected ScrollRect _scrollRect;

		[SerializeField]
		protected GameObject _itemPrefab;

		[SerializeField]
		protected GameObject _heroBoostConsumablePrefab;

		[SerializeField]
		protected GameObject _heroPartPrefab;

		[SerializeField]
		protected RectTransform _itemsParent;

		[SerializeField]
		protected Text _heroesLabelText;

		[SerializeField]
		protected Text _heroesSelectText;

		[SerializeField]
		protected Text _heroesCountText;

		[SerializeField]
		protected GameObject _boostButtonContainer;

		[SerializeField]
		protected GameObject _boostButton;

		[SerializeField]
		protected Toggle _defaultTab;

		[SerializeField]
		protected Toggle[] _tabToggles;

		[SerializeField]
		protected HeroSelectTab[] _tabs;

		[SerializeField]
		protected GameObject _noItemsContent;

		[SerializeField]
		protected Text _noItemsText;

		[SerializeField]
		protected Text _heroesOnMineText;

		[SerializeField]
		protected Text _heroesOnBaseText;

		[SerializeField]
		protected Text _heroesInSquadText;

		[SerializeField]
		protected GameObject _heroesOnMineContainer;

		[SerializeField]
		protected GameObject _heroesOnBaseContainer;

		[SerializeField]
		protected GameObject _heroesInSquadContainer;

		[SerializeField]
		protected HorizontalLayoutGroup _layoutGroup;

		/// <summary>
		/// Run by NoItemsGotoClick; only the consumable and hero part tabs set it, and only when
		/// their list is empty, and every tab change resets it to null.
		/// </summary>
		private Action _noItemsAction;

		/// <summary>
		/// Views for the current tab in display order. Animation walks it by index, and GetElement
		/// finds views by GameObject name, which CreateEntryView sets to the def or hero id.
		/// </summary>
		private readonly List<MarketElementBase> _elements = new List<MarketElementBase>();

		/// <summary>
		/// Start index saved by PrepareToAnimation for the next RunAnimation; -1 means none is
		/// pending.
		/// </summary>
		private int _currentElementIndex = -1;

		/// <summary>
		/// Created in Init and used only for hero-to-hero ordering in DefaultHeroEntryComparison.
		/// </summary>
		private HeroItemsComparer heroComparer;

		private HeroActionData _targetHeroActionData;

		private Action _closeCallback;

		/// <summary>
		/// When true, the consumable and hero part tabs are disabled and leaving actions must first
		/// confirm a return home.
		/// </summary>
		private bool _isClanScreen;

		/// <summary>
		/// Set when a tab is filled before the dialog has opened, so OnOpened starts the animation
		/// instead.
		/// </summary>
		private bool _showElementsAnimation;

		/// <summary>
		/// Index of the next element to animate in the chain run by RunAnimationElement.
		/// </summary>
		private int _currentElementAnimated;

		/// <summary>
		/// Passed to PlacingHeroController.PlaceHero on each hero click and cleared in OnDestroy.
		/// </summary>
		public event Action<string> OnHeroSelect;

		/// <summary>
		/// Requires non-null data and throws ArgumentNullException otherwise; TabChanged and
		/// CreateEntryView read the stored action data, so this must run before a tab is built.
		/// </summary>
		public void Init(HeroActionData data, Action closeCallback = null, bool showBoostButton = false, bool isClan = false)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			this.heroComparer = new HeroItemsComparer(this._dataCenter);
			this._targetHeroActionData = data;
			this._closeCallback = closeCallback;
			this._isClanScreen = isClan;
			this._defaultTab.isOn = true;
			if (showBoostButton)
			{
				this.InitBoostButton();
			}
			this.InitHeroCounters();
			this._guiManager.TryGet<ScreenMain>(delegate(ScreenMain mainScreen)
			{
				mainScreen.HideInfoPanelsButtons();
			});
			HeroSelectTab[] tabs = this._tabs;
			for (int i = 0; i < tabs.Length; i++)
			{
				HeroSelectTab heroSelectTab = tabs[i];
				heroSelectTab.Init(this._targetHeroActionData, this._dataCenter);
			}
			// On a clan screen only the hero tab stays usable.
			if (this._isClanScreen)
			{
				this.SetTabInteractable(HeroSelectTabKind.Consumable, false);
				this.SetTabInteractable(HeroSelectTabKind.HeroPart, false);
			}
		}

		/// <summary>
		/// Changes only the first tab of the given kind and does nothing if no tab has it.
		/// </summary>
		private void SetTabInteractable(HeroSelectTabKind tabKind, bool value)
		{
			HeroSelectTab[] tabs = this._tabs;
			for (int i = 0; i < tabs.Length; i++)
			{
				HeroSelectTab heroSelectTab = tabs[i];
				if (heroSelectTab.Kind == tabKind)
				{
					heroSelectTab.SetInteractable(value);
					break;
				}
			}
		}

		/// <summary>
		/// Fills three "count/limit" labels and hides each container whose limit or total is zero.
		/// </summary>
		private void InitHeroCounters()
		{
			int squadCount = 0;
			int squadsWithHero = 0;
			foreach (SquadModel squadModel in this._dataCenter.SquadsModel.Squads.Values)
			{
				// squadCount counts all squads and squadsWithHero those with a hero assigned, giving
				// the squad counter, for example 2 of 3 squads filled shows "2/3".
				squadCount++;
				if (squadModel.heroId != null)
				{
					squadsWithHero++;
				}
			}
			// The base counter uses map items of the "heroPlace" kind, for example 2 placed of 4
			// allowed shows "2/4".
			int mapItemsLimit = this._dataCenter.MapModel.GetMapItemsLimit("heroPlace");
			int mapItemsCount = this._dataCenter.MapModel.GetMapItemsCount("heroPlace");
			int mineHeroLimit = 0;
			int heroesOnMines = 0;
			// The mine limit sums heroLimit over open cells that are mines and owned, so owned
			// mines with limits 2 and 3 give 5.
			foreach (GlobalMapItem cell in this._dataCenter.GlobalMapModel.GetOpenCells())
			{
				GlobalMapCellMineDef globalMapCellMineDef = cell.Def as GlobalMapCellMineDef;
				if (globalMapCellMineDef != null && cell.IsOwn)
				{
					mineHeroLimit += globalMapCellMineDef.heroLimit;
				}
			}
			// A hero counts as on a mine when it has a map id other than the player's primary map;
			// one such hero with the limit of 5 above shows "1/5".
			foreach (HeroModel hero in this._dataCenter.HeroesModel.Heroes.Values)
			{
				if (hero.Data.mapId != null && hero.Data.mapId != this._logic.Data.self.primaryMap)
				{
					heroesOnMines++;
				}
			}
			if (mapItemsLimit > 0)
			{
				this._heroesOnBaseContainer.SetActive(true);
				this._heroesOnBaseText.text = string.Format("{0}/{1}", mapItemsCount, mapItemsLimit);
			}
			else
			{
				this._heroesOnBaseContainer.SetActive(false);
			}
			if (squadCount > 0)
			{
				this._heroesInSquadContainer.SetActive(true);
				this._heroesInSquadText.text = string.Format("{0}/{1}", squadsWithHero, squadCount);
			}
			else
			{
				this._heroesInSquadContainer.SetActive(false);
			}
			if (mineHeroLimit > 0)
			{
				this._heroesOnMineContainer.SetActive(true);
				this._heroesOnMineText.text = string.Format("{0}/{1}", heroesOnMines, mineHeroLimit);
			}
			else
			{
				this._heroesOnMineContainer.SetActive(false);
			}
		}

		/// <summary>
		/// Tolerates a null toggle array; true makes every tab toggle non-interactable and false
		/// makes them all interactable again.
		/// </summary>
		public void LockToggles(bool lockToggle)
		{
			if (this._tabToggles != null)
			{
				Toggle[] tabToggles = this._tabToggles;
				for (int i = 0; i < tabToggles.Length; i++)
				{
					Toggle toggle = tabToggles[i];
					toggle.interactable = !lockToggle;
				}
			}
		}

		/// <summary>
		/// Called both when a toggle turns on and when it turns off; turning off only updates the
		/// tab's selected look.
		/// </summary>
		public void TabChanged(HeroSelectTab tab)
		{
			Toggle toggle = tab.GetComponent<Toggle>();
			bool isOn = toggle.isOn;
			tab.SetSelected(isOn);
			if (!isOn)
			{
				return;
			}
			// Other tabs move to the front of the sibling order and become clickable, while the
			// active toggle is made non-interactable so tapping it again cannot switch it off.
			HeroSelectTab[] tabs = this._tabs;
			for (int i = 0; i < tabs.Length; i++)
			{
				HeroSelectTab heroSelectTab = tabs[i];
				if (heroSelectTab != tab)
				{
					heroSelectTab.transform.SetAsFirstSibling();
					heroSelectTab.GetComponent<Toggle>().interactable = true;
				}
				else
				{
					toggle.interactable = false;
				}
			}
			// Putting the active tab last in the sibling order draws it above the others.
			tab.transform.SetAsLastSibling();
			// All views of the previous tab are destroyed and the scroll is reset to the start
			// before the new list is built.
			foreach (MarketElementBase element in this._elements)
			{
				UnityEngine.Object.Destroy(element.gameObject);
			}
			this._elements.Clear();
			this._itemsParent.anchoredPosition = Vector2.zero;
			this._scrollRect.StopMovement();
			this._noItemsContent.SetActive(false);
			this._noItemsAction = null;
			// The hero-change handler is removed before every rebuild and added back only in the
			// hero case, so at most one subscription exists, and only while the hero tab is shown.
			this._logic.Data.self.heroes.ItemChanged -= new Action<string, Hero>(this.OnHeroChanged);
			List<ScreenHeroSelectEntry> list;
			switch (tab.Kind)
			{
			case HeroSelectTabKind.Hero:
				// A HeroSelectText from the action data takes priority over the localized default.
				this._heroesSelectText.text = (this._targetHeroActionData.HeroSelectText ?? Locale.TryGet("heroes_select_text", new object[0]));
				this._heroesLabelText.text = Locale.TryGet("heroes_label_text", new object[0]);
				// The count shows every hero in HeroesModel, not the size of the filtered list.
				this._heroesCountText.text = "(" + this._dataCenter.HeroesModel.Heroes.Count + ")";
				list = this.CreateHeroEntries(this._targetHeroActionData);
				this._dataCenter.HeroesModel.MarkHeroesAsViewed();
				this._logic.Data.self.heroes.ItemChanged += new Action<string, Hero>(this.OnHeroChanged);
				break;
			case HeroSelectTabKind.Consumable:
				this._heroesSelectText.text = Locale.TryGet("heroes_select_text_consumable", new object[0]);
				this._heroesLabelText.text = Locale.TryGet("heroes_label_text_consumable", new object[0]);
				list = this.CreateConsumableEntries(this._targetHeroActionData);
				// Sums stack sizes, so stacks of 3 and 2 show "(5)"; the cast holds because
				// CreateConsumableEntries builds only HeroBoostConsumable entries.
				this._heroesCountText.text = "(" + list.Sum((ScreenHeroSelectEntry entry) => ((ScreenHeroSelectEntry.HeroBoostConsumable)entry).Count) + ")";
				if (list.Count == 0)
				{
					this._noItemsContent.SetActive(true);
					this._noItemsText.text = Locale.TryGet("heroes_select_no_consumables", new object[0]);
					this._noItemsAction = delegate
					{
						this.ConfirmReturningHome(new Action(this.GotoPremiumMarket));
					};
				}
				break;
			case HeroSelectTabKind.HeroPart:
				this._heroesSelectText.text = Locale.TryGet("heroes_select_text_heropart", new object[0]);
				this._heroesLabelText.text = Locale.TryGet("heroes_label_text_heropart", new object[0]);
				list = this.CreateHeroPartEntries(this._targetHeroActionData);
				this._heroesCountText.text = "(" + list.Count + ")";
				if (list.Count == 0)
				{
					this._noItemsContent.SetActive(true);
					this._noItemsText.text = Locale.TryGet("heroes_select_no_heroparts", new object[0]);
					this._noItemsAction = delegate
					{
						this.ConfirmReturningHome(new Action(this.GotoPremiumMarket));
					};
				}
				break;
			default:
				// An unknown kind logs and returns before any views are built, leaving the list
				// empty and playing no sound.
				Debug.LogError("Unknown tab " + tab.Kind);
				return;
			}
			foreach (ScreenHeroSelectEntry entry in list)
			{
				this.CreateEntryView(entry);
			}
			// If the dialog is already open the animation starts now; otherwise elements are
			// hidden and OnOpened starts it.
			if (this._isDialogOpened)
			{
				this.PrepareToAnimation();
				this.RunAnimation();
			}
			else
			{
				this.PrepareToAnimation();
				this._showElementsAnimation = true;
			}
			AudioSystem.Instance.PlaySound("sound_switch_tab", 1, false, false, 0, false, null);
		}

		/// <summary>
		/// Starts the show animation that TabChanged deferred because the dialog was not open yet.
		/// </summary>
		protected override void OnOpened()
		{
			if (this._showElementsAnimation)
			{
				this.RunAnimation();
			}
		}

		/// <summary>
		/// Removes the hero-change subscription that the hero tab may have added.
		/// </summary>
		public override void Dispose()
		{
			this._logic.Data.self.heroes.ItemChanged -= new Action<string, Hero>(this.OnHeroChanged);
			base.Dispose();
		}

		/// <summary>
		/// Only a null hero is acted on; the first view whose HeroId matches is destroyed and
		/// removed, and other changes are ignored.
		/// </summary>
		private void OnHeroChanged(string heroId, Hero hero)
		{
			if (hero != null)
			{
				return;
			}
			for (int i = 0; i < this._elements.Count; i++)
			{
				HeroSelectItem heroSelectItem = this._elements[i] as HeroSelectItem;
				if (heroSelectItem != null && heroSelectItem.HeroId == heroId)
				{
					UnityEngine.Object.Destroy(heroSelectItem.gameObject);
					this._elements.RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// Adds heroes, chests and an add-hero entry according to the flags, applies the optional
		/// filter to all of them, then sorts.
		/// </summary>
		private List<ScreenHeroSelectEntry> CreateHeroEntries(HeroActionData settings)
		{
			List<ScreenHeroSelectEntry> list = new List<ScreenHeroSelectEntry>();
			if (settings.ShowHeroes && this._logic.Data.self.heroes != null)
			{
				foreach (string heroId in this._logic.Data.self.heroes.Keys)
				{
					list.Add(new ScreenHeroSelectEntry.Hero(heroId));
				}
			}
			if (settings.ShowChests && this._logic.Data.self.chests != null)
			{
				foreach (KeyValuePair<string, int> chest in this._logic.Data.self.chests)
				{
					list.Add(new ScreenHeroSelectEntry.Chest(chest.Key, chest.Value));
				}
			}
			if (settings.ShowAddHero)
			{
				list.Add(new ScreenHeroSelectEntry.AddHero());
			}
			if (settings.HeroFilter != null)
			{
				list = list.Where(settings.HeroFilter).ToList<ScreenHeroSelectEntry>();
			}
			Comparison<ScreenHeroSelectEntry> comparison = new Comparison<ScreenHeroSelectEntry>(this.DefaultHeroEntryComparison);
			if (settings.HeroComparison != null)
			{
				// A custom comparison receives the default comparison as a fallback it can call
				// for ties.
				comparison = ((ScreenHeroSelectEntry a, ScreenHeroSelectEntry b) => settings.HeroComparison(a, b, new Comparison<ScreenHeroSelectEntry>(this.DefaultHeroEntryComparison)));
			}
			list.Sort(comparison);
			return list;
		}

		/// <summary>
		/// Lists consumable stacks only when the action data allows them, ordered by the rarity of
		/// each def.
		/// </summary>
		private List<ScreenHeroSelectEntry> CreateConsumableEntries(HeroActionData settings)
		{
			List<ScreenHeroSelectEntry> list = new List<ScreenHeroSelectEntry>();
			if (settings.ShowHeroBoostConsumables && this._logic.Data.self.heroBoostConsumables != null)
			{
				foreach (KeyValuePair<string, int> consumable in this._logic.Data.self.heroBoostConsumables)
				{
					list.Add(new ScreenHeroSelectEntry.HeroBoostConsumable(consumable.Key, consumable.Value));
				}
			}
			list.Sort(new Comparison<ScreenHeroSelectEntry>(this.CompareConsumables));
			return list;
		}

		/// <summary>
		/// Ignores the action data and keeps only parts with a count above zero; the list is left
		/// in dictionary enumeration order.
		/// </summary>
		private List<ScreenHeroSelectEntry> CreateHeroPartEntries(HeroActionData settings)
		{
			List<ScreenHeroSelectEntry> list = new List<ScreenHeroSelectEntry>();
			if (this._logic.Data.self.heroParts != null)
			{
				foreach (KeyValuePair<string, int> heroPart in this._logic.Data.self.heroParts)
				{
					if (heroPart.Value > 0)
					{
						list.Add(new ScreenHeroSelectEntry.HeroPart(heroPart.Key, heroPart.Value));
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Both entries must be HeroBoostConsumable and both DefIds must exist in the consumable
		/// defs; the order comes from RarityHelper.Compare on their rarities.
		/// </summary>
		private int CompareConsumables(ScreenHeroSelectEntry a, ScreenHeroSelectEntry b)
		{
			ScreenHeroSelectEntry.HeroBoostConsumable heroBoostConsumable = (ScreenHeroSelectEntry.HeroBoostConsumable)a;
			ScreenHeroSelectEntry.HeroBoostConsumable otherHeroBoostConsumable = (ScreenHeroSelectEntry.HeroBoostConsumable)b;
			return RarityHelper.Compare(this._logic.Defs.heroBoostConsumables[heroBoostConsumable.DefId].rarity, this._logic.Defs.heroBoostConsumables[otherHeroBoostConsumable.DefId].rarity);
		}

		/// <summary>
		/// Chests come first, ordered by rarity and then by DefId, heroes come next in heroComparer
		/// order, and the add-hero entry goes after both; for example AddHero, HeroA, ChestX sorts
		/// to ChestX, HeroA, AddHero.
		/// </summary>
		private int DefaultHeroEntryComparison(ScreenHeroSelectEntry a, ScreenHeroSelectEntry b)
		{
			ScreenHeroSelectEntry.Chest chest = a as ScreenHeroSelectEntry.Chest;
			ScreenHeroSelectEntry.Chest otherChest = b as ScreenHeroSelectEntry.Chest;
			if (chest != null)
			{
				if (otherChest != null)
				{
					int rarityOrder = RarityHelper.Compare(this._logic.Defs.chests[chest.DefId].rarity, this._logic.Defs.chests[otherChest.DefId].rarity);
					if (rarityOrder != 0)
					{
						return rarityOrder;
					}
					return chest.DefId.CompareTo(otherChest.DefId);
				}
				return -1;
			}
			else
			{
				if (otherChest != null)
				{
					return 1;
				}
				ScreenHeroSelectEntry.Hero hero = a as ScreenHeroSelectEntry.Hero;
				ScreenHeroSelectEntry.Hero otherHero = b as ScreenHeroSelectEntry.Hero;
				if (hero != null)
				{
					if (otherHero != null)
					{
						return this.heroComparer.Compare(hero.HeroId, otherHero.HeroId);
					}
					return -1;
				}
				else if (otherHero != null)
				{
					return 1;
				}
				else if (a is ScreenHeroSelectEntry.AddHero)
				{
					return -1;
				}
				if (b is ScreenHeroSelectEntry.AddHero)
				{
					return 1;
				}
				return 0;
			}
		}

		/// <summary>
		/// Picks a prefab by the entry's runtime type, adds the view to _elements and names it by
		/// its id so GetElement can find it; the add-hero view keeps its prefab name.
		/// </summary>
		private void CreateEntryView(ScreenHeroSelectEntry entry)
		{
			ScreenHeroSelectEntry.Chest chest = entry as ScreenHeroSelectEntry.Chest;
			if (chest != null)
			{
				ChestItem chestItem = this._chestItemPrefab.InstantiateInParent<ChestItem>(this._itemsParent, false);
				// Each chest click creates its own OpenChestManager, and on completion the screen
				// rebuilds itself through OnOpenChestComplete.
				chestItem.OpenClicked += delegate
				{
					OpenChestManager openChestManager = new OpenChestManager(this._logic, this._guiManager, this._dataCenter);
					openChestManager.Complete += new Action(this.OnOpenChestComplete);
					openChestManager.OpenChest(chest.DefId);
				};
				chestItem.Init(this._logic.Defs.chests[chest.DefId], chest.Count, this);
				this._elements.Add(chestItem);
				chestItem.gameObject.name = chest.DefId;
				return;
			}
			ScreenHeroSelectEntry.Hero hero = entry as ScreenHeroSelectEntry.Hero;
			if (hero != null)
			{
				HeroSelectItem heroSelectItem = this._itemPrefab.InstantiateInParent<HeroSelectItem>(this._itemsParent, false);
				// The action type is only given when the action data has a selector; otherwise the
				// item gets null.
				HeroActionType? heroActionType = null;
				if (this._targetHeroActionData.HeroActionTypeSelector != null)
				{
					heroActionType = new HeroActionType?(this._targetHeroActionData.HeroActionTypeSelector(entry));
				}
				heroSelectItem.Init(this._logic, this._guiManager, this._dataCenter, hero.HeroId, true, this._targetHeroActionData.ReplacingHeroId, heroActionType);
				heroSelectItem.OnHero += new Action<string, HeroActionData>(this.OnHero);
				// HeroDisabler returns a reason text; a non-null text disables the item and shows
				// that text.
				string text = (this._targetHeroActionData.HeroDisabler == null) ? null : this._targetHeroActionData.HeroDisabler(entry);
				if (text != null)
				{
					heroSelectItem.Disable(text);
				}
				this._elements.Add(heroSelectItem);
				heroSelectItem.gameObject.name = hero.HeroId;
				return;
			}
			ScreenHeroSelectEntry.HeroBoostConsumable heroBoostConsumable = entry as ScreenHeroSelectEntry.HeroBoostConsumable;
			if (heroBoostConsumable != null)
			{
				HeroBoostConsumableElement heroBoostConsumableElement = this._heroBoostConsumablePrefab.InstantiateInParent<HeroBoostConsumableElement>(this._itemsParent, false);
				heroBoostConsumableElement.Init(this._logic.Defs.heroBoostConsumables[heroBoostConsumable.DefId], heroBoostConsumable.Count);
				// After any return home, GotoUnavailableMercCenter is tried first; only if it
				// returns false is the player asked to open BoostHeroDialog, and on yes this
				// screen closes before the dialog opens.
				heroBoostConsumableElement.Clicked += delegate
				{
					this.ConfirmReturningHome(delegate
					{
						if (!BoostHeroDialog.GotoUnavailableMercCenter(this._dataCenter, this._guiManager))
						{
							SimpleDialog simpleDialog = this._guiManager.Show<SimpleDialog>(DisplayMode.Modal, true);
							simpleDialog.InitYesNoDialog("heroes_select_goto_boost_dialog_title", "heroes_select_goto_boost_dialog_text", "goto_button", "cancel_button");
							simpleDialog.OnYesCallback += delegate
							{
								this.Close();
								this._guiManager.Show<BoostHeroDialog>(DisplayMode.Modal, true).Init(null);
							};
						}
					});
				};
				this._elements.Add(heroBoostConsumableElement);
				heroBoostConsumableElement.gameObject.name = heroBoostConsumable.DefId;
				return;
			}
			ScreenHeroSelectEntry.HeroPart heroPart = entry as ScreenHeroSelectEntry.HeroPart;
			if (heroPart != null)
			{
				HeroPartElement heroPartElement = this._heroPartPrefab.InstantiateInParent<HeroPartElement>(this._itemsParent, false);
				heroPartElement.Init(this._logic, this._dataCenter, this._guiManager, heroPart.HeroId);
				this._elements.Add(heroPartElement);
				heroPartElement.gameObject.name = heroPart.HeroId;
				return;
			}
			ScreenHeroSelectEntry.AddHero addHero = entry as ScreenHeroSelectEntry.AddHero;
			if (addHero != null)
			{
				HeroSelectItem addHeroItem = this._itemPrefab.InstantiateInParent<HeroSelectItem>(this._itemsParent, false);
				addHeroItem.InitAddHero();
				addHeroItem.OnAddHero += delegate
				{
					this.ConfirmReturningHome(new Action(this.GotoPremiumMarket));
				};
				this._elements.Add(addHeroItem);
			}
		}

		/// <summary>
		/// Outside a clan screen the callback runs at once; on a clan screen it runs only after the
		/// player confirms, animation is disabled, the screen closes and ReturnHome is given the
		/// callback. On cancel nothing runs.
		/// </summary>
		private void ConfirmReturningHome(Action callback)
		{
			if (this._isClanScreen)
			{
				SimpleDialog simpleDialog = this._guiManager.Show<SimpleDialog>(DisplayMode.Modal, true);
				simpleDialog.InitYesNoDialog("goto_base_title", "goto_base_question", "goto_button", "cancel_button");
				simpleDialog.OnYesCallback += delegate
				{
					this.DisableAnimation();
					this.Close();
					GameStateManager.ReturnHome(callback);
				};
				return;
			}
			callback();
		}

		/// <summary>
		/// Does nothing when no view has this name; otherwise refreshes every tab counter and then
		/// that element's content.
		/// </summary>
		public void UpdateElement(string name)
		{
			MarketElementBase element = this.GetElement(name);
			if (element == null)
			{
				return;
			}
			this.UpdateTabs();
			element.UpdateContent();
		}

		/// <summary>
		/// Returns the first view whose GameObject name matches, or logs a warning and returns
		/// null.
		/// </summary>
		private MarketElementBase GetElement(string name)
		{
			using (List<MarketElementBase>.Enumerator enumerator = this._elements.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					MarketElementBase element = enumerator.Current;
					if (element.name == name)
					{
						return element;
					}
				}
			}
			Debug.LogWarning("hero select element not found: " + name);
			return null;
		}

		/// <summary>
		/// The button is shown but desaturated when the player has no mercenary center level; it
		/// stays clickable.
		/// </summary>
		public void InitBoostButton()
		{
			this._boostButtonContainer.SetActive(true);
			if (this._dataCenter.PlayerModel.MercenaryCenterLevel == null)
			{
				GuiEffect.Desaturate(this._boostButton, true);
			}
			this.SetupScreenMain();
		}

		/// <summary>
		/// TryCreate may return null, and the screen closes only when a dialog was created.
		/// </summary>
		public void OnBoostAndFuseClicked()
		{
			BoostHeroDialog boostHeroDialog = BoostHeroDialog.TryCreate(this._dataCenter, this._guiManager, DisplayMode.Modal);
			if (boostHeroDialog != null)
			{
				boostHeroDialog.Init(null);
				this.Close();
			}
		}

		protected void SetupScreenMain()
		{
			this._guiManager.TryGet<ScreenMain>(delegate(ScreenMain sc)
			{
				sc.UpdateView();
			});
		}

		/// <summary>
		/// Touches every hero before closing; only this path calls _closeCallback, since Close
		/// itself does not.
		/// </summary>
		public void OnCloseClick()
		{
			foreach (HeroModel hero in this._dataCenter.HeroesModel.Heroes.Values)
			{
				hero.Touch(true);
			}
			this.Close();
			if (this._closeCallback != null)
			{
				this._closeCallback();
			}
		}

		/// <summary>
		/// After the base close, GuiManagerTools.ShowGui gets the enemy clan's data, fetched
		/// asynchronously, in carrier preview state and the player's clan otherwise.
		/// </summary>
		public override void Close()
		{
			base.Close();
			if (GameStateManager.GameState.IsCarrier && GameStateManager.GameState.IsPreview)
			{
				this._dataCenter.ClanManager.GetClanInfo(this._logic.Clan.war.enemyClanId, false, delegate(ClanInfoManager.ClanInfo info)
				{
					GuiManagerTools.ShowGui(this._guiManager, this._dataCenter, info.clanData);
				}, false);
				return;
			}
			GuiManagerTools.ShowGui(this._guiManager, this._dataCenter, this._logic.Clan);
		}

		/// <summary>
		/// Refreshes the main screen and drops the callback and event references.
		/// </summary>
		protected virtual void OnDestroy()
		{
			this.SetupScreenMain();
			this._closeCallback = null;
			this.OnHeroSelect = null;
		}

		/// <summary>
		/// Replaces this screen with a fresh one for the same action data, but without a close
		/// callback, boost button or clan mode.
		/// </summary>
		private void OnOpenChestComplete()
		{
			this._guiManager.Close(this);
			ScreenHeroSelect screenHeroSelect = this._guiManager.Show<ScreenHeroSelect>(DisplayMode.Hide, true);
			screenHeroSelect.Init(this._targetHeroActionData, null, false, false);
		}

		/// <summary>
		/// In carrier state the player must confirm returning home and the premium market opens
		/// after the return; otherwise it opens directly.
		/// </summary>
		private void GotoPremiumMarket()
		{
			if (GameStateManager.GameState.IsCarrier)
			{
				SimpleDialog simpleDialog = this._guiManager.Show<SimpleDialog>(DisplayMode.Modal, true);
				simpleDialog.InitYesNoDialog("goto_base_title", "goto_base_question", "goto_button", "cancel_button");
				simpleDialog.OnYesCallback += delegate
				{
					this.DisableAnimation();
					this.Close();
					GameStateManager.ReturnHome(delegate
					{
						this._guiManager.TryGetOrCreate<ScreenMarket>(DisplayMode.Hide, true).Init(MarketType.Premium, true, false);
					});
				};
				return;
			}
			this._guiManager.TryGetOrCreate<ScreenMarket>(DisplayMode.Hide, true).Init(MarketType.Premium, true, false);
		}

		/// <summary>
		/// Hero clicks are ignored while the screen is closing.
		/// </summary>
		private void OnHero(string heroId, HeroActionData heroActionData)
		{
			if (this._closing)
			{
				return;
			}
			PlacingHeroController.PlaceHero(this._logic, this._dataCenter, this._guiManager, heroId, heroActionData, this._targetHeroActionData, this.OnHeroSelect, new Action(this.Close));
		}

		public void SetScrollLock(bool value)
		{
			this._scrollRect.enabled = !value;
		}

		/// <summary>
		/// Scrolls so the view whose SpecialButton has the tutorial name sits at the left edge;
		/// with localPosition.x 450, width 300 and left padding 20 the new x is -(450 - 150 - 20) =
		/// -280.
		/// </summary>
		public void ShowItem(string tutorialName)
		{
			using (List<MarketElementBase>.Enumerator enumerator = this._elements.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					MarketElementBase element = enumerator.Current;
					SpecialButton specialButton = element.GetComponent<SpecialButton>();
					if (specialButton != null && specialButton.TutorialName == tutorialName)
					{
						RectTransform rectTransform = element.transform as RectTransform;
						if (rectTransform != null)
						{
							this._itemsParent.anchoredPosition = new Vector2(-(rectTransform.localPosition.x - rectTransform.sizeDelta.x / 2f - this._layoutGroup.padding.left), this._itemsParent.anchoredPosition.y);
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Skipped at quality level 0; otherwise hides each view from the start index via
		/// PrepareToShowAnimation and saves that index for RunAnimation.
		/// </summary>
		private void PrepareToAnimation()
		{
			if (QualitySettings.GetQualityLevel() == 0)
			{
				return;
			}
			int currentElementIndex = this.GetCurrentElementIndex();
			for (int i = currentElementIndex; i < this._elements.Count; i++)
			{
				this._elements[i].PrepareToShowAnimation();
			}
			this._currentElementIndex = currentElementIndex;
		}

		/// <summary>
		/// Always 0, so preparation and animation always start at the first element.
		/// </summary>
		private int GetCurrentElementIndex()
		{
			return 0;
		}

		/// <summary>
		/// Skipped at quality level 0; uses the index PrepareToAnimation saved and clears it, or
		/// recomputes the start index if none is pending.
		/// </summary>
		private void RunAnimation()
		{
			if (QualitySettings.GetQualityLevel() == 0)
			{
				return;
			}
			if (this._currentElementIndex != -1)
			{
				this._currentElementAnimated = this._currentElementIndex;
				this._currentElementIndex = -1;
			}
			else
			{
				this._currentElementAnimated = this.GetCurrentElementIndex();
			}
			this.RunAnimationElement();
		}

		/// <summary>
		/// Passes itself as the callback of the element's show animation, so the next element
		/// starts when that callback fires, and the chain ends when the index reaches the element
		/// count.
		/// </summary>
		private void RunAnimationElement()
		{
			if (this._currentElementAnimated < this._elements.Count)
			{
				this._elements[this._currentElementAnimated].PlayShowAnimation(new Action(this.RunAnimationElement), 0.15f);
				this._currentElementAnimated++;
			}
		}

		/// <summary>
		/// Does nothing when the current tab set no action.
		/// </summary>
		public void NoItemsGotoClick()
		{
			if (this._noItemsAction != null)
			{
				this._noItemsAction();
			}
		}

		/// <summary>
		/// The back button closes the screen and returns true.
		/// </summary>
		public override bool OnAndroidBackButton()
		{
			this.Close();
			return true;
		}

		private void UpdateTabs()
		{
			HeroSelectTab[] tabs = this._tabs;
			for (int i = 0; i < tabs.Length; i++)
			{
				HeroSelectTab heroSelectTab = tabs[i];
				heroSelectTab.UpdateCounter();
			}
		}

		public override bool InOwnCanvas()
		{
			return true;
		}
	}
}
