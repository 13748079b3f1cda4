/*
 * Serialized framing values read by PreviewRenderer when it places a preview prefab: a size used
 * to centre the model, a scale applied to its container, and a position offset.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Common
{
    public class PreviewData : MonoBehaviour
    {
        [SerializeField]
        protected int _size;

        [SerializeField]
        protected float _previewScale = 1f;

        [SerializeField]
        protected Vector3 _offset = Vector3.zero;

        public int Size
        {
            get
            {
                return _size;
            }
        }

        public float PreviewScale
        {
            get
            {
                return _previewScale;
            }
        }

        public Vector3 Offset
        {
            get
            {
                return _offset;
            }
        }
    }
}
