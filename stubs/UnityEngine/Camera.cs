// Stand-in for Unity's UnityEngine.Camera: keeps its settings (nothing is rendered); projects as an
// orthographic camera of its orthographicSize over the screen's aspect.
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera[] allCameras
        {
            get { return EngineHost.SceneObjects(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToArray(); }
        }

        public float depth { get; set; }

        public int cullingMask { get; set; } = -1;

        public float orthographicSize { get; set; } = 5f;

        public RenderTexture targetTexture { get; set; }

        public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.identity;

        /// <summary>
        /// Unity's negates z for OpenGL camera space; this one doesn't.
        /// </summary>
        public Matrix4x4 cameraToWorldMatrix
        {
            get { return transform.localToWorldMatrix; }
        }

        private float HalfWidth
        {
            get { return orthographicSize * Screen.width / Screen.height; }
        }

        /// <summary>
        /// Always orthographic, ignoring projectionMatrix; Unity uses the camera's real projection,
        /// perspective included.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = transform.InverseTransformPoint(position);
            return new Vector3(local.x / (2f * HalfWidth) + 0.5f, local.y / (2f * orthographicSize) + 0.5f, local.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var local = new Vector3((position.x / Screen.width - 0.5f) * 2f * HalfWidth, (position.y / Screen.height - 0.5f) * 2f * orthographicSize, 0f);
            return new Ray(transform.TransformPoint(local), transform.forward);
        }
    }
}
