// Stand-in for Unity's UnityEngine.Camera: keeps its settings; main is the enabled camera tagged
// MainCamera.
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); }
        }

        public static Camera[] allCameras
        {
            get { return FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray(); }
        }

        public float depth { get; set; }

        public int cullingMask { get; set; } = -1;

        public bool orthographic { get; set; }

        public float orthographicSize { get; set; } = 5f;

        public float fieldOfView { get; set; } = 60f;

        public float nearClipPlane { get; set; } = 0.3f;

        public float farClipPlane { get; set; } = 1000f;

        public Color backgroundColor { get; set; }

        public CameraClearFlags clearFlags { get; set; }

        public RenderTexture targetTexture { get; set; }

        public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.identity;

        public Matrix4x4 cameraToWorldMatrix
        {
            get { return transform.localToWorldMatrix; }
        }

        public Matrix4x4 worldToCameraMatrix
        {
            get { return transform.worldToLocalMatrix; }
        }

        public void Render()
        {
        }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }
}
