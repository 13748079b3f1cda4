// Stand-in for Unity's UnityEngine.MeshFilter: the mesh of an object; reading `mesh` without one
// gives a new empty mesh, as Unity does.
namespace UnityEngine
{
    public sealed class MeshFilter : Component
    {
        private Mesh _mesh;

        public Mesh mesh
        {
            get { return _mesh ?? (_mesh = new Mesh {name = name}); }
            set { _mesh = value; }
        }
    }
}
