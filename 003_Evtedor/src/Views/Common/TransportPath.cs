using UnityEngine;

namespace Evtedor.Views.Common
{
    /// <summary>
    /// The way transport takes to the island, set on the island prefab: its points in order, the
    /// last one where the transport waits to be unloaded.
    /// </summary>
    public class TransportPath : MonoBehaviour
    {
        [SerializeField]
        private Transform[] _points;

        /// <summary>The points' positions; a path without points is its own position.</summary>
        public virtual Vector3[] GetPath()
        {
            if (_points.Length == 0)
            {
                return new[] {transform.position};
            }
            var path = new Vector3[_points.Length];
            for (int i = 0; i < _points.Length; i++)
            {
                path[i] = _points[i].position;
            }
            return path;
        }
    }
}
