// Stand-in for Unity's UnityEngine.TextAsset: the text and bytes of a file the game loads.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private byte[] _bytes = new byte[0];

        public TextAsset()
        {
        }

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            _bytes = bytes;
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(_bytes).TrimStart('\uFEFF'); }
        }

        public byte[] bytes
        {
            get { return _bytes; }
        }

        public override string ToString()
        {
            return text;
        }
    }
}
