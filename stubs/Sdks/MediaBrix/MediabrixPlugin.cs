// Stand-in for the MediaBrix ads plugin: it starts, but no ad is ever available; every load or show
// answers that the zone has no ad.
using System.Collections.Generic;

public static class MediabrixPlugin
{
    private static MediaBrixAdEvents _listener;

    public static void Initialize(string baseUrl, string appId, MediaBrixAdEvents listener)
    {
        _listener = listener;
        _listener.OnStarted("stand-in: no ads are served");
    }

    public static void Load(string zone, Dictionary<string, string> vars)
    {
        if (_listener != null)
        {
            _listener.OnAdUnavailable(zone);
        }
    }

    public static void Show(string zone)
    {
        if (_listener != null)
        {
            _listener.OnAdUnavailable(zone);
        }
    }

    public static void Pause()
    {
    }

    public static void Resume()
    {
    }
}
