// Stand-in for Unity's UnityEngine.Canvas: keeps its camera (nothing is drawn).
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }
}
