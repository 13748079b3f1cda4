namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// The prefabs of a map object at one level and state: the building, its wreck, and an extra
    /// object standing beside it (null when there is none).
    /// </summary>
    public class MapItemPrefabs
    {
        public string PrefabId;
        public string DestroyedPrefabId;
        public string ExtraPrefabId;
    }
}
