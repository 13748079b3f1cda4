namespace Elravan.Common
{
    /// <summary>
    /// A queue task with nothing beyond the task contract.
    /// </summary>
    public interface ICommonTask : ITask<ICommonTask>
    {
    }
}
