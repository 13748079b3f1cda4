namespace Evtedor
{
    /// <summary>
    /// The groups the scene's objects are kept under, one parent each.
    /// </summary>
    public enum GoType
    {
        Common,
        Location,
        Obstacles,
        VillageTrees,
        GlobalMap,
        Battle
    }
}
