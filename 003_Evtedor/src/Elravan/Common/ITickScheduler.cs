namespace Elravan.Common
{
    /// <summary>
    /// Calls events when the game clock passes their time. Times are in milliseconds, as the
    /// TimeProvider gives them.
    /// </summary>
    public interface ITickScheduler
    {
        void Init(TimeProvider timeProvider);

        ITickEvent AddAt(double time);

        ITickEvent AddIn(double delay);

        void Pause(bool pause);

        void Clear();
    }
}
