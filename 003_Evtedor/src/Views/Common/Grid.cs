/*
 * Shader-driven placement grid over the buildable area. SetBounds scales and positions it and
 * stores the minimum corner of the bounds, which SetCenterPoint later combines with the map mask
 * texture to fill the material parameters.
 */
using UnityEngine;
using Evtedor.Common;
using Evtedor.Utils;

namespace Evtedor.Views.Common
{
    [ExecuteInEditMode]
    public class Grid : MonoBehaviour
    {
        private Vector2 _min;
        [SerializeField] private float _range = 30.0f;

        #region public members

        public void Show(bool show)
        {
            if (gameObject == null) return;
            gameObject.SetActive(show);
        }

        public void SetCenterPoint(Vector3 centerPoint, Texture tex)
        {
            // The w component carries the range around the placement center.
            renderer.material.SetVector("_PlacementCenter",
                                        new Vector4(centerPoint.x, centerPoint.y, centerPoint.z, _range));
            renderer.material.SetTexture("_MapMask", tex);
            // z and w hold half the texture size shifted by the bounds minimum, e.g. a 64x64 mask
            // with min (-10, -5) gives (22, 27); odd sizes halve downward.
            renderer.material.SetVector("_MapSize",
                                        new Vector4(tex.width, tex.height, tex.width / 2 + _min.x,
                                                    tex.height / 2 + _min.y));
        }

        public void SetBounds(Bounds bounds)
        {
            _min = bounds.min.Vector3ToVector2();
            // The 2D bounds size becomes the x and y scale.
            transform.localScale = bounds.size.Vector3ToVector2();
            transform.localPosition = bounds.center;
        }

        #endregion
    }
}
