// Stand-in for Unity's UnityEngine.Resources: text assets from the Resources folder beside the
// assemblies; a prefab with a view file is made from it (ViewLoader); every other asset is a blank
// placeholder (an empty prefab, sprite, material...).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Placeholders = new Dictionary<string, Object>();
        private static readonly string[] TextExtensions = {".json", ".txt", ".bytes", ""};

        public static Object Load(string path)
        {
            return Load(path, typeof(GameObject));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T) Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(TextAsset))
            {
                foreach (var ext in TextExtensions)
                {
                    var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                    if (File.Exists(file))
                        return new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file));
                }
                return null;
            }
            return Blank(path, systemTypeInstance);
        }

        public static Object LoadAssetAtPath(string assetPath, Type type)
        {
            return Load(assetPath, type);
        }

        /// <summary>
        /// This stub does nothing here, while Unity frees the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
        }

        // The same path and type give the same placeholder, as Unity gives the same asset.
        internal static Object Blank(string path, Type type)
        {
            Object asset;
            var key = type.FullName + ":" + path;
            if (!Placeholders.TryGetValue(key, out asset) || asset == null)
                Placeholders[key] = asset = CreateBlank(path, type);
            return asset;
        }

        private static Object CreateBlank(string path, Type type)
        {
            var name = Path.GetFileNameWithoutExtension(path);
            var view = type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type)
                ? ViewLoader.Load(path) ?? EngineHost.Placeholder(name)
                : null;
            if (type == typeof(GameObject) || type == typeof(Object))
                return view;
            if (typeof(Component).IsAssignableFrom(type))
                return view.GetComponent(type);
            if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null && type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                return null;
            var asset = (Object) Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}
