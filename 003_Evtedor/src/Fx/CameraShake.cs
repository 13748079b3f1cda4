using System.Collections;
using UnityEngine;

namespace Evtedor.Fx
{
    /// <summary>
    /// Shakes the camera it sits on: a random offset that dies away over the duration, after which
    /// the camera is back where it was.
    /// </summary>
    public class CameraShake : MonoBehaviour
    {
        [SerializeField]
        private float _duration = 0.5f;

        [SerializeField]
        private float _amplitude = 0.3f;

        private IEnumerator _shake;
        private Vector3 _offset;

        public void BeginShake()
        {
            if (_shake != null)
            {
                StopCoroutine(_shake);
                transform.localPosition -= _offset;
                _offset = Vector3.zero;
            }
            _shake = Shake();
            StartCoroutine(_shake);
        }

        private IEnumerator Shake()
        {
            float start = Time.time;
            while (Time.time < start + _duration)
            {
                float strength = _amplitude * (1f - (Time.time - start) / _duration);
                Vector3 offset = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * strength;
                transform.localPosition += offset - _offset;
                _offset = offset;
                yield return null;
            }
            transform.localPosition -= _offset;
            _offset = Vector3.zero;
            _shake = null;
        }
    }
}
