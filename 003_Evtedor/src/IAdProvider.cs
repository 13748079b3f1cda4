/*
 * Contract for an ad service. Callers Init it, register content options, check whether the service
 * and a given option are available, then Show an ad and Claim its reward. Events report
 * availability changes, granted rewards and closed ads.
 */
using System;
using System.Collections.Generic;
using lanvetor.evtedor.defData;

public interface IAdProvider
{
    event Action<List<AdContentOptionDef>, bool> OnAdAvailableEven;
    event Action<AdContentOptionDef> OnRewardEven;
    event Action<AdContentOptionDef> OnAdClosedEvent;

    void Init();
    bool IsServiceAvailable();
    bool IsAdAvailable(AdContentOptionDef args);
    void Show(AdContentOptionDef args);
    void Claim(AdContentOptionDef args);

    void AddContentOption (AdContentOptionDef placement);
    Dictionary<string, AdContentOptionDef> ContentOptions { get; }
}
