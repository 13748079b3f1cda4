/*
 * Gives each cargo helicopter a two-point path that descends along the forward axis onto the next
 * point of the base path, cycling through the points in order.
 */
using UnityEngine;

namespace Evtedor.Views.Common
{
    public class CargocoptersPath : TransportPath
    {
        /// <summary>
        /// Index of the last point handed out; it starts at -1, so with three points successive
        /// calls return points 0, 1, 2, 0.
        /// </summary>
        private int _i = -1;

        public CargocoptersPath()
        {
        }

        public override Vector3[] GetPath()
        {
            var path = base.GetPath();
            var p = GetNextPoint(path);
            Debug.DrawLine(p + Vector3.forward, p, Color.red, 20f);
            return new[] {p + Vector3.forward, p};
        }

        private Vector3 GetNextPoint(Vector3[] path)
        {
            return path[++_i % path.Length];
        }
    }
}
