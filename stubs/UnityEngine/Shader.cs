// Stand-in for Unity's UnityEngine.Shader: named shaders and the global properties the code sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, object> Globals = new Dictionary<string, object>();

        private Shader()
        {
        }

        public int maximumLOD { get; set; }

        public static int globalMaximumLOD { get; set; }

        /// <summary>
        /// Always returns a new shader with the given name, unlike Unity, which gives null for a
        /// name it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader {name = name};
        }

        public static void SetGlobalColor(string propertyName, Color color) { Globals[propertyName] = color; }
        public static void SetGlobalFloat(string propertyName, float value) { Globals[propertyName] = value; }
        public static void SetGlobalVector(string propertyName, Vector4 vec) { Globals[propertyName] = vec; }
        public static void SetGlobalMatrix(string propertyName, Matrix4x4 mat) { Globals[propertyName] = mat; }
        public static void SetGlobalTexture(string propertyName, Texture tex) { Globals[propertyName] = tex; }
    }
}
