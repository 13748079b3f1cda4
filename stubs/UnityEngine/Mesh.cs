// Stand-in for Unity's UnityEngine.Mesh: its bounds (no geometry is drawn).
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public Bounds bounds { get; set; }
    }
}
