// Stand-in for Unity's UnityEngine.Ray: there is no physics scene for it to hit.
namespace UnityEngine
{
    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
        }
    }
}
