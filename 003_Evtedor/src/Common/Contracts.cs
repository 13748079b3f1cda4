/*
 * Camera contexts for map views, and three shader quality levels from Low to High.
 */
namespace Evtedor.Common
{
    public enum CameraType
    {
        GlobalMap,
        LocalIsland,
        ClanGlobalMap
    }

    public enum ShaderQuality
    {
        Low,
        Medium,
        High
    }
}
