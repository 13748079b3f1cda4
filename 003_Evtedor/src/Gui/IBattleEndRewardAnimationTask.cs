using Elravan.Common;

namespace Evtedor.Gui
{
    /// <summary>
    /// A reward animation (chest opening, hero parts, closing) that a TaskQueue plays in turn.
    /// </summary>
    public interface IBattleEndRewardAnimationTask : ITask<IBattleEndRewardAnimationTask>
    {
    }
}
