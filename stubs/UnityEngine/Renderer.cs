// Stand-in for Unity's UnityEngine.Renderer: keeps its materials and bounds (nothing is drawn).
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] _materials = new Material[0];

        public bool enabled { get; set; } = true;

        public Bounds bounds { get; set; }

        public Material sharedMaterial
        {
            get { return _materials.Length > 0 ? _materials[0] : null; }
            set { _materials = new[] {value}; }
        }

        public Material material
        {
            get
            {
                // An existing material is returned as the shared object itself, while Unity's
                // material first makes a copy of it for this renderer.
                if (_materials.Length == 0 || _materials[0] == null)
                    _materials = new[] {new Material((Shader) null)};
                return _materials[0];
            }
            set { _materials = new[] {value}; }
        }

        public bool isVisible
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }
}
