using Elravan.Common;

namespace Evtedor.Gui
{
    /// <summary>
    /// A step of the reward animations shown one after another (after a battle, opening a chest,
    /// taking an inbox reward), run by a TaskQueue.
    /// </summary>
    public interface IBattleEndRewardAnimationTask : ITask<IBattleEndRewardAnimationTask>
    {
    }
}
