/*
 * Shows a countdown to the clan donation limit reset and asks the command layer to reset the limit
 * when that time comes. Init subscribes to the player's donate-time and donate-resources change
 * events, and every such change goes through InitTimer. InitTimer drops any pending tick and then
 * either hides the bar or schedules a global tick at the donate time plus the clan cooldown.
 * OnEnabled reports each show or hide to listeners. Init must run before Dispose, because Dispose
 * unsubscribes through _logic.
 */
using System;
using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using UnityEngine;

public class ClanBankResetTimer : MonoBehaviour, IDisposable
{
    [SerializeField] private TimeProgressBar _timeProgress;
    private ISharedLogic _logic;
    private ITickEvent _resetTick;
    private Evtedor.Models.ClanManager _clanManager;

    public event Action<bool> OnEnabled;

    public void Init(ISharedLogic logic, Evtedor.Models.ClanManager clanManager)
    {
        _logic = logic;
        _clanManager = clanManager;
	    // Removing each handler before adding it lets Init run more than once and still leave only
	    // one subscription.
	    _logic.Data.self.clanDonateTimeChanged -= OnClanDonateTimeChanged;
		_logic.Data.self.clanDonateTimeChanged += OnClanDonateTimeChanged;

		_logic.Data.self.clanDonateResourcesChanged -= OnClanDonateResourcesChanged;
        _logic.Data.self.clanDonateResourcesChanged += OnClanDonateResourcesChanged;

	    // The resources dictionary may not exist yet; once it is set, OnClanDonateResourcesChanged
	    // attaches the per-item handler to it.
	    if ( _logic.Data.self.clanDonateResources != null )
	    {
		    _logic.Data.self.clanDonateResources.ItemChanged -= (OnClanDonateResourceChanged);
		    _logic.Data.self.clanDonateResources.ItemChanged += (OnClanDonateResourceChanged);
	    }

        InitTimer();
    }

    public void Dispose()
    {
		_logic.Data.self.clanDonateTimeChanged -= OnClanDonateTimeChanged;
        _logic.Data.self.clanDonateResourcesChanged -= OnClanDonateResourcesChanged;

	    if ( _logic.Data.self.clanDonateResources != null )
	    {
		    _logic.Data.self.clanDonateResources.ItemChanged -= (OnClanDonateResourceChanged);
	    }

        DisposeResetTick();
    }

    private void InitTimer()
    {
        // The previous tick is disposed first, so at most one reset command is ever scheduled by
        // this component.
        DisposeResetTick();

        var time = _logic.Data.self.clanDonateTime;
        // The timer shows only when a donate time is recorded and the clan manager reports the
        // donation limit as reached.
        if (time == null || !_clanManager.DonateLimitReached())
        {
            _timeProgress.gameObject.SetActive(false);
            if (OnEnabled != null)
            {
                OnEnabled(false);
            }
            return;
        }

        // Example: donate time 1000 and cooldown 3600 give a reset tick at 4600.
        double resetTick = _logic.Data.self.clanDonateTime.Value + _logic.Defs.clan.clanDonateCooldown;
        _resetTick = _logic.GlobalTicks.AddAt(resetTick);
        _resetTick.Complete += OnResetTimerTick;

        _timeProgress.gameObject.SetActive(true);
        // The bar gets the remaining span, which is the reset tick truncated to long minus the
        // provider's current time; with the example above and a current time of 4000, that is 600.
        _timeProgress.StartTick((long)resetTick - _logic.TimeProvider.GetTime(), 0);
        if (OnEnabled != null)
        {
            OnEnabled(true);
        }
    }

	private void OnClanDonateResourcesChanged(elravan.clientapi.DispatchingDictionary<string, int, int?> res)
	{
		InitTimer();

        if (res == null)
        {
            return;
        }

        // InitTimer runs even for a null dictionary, so the bar is rebuilt before the early
        // return.
        res.ItemChanged -= OnClanDonateResourceChanged;
        res.ItemChanged += OnClanDonateResourceChanged;
	}

	private void OnClanDonateResourceChanged( string resource, int? amount )
	{
		InitTimer();
	}

	private void OnClanDonateTimeChanged(double? time)
    {
        InitTimer();
    }

    private void OnResetTimerTick()
    {
        _logic.Commands.TryResetClanDonateResourcesLimit();
    }

    private void DisposeResetTick()
    {
        if (_resetTick == null)
        {
            return;
        }
        _resetTick.Dispose();
        _resetTick = null;
    }
}
