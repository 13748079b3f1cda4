// Stand-in for Unity's UnityEngine.EventSystems.RaycastResult.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }

        public float distance;

        public Vector3 worldPosition;

        public Vector2 screenPosition;

        public bool isValid
        {
            get { return gameObject != null; }
        }
    }
}
