// Stand-in for Unity's UnityEngine.Camera: keeps its settings (nothing is rendered).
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

        public Matrix4x4 cameraToWorldMatrix
        {
            get { return transform.localToWorldMatrix; }
        }
    }
}
