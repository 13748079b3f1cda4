// Stand-in for Unity's UnityEngine.RaycastHit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public Collider collider { get; set; }

        /// <summary>
        /// This is always the collider's transform, whereas Unity gives the attached rigidbody's
        /// transform when there is one.
        /// </summary>
        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }
}
