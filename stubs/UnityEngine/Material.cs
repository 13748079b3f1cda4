// Stand-in for Unity's UnityEngine.Material: keeps the shader properties the code sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private Dictionary<string, object> _properties = new Dictionary<string, object>();

        public Material(Shader shader)
        {
        }

        private Material()
        {
        }

        internal override void Cloned()
        {
            _properties = new Dictionary<string, object>(_properties);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public bool HasProperty(string propertyName)
        {
            // True only for names set through this object, while Unity asks the shader.
            return _properties.ContainsKey(propertyName);
        }

        private T Get<T>(string name, T defaultValue)
        {
            object value;
            return _properties.TryGetValue(name, out value) && value is T t ? t : defaultValue;
        }

        public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
        public void SetColor(string propertyName, Color color) { _properties[propertyName] = color; }
        public void SetFloat(string propertyName, float value) { _properties[propertyName] = value; }
        public void SetVector(string propertyName, Vector4 vector) { _properties[propertyName] = vector; }
        public void SetTexture(string propertyName, Texture texture) { _properties[propertyName] = texture; }

        public bool SetPass(int pass)
        {
            // Nothing is set up for drawing in this stub, while Unity activates the pass.
            return true;
        }
    }
}
