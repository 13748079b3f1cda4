/*
 * Implements IAdProvider without any ad network. Every option always counts as available, Init
 * reports all registered options available after two seconds, and Show opens a modal TestAdDialog.
 * Watching in the dialog raises the reward and then the close event. Closing the dialog raises
 * only the close event, and only when no watch has already ended the show, since both handlers
 * clear _shwoingPlacement.
 */
using System.Collections.Generic;
using UnityEngine;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using Evtedor.Gui;
using evtedor.lanvetor.stateTypes;
using System.Collections;

class TestAdManager : MonoBehaviour, IAdProvider
{
    AdContentOptionDef _shwoingPlacement;

    public event System.Action<List<AdContentOptionDef>, bool> OnAdAvailableEven = (a, b) => { };
    public event System.Action<AdContentOptionDef> OnAdClosedEvent = (a) => { };
    public event System.Action<AdContentOptionDef> OnRewardEven = (a) => { };

    private Dictionary<string, AdContentOptionDef> _contentOptions = new Dictionary<string, AdContentOptionDef>();

    public Dictionary<string, AdContentOptionDef> ContentOptions { get { return _contentOptions; } }

    public GuiManager GuiManager { get; set; }

    public void AddContentOption(AdContentOptionDef placement)
    {
        _contentOptions[placement.id] = placement;
    }

    public void Claim(AdContentOptionDef args)
    {
        Debug.Log("claim test reward");
    }

    public void Init ()
    {
        Debug.Log("test ad provider inilized ");
        StartCoroutine(onInitWait());
    }

    public bool IsAdAvailable(AdContentOptionDef args)
    {
        return true;
    }

    public bool IsServiceAvailable()
    {
        return true;
    }

    public void Show(AdContentOptionDef args)
    {
        Debug.Log("Showing ad");
        _shwoingPlacement = args;
        // GuiManager must be set before Show; AdsManager sets it when it creates this provider.
        TestAdDialog dialog = GuiManager.Show<TestAdDialog>(Elravan.Gui.DisplayMode.Modal, true);
        dialog.OnAdWatchedEvent += onAdWached;
        dialog.OnCloseEvent += onAdClosed;
    }

    public void onAdWached()
    {
        Debug.Log("Ad Wached cliecked");
        OnRewardEven(_shwoingPlacement);
        OnAdClosedEvent(_shwoingPlacement);
        _shwoingPlacement = null;
    }

    public void onAdClosed()
    {
        Debug.Log("Ad Wached cliecked");
        // After onAdWached has already cleared the placement, the dialog's own close does not
        // raise a second close event.
        if (_shwoingPlacement == null)
            return;
        OnAdClosedEvent(_shwoingPlacement);
        _shwoingPlacement = null;
    }

    IEnumerator onInitWait()
    {
        yield return new WaitForSeconds(2.0f);
        // Options are read after the wait, so ones added within the two seconds are included.
        List<AdContentOptionDef> result = new List<AdContentOptionDef>();
        result.AddRange (_contentOptions.Values);
        OnAdAvailableEven(result, true);
        yield return 0;
    }


}
