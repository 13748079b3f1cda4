/*
 * Animation states for battle visuals; members carry no explicit values, so inserting one shifts
 * the number of every member after it.
 */
using Evtedor.Utils;

namespace Evtedor.Battle.Visualization
{
    public enum AnimationType
    {
        Idle,
        Walk,
        Fire,
        FirePrepare,
        FireLeft,
        FireRight,
        FireBack,
        Death,
        Arrival,
        Work,
        AfterBurstIdle,
        Stop,
        Departure,
        Open,
        Close,
        Start,
        FunIdle,
        Leaving
    }
}
