// Stand-in for MediaBrix's ad callback interface: the callbacks the stand-in plugin makes.
public interface MediaBrixAdEvents
{
    void OnStarted(string status);

    void OnAdUnavailable(string zone);
}
