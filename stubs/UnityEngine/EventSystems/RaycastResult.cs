// Stand-in for Unity's UnityEngine.EventSystems.RaycastResult.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        /// <summary>
        /// A plain field here; Unity declares gameObject as a property.
        /// </summary>
        public GameObject gameObject;

        public Vector3 worldPosition;
    }
}
