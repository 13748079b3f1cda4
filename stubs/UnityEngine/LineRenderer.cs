// Stand-in for Unity's UnityEngine.LineRenderer (4.6): the points of the line.
namespace UnityEngine
{
    public sealed class LineRenderer : Renderer
    {
        private Vector3[] _positions = new Vector3[0];

        public void SetVertexCount(int count)
        {
            System.Array.Resize(ref _positions, count);
        }

        public void SetPosition(int index, Vector3 position)
        {
            _positions[index] = position;
        }
    }
}
