/*
 * Lists the top clans in a carousel, with a global and a regional tab. Init stores the
 * environment, labels the regional button, builds the two-button group once and selects index 0.
 * Each tab change clears the list, stops pending requests and starts a top request, using the
 * region for the regional tab and null for the global tab. The results get one-based ranks.
 * Clicking a clan requests its info, keeping at most one request tracked by clan id, and opens an
 * info dialog or an error dialog. Dispose stops both requests and unsubscribes from the group.
 */
namespace Evtedor.Gui.Controllers.Clans
{
	using System;
	using System.Collections.Generic;
	using Elements;
	using Evtedor.Clans;
	using Evtedor.Common;
	using Evtedor.Gui.Carousel;
	using Elravan.Gui;
	using Elravan.Locale;
	using Elravan.Server;
	using lanvetor.evtedor.clanData;
	using lanvetor.evtedor.defData;
	using UnityEngine;
	using UnityEngine.UI;
	using Assets.Scripts.Evtedor.Gui;
	using Models;

	public class ClansRatingList : MonoBehaviour, IDisposable, ICarouselFactory<TopClanData>
	{
		[SerializeField] private TopClanElement _clanFramePrefab;
		[SerializeField] private CarouselVerticalScroller _scroller;
		[SerializeField] private TopButton _globalTopButton;
		[SerializeField] private TopButton _regionalTopButton;

		private Carousel<TopClanData> _carousel;
		private ClansTopRequest _clansTopRequest;
		private string _clanInfoRequestClanId;
		private bool _showRatingChanges;
		private ClanDef _defs;
		private GuiManager _guiManager;
		private string _clanId;
		private string _region;
		private SelectableGroup _group;
		private DataCenter _dataCenter;

		public ICarouselItem<TopClanData> Create()
		{
			var element = _clanFramePrefab.gameObject.InstantiateInParent<TopClanElement>(_scroller.Content, false);
			element.InitEnvironment(_clanId, _defs, _showRatingChanges, OnClanClicked);
			return element;
		}

		public void Init(string clanId, string region, ClanDef defs, List<ClanDataBase> top, bool showRatingChanges, DataCenter dataCenter, GuiManager guiManager)
		{
			_clanId = clanId;
			_defs = defs;
			_guiManager = guiManager;
			_showRatingChanges = showRatingChanges;
			// The region code "ZZ" is shown as "N/A" in the button label.
			_region = region == "ZZ" ? "N/A" : region;
			_dataCenter = dataCenter;

			_regionalTopButton.SetText(Locale.TryGet("top_regional_button", _region));

			// The group is created only once, so calling Init again does not subscribe
			// OnRegionChanged twice.
			if (_group == null)
			{
				_group = new SelectableGroup();
				_group.Add(_globalTopButton, _regionalTopButton);
				_group.Changed += OnRegionChanged;
			}

			_group.Select(0);
		}

		public void Dispose()
		{
			DisposeClanInfoRequest();
			DisposeClanListRequest();
			_defs = null;

			if (_group != null)
			{
				_group.Changed -= OnRegionChanged;
				_group = null;
			}
		}

		private void DisposeClanListRequest()
		{
			if (_clansTopRequest != null)
			{
				_clansTopRequest.Stop();
				_clansTopRequest = null;
			}
		}

		private void DisposeClanInfoRequest()
		{
			// The stored clan id marks a request in flight; it is also the key used to stop that
			// request.
			if (_clanInfoRequestClanId != null)
			{
				_dataCenter.ClanManager.StopRequestClanInfo(_clanInfoRequestClanId);
				_clanInfoRequestClanId = null;
			}
		}

		private void OnRegionChanged(ISelectable topButton)
		{
			_scroller.Clear();
			DisposeClanInfoRequest();
			DisposeClanListRequest();

			_clansTopRequest = new ClansTopRequest(topButton == _regionalTopButton ? _region : null);
			_clansTopRequest.Complete += _ =>
			{
				// Entries must be read before DisposeClanListRequest clears the field.
				var entries = _clansTopRequest.Entries;
				DisposeClanListRequest();
				OnClansReceived(entries);
            };
			_clansTopRequest.Start();
		}

		private void OnClansReceived(List<ClanDataBase> entries)
		{
			var clans = new List<TopClanData>();

			for (var i = 0; i < entries.Count; i++)
			{
				// Ranks start at 1: the first entry is rank 1.
				clans.Add(new TopClanData(entries[i], i + 1));
			}

			_carousel = new Carousel<TopClanData>(_scroller, this, null);
			_carousel.Init(clans);
		}

		private void OnClanClicked(ClanDataBase clan)
		{
			// Clicking another clan stops the previous info request before a new one starts.
			DisposeClanInfoRequest();
			_clanInfoRequestClanId = clan.id;
			_dataCenter.ClanManager.GetClanInfo(_clanInfoRequestClanId, false, info =>
			{
				DisposeClanInfoRequest();
				OnClanInfoReceived(info.clanData);
			});
		}        

		private void OnClanInfoReceived(ClanDataBase clan)
		{
			if (clan != null)
			{
				var clanInfoDialog = _guiManager.Show<ClanInfoDialog>(DisplayMode.Modal, true);
				// The dialog's callback reopens the clans top and then closes the info dialog.
				clanInfoDialog.Init(clan, () =>
				{
					TopDialog.ShowClansTop(_guiManager);
					clanInfoDialog.Close();
				});
			}
			else
			{
				// A null clan in the reply leads to an error dialog instead of the info dialog.
				var dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal, true);
				dialog.InitOkDialog("error_title", "clan_command_error_ClanRemoved", "close_button");
			}
		}
	}
}
