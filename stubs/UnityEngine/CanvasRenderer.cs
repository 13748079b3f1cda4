// Stand-in for Unity's UnityEngine.CanvasRenderer: draws nothing here.
namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
    }
}
