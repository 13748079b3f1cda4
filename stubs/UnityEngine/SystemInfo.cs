// Stand-in for Unity's UnityEngine.SystemInfo: this machine's processors, and a mid-range mobile GPU.
using System;

namespace UnityEngine
{
    public sealed class SystemInfo
    {
        public static int processorCount
        {
            get { return Environment.ProcessorCount; }
        }

        public static int graphicsMemorySize
        {
            get { return 512; }
        }

        public static int graphicsShaderLevel
        {
            get { return 30; }
        }

        public static string graphicsDeviceVersion
        {
            get { return "OpenGL ES 3.0"; }
        }
    }
}
