using Evtedor.Clans;
using Evtedor.Initialization;

namespace Evtedor.Common.Tasks
{
  /// <summary>
  /// Builds the clan map's fleets (ours and, at war, the enemy's) from the clans' latest info.
  /// </summary>
  public class LoadClanGlobalMapTask : LoadingTask
  {
    private readonly ClanGlobalMapView _view;

    public LoadClanGlobalMapTask(ClanGlobalMapView view)
    {
      _view = view;
    }

    public override string ErrorCode { get { return "LCGM"; } }

    public override void Start()
    {
      _view.CreateView(OnComplete);
    }
  }
}
