/*
 * Adapts the MediabrixPlugin interface to IAdProvider by initializing the plugin, loading ads per
 * zone and mapping plugin callbacks to content-option events. Each content option names a zone in
 * its "Zone" parameter, which GetOSZoneId maps to an entry of Zones, and AddContentOption rejects
 * options with no valid zone. Once OnStarted reports the plugin up, or an earlier instance already
 * started it, every zone is flagged for loading, and LateUpdate issues the loads. Ready and
 * unavailable callbacks update _readyZones, and a closed ad flags its zone for reloading.
 * _shwoingPlacement links a Show call to the reward and close callbacks that follow it.
 */
using UnityEngine;
using Evtedor.Gui;
using Evtedor.SharedLogic;
using evtedor.lanvetor.stateTypes;
using lanvetor.evtedor.defData;
using System.Collections.Generic;

public class MediaBrixManager : MonoBehaviour, MediaBrixAdEvents, IAdProvider
{
    /// <summary>
    /// Set in Awake, so the most recently created component is the one exposed.
    /// </summary>
    public static MediaBrixManager Instance { get; private set; }

    string AppId = "YOUR_MEDIABRIX_APP_ID";
    string BaseURL = "http://mobile.mediabrix.com/v2/manifest";
    static readonly List<string> Zones = new List<string> { "Android_Rewards", "Android_Rescue" };
    bool _serviceAvailable = false;
    // zone names should be translated from/to server zones
    static bool IsInitated = false;
    static readonly Dictionary<string, int> ZONES_TRANSLATE = new Dictionary<string, int>
    {
        {"reward", 0},
        {"rescue", 1}
    };
    AdContentOptionDef _shwoingPlacement;


    public event System.Action<List<AdContentOptionDef>, bool> OnAdAvailableEven = (a, b) => { };
    public event System.Action<AdContentOptionDef> OnRewardEven = (a) => { };
    public event System.Action<AdContentOptionDef> OnAdClosedEvent = (a) => { };

    public Dictionary<string, AdContentOptionDef> ContentOptions { get { return _contentOptions; } }
    private Dictionary<string, AdContentOptionDef> _contentOptions = new Dictionary<string, AdContentOptionDef>();
    /// <summary>
    /// Keyed by plugin zone name; a zone that has never reported counts as not ready.
    /// </summary>
    private Dictionary<string, bool> _readyZones = new Dictionary<string, bool>();
    /// <summary>
    /// True means a load is pending. LateUpdate indexes this for every entry in Zones, which is
    /// safe because ResetZonesLoad fills all of them whenever _serviceAvailable becomes true.
    /// </summary>
    private Dictionary<string, bool> _zoneToLoad = new Dictionary<string, bool>();

    private bool isResumed = false;


    void Awake(){
        Instance = this;
    }

    /// <summary>
    /// Loads are issued here rather than inside callbacks. Each flag is cleared before Load, so one
    /// request gives one load.
    /// </summary>
    void LateUpdate()
    {
        if (!_serviceAvailable) return;

        foreach (string zone in Zones)
        {
            if (_zoneToLoad[zone])
            {
                _zoneToLoad[zone] = false;
                MediabrixPlugin.Load(zone, new Dictionary<string, string>());
            }
        }
    }


    public void Init()
    {
        if (!IsInitated)
        {
            MediabrixPlugin.Initialize(BaseURL, AppId, this);
        }
        else
        {
            Debug.Log("MediaBrix started without init");
            _serviceAvailable = true;
            ResetZonesLoad();
        }
    }

    public void OnDestroy()
    {
        Debug.Log("MedaiBrix destroy");
    }

    public void Pause()
    {
        MediabrixPlugin.Pause();
    }

    public void Resume()
    {
        MediabrixPlugin.Resume();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            print("MediabrixPlugin pause");
            MediabrixPlugin.Pause();
        }
        else
        {
            print("MediabrixPlugin resume");
            MediabrixPlugin.Resume();
        }
    }

    /// <summary>
    /// Resumes the plugin once on the first frame of each component.
    /// </summary>
    void Update()
    {
        if (!isResumed)
        {
            MediabrixPlugin.Resume();
            print("MediabrixPlugin Resume first time");
            isResumed = true;
        }
    }

    public void OnStarted(string statusText)
    {
        Debug.Log("Mediabrix OnStarted: " + statusText);
        _serviceAvailable = true;
        IsInitated = true;
        ResetZonesLoad();
    }

    private void ResetZonesLoad()
    {
        foreach (string zone in Zones)
        {
            _zoneToLoad[zone] = true;
        }
    }

    public void AddContentOption(AdContentOptionDef conentOption)
    {
        if (conentOption.parameters.ContainsKey("Zone") && GetOSZoneId(conentOption.parameters["Zone"]) != null)
        {
            _contentOptions[conentOption.id] = conentOption;
        }
        else
        {
            Debug.LogError("MediaBrix invalid placement " + conentOption.id);
        }
    }

    /// <summary>
    /// Marks the zone ready and reports every option whose zone maps to it as available; an empty
    /// zone name is ignored.
    /// </summary>
    public void OnAdReady(string zone)
    {
        Debug.Log("Mediabrix OnAdReady in zone " + zone);
        if (string.IsNullOrEmpty(zone)) return;
        _readyZones[zone] = true;
        List<AdContentOptionDef> result = new List<AdContentOptionDef>();
        foreach (var item in _contentOptions)
        {
            if (GetOSZoneId(item.Value.parameters["Zone"]) == zone)
            {
                result.Add(item.Value);
            }
        }
        OnAdAvailableEven(result, true);
    }

    /// <summary>
    /// Mirrors OnAdReady: the zone is marked not ready, and its options are reported unavailable.
    /// </summary>
    public void OnAdUnavailable(string zone)
    {
        Debug.Log("Mediabrix OnAdUnavailable in zone " + zone);
        _readyZones[zone] = false;
        List<AdContentOptionDef> result = new List<AdContentOptionDef>();
        foreach (var item in _contentOptions)
        {
            if (GetOSZoneId(item.Value.parameters["Zone"]) == zone)
            {
                result.Add(item.Value);
            }
        }
        OnAdAvailableEven(result, false);
    }

    public void OnAdShown(string zone)
    {
        Debug.Log("Mediabrix On Ad Show in zone :" + zone);
    }

    public void OnAdRewardConfirmation(string zone)
    {
        Debug.Log("Mediabrix OnAdRewardConfirmation in zone " + zone);
        if (string.IsNullOrEmpty(zone))
        {
            Debug.LogWarning("OnAdRewardConfirmation zone == NULL");
            return;
        }
        // Reports the option remembered by Show, not one looked up from the zone.
        OnRewardEven(_shwoingPlacement);
    }

    public void OnAdClosed(string zone)
    {
        Debug.Log("Mediabrix OnAdClosed in zone " + zone);
        // The zone is marked not ready and flagged for reloading on the next LateUpdate. The
        // showing option is cleared only after the close listeners run, so they still receive it.
        _readyZones[zone] = false;
        _zoneToLoad[zone] = true;
        OnAdClosedEvent(_shwoingPlacement);
        _shwoingPlacement = null;
    }

    public bool IsServiceAvailable()
    {
        return _serviceAvailable;
    }

    /// <summary>
    /// Ready only when the plugin has started and the zone's last callback was ready rather than
    /// unavailable or closed.
    /// </summary>
    public bool IsAdAvailable(AdContentOptionDef args)
    {
        string osZone = GetOSZoneId(args.parameters["Zone"]);
        return _serviceAvailable && _readyZones.ContainsKey(osZone) && _readyZones[osZone];
    }

    public void Show(AdContentOptionDef args)
    {
        string zone = GetOSZoneId(args.parameters["Zone"]);
        Debug.Log("MediabRix Show " + zone);
        // The option is remembered only when the plugin is actually asked to show.
        if (IsAdAvailable(args))
        {
            _shwoingPlacement = args;
            MediabrixPlugin.Show(zone);
        }
        else
        {
            Debug.Log("MediabRix Error show " + zone);
        }
    }

    public void Claim(AdContentOptionDef args)
    {
    }

    /// <summary>
    /// Lower-cases the name, looks up its index and returns that entry of Zones: "Reward" becomes
    /// "reward", index 0, "Android_Rewards". Unknown names return null.
    /// </summary>
    private static string GetOSZoneId(string zone)
    {
        Dictionary<string, int> ZONES_TRANSLATE = new Dictionary<string, int>
        {
            {"reward", 0},
            {"rescue", 1}
        };

        zone = zone.ToLower();
        if (ZONES_TRANSLATE.ContainsKey(zone) && Zones.Count > ZONES_TRANSLATE[zone])
        {
            return Zones[ZONES_TRANSLATE[zone]];
        }
        Debug.Log("MediaBrix zone " + zone + " not found");
        return null;
    }
}
