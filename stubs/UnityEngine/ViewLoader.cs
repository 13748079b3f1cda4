// A view file (Resources/<path>.view.json) holds what the prefab or scene at <path> holds that the game reads: {"active": bool, "components": {"Type": {"field": value}}, "children": {"Name": {...}}}.
// A child {"view": "P"} is placed as an instance of the view at Resources path P, as a prefab placed in a layout.
// Values are JSON in the field's type; "@A/B" names the object at A/B under the view's root ("@" the root), "res:P" the asset at Resources path P, and an event takes [{"target": "@A", "component": "Type", "method": "M", "arg": v}].
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class ViewLoader
    {
        private const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>();

        /// <summary>The prefab the view file at the path describes, kept out of the scene; null when there is none.</summary>
        internal static GameObject Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".view.json");
            if (!File.Exists(file))
                return null;
            var root = new GameObject(Path.GetFileName(path));
            root._isAsset = true;
            var nodes = new List<KeyValuePair<GameObject, JObject>>();
            Build(root, JObject.Parse(File.ReadAllText(file)), nodes);
            var components = nodes.SelectMany(n => AddComponents(n.Key, n.Value)).ToArray();
            foreach (var pair in components)
                foreach (var field in pair.Value)
                    Set(pair.Key, field.Key, field.Value, root);
            foreach (var mb in components.Select(p => p.Key).OfType<MonoBehaviour>())
                EngineHost.FillBlanks(mb);
            return root;
        }

        private static void Build(GameObject go, JObject node, List<KeyValuePair<GameObject, JObject>> nodes)
        {
            go._activeSelf = (bool?) node["active"] ?? true;
            nodes.Add(new KeyValuePair<GameObject, JObject>(go, node));
            foreach (var child in (JObject) node["children"] ?? new JObject())
            {
                var view = (string) child.Value["view"];
                var childObject = view != null ? (GameObject) EngineHost.Clone(Resources.Load<GameObject>(view), go.transform) : new GameObject();
                childObject.name = child.Key;
                childObject.transform.SetParent(go.transform, false);
                Build(childObject, (JObject) child.Value, nodes);
            }
        }

        private static IEnumerable<KeyValuePair<Component, JObject>> AddComponents(GameObject go, JObject node)
        {
            var added = new List<KeyValuePair<Component, JObject>>();
            foreach (var entry in (JObject) node["components"] ?? new JObject())
            {
                var type = FindType(entry.Key);
                // A type already on the object is reused, not added again, so an object holds at
                // most one component of each listed type. A Unity prefab may hold several.
                var component = go.GetComponent(type) ?? EngineHost.AddComponent(go, type, 0, false);
                added.Add(new KeyValuePair<Component, JObject>(component, (JObject) entry.Value));
            }
            return added;
        }

        private static Type FindType(string name)
        {
            Type type;
            if (!Types.TryGetValue(name, out type))
                Types[name] = type = AppDomain.CurrentDomain.GetAssemblies()
                    .SelectMany(a => a.GetTypes())
                    .FirstOrDefault(t => (t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t));
            if (type == null)
                throw new ArgumentException("A view names an unknown component type " + name);
            return type;
        }

        private static void Set(object target, string name, JToken value, GameObject root)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var field = t.GetField(name, AllInstance | BindingFlags.DeclaredOnly);
                // Unity's serializer fills serialized fields only. Here, when the class declares
                // no field of the name, a property of that name is set instead.
                var property = field == null ? t.GetProperty(name, AllInstance | BindingFlags.DeclaredOnly) : null;
                if (field == null && property == null)
                    continue;
                var type = field != null ? field.FieldType : property.PropertyType;
                var current = field != null ? field.GetValue(target) : property.GetValue(target);
                if (current is UnityEventBase unityEvent)
                {
                    foreach (JObject call in (JArray) value)
                        unityEvent.PersistentCalls.Add(new UnityEventBase.PersistentCall
                        {
                            Holder = (GameObject) Resolve((string) call["target"], typeof(GameObject), root),
                            Component = FindType((string) call["component"]),
                            Method = (string) call["method"],
                            HasArgument = call["arg"] != null,
                            Argument = call["arg"] == null ? null : Argument((JValue) call["arg"], root)
                        });
                    return;
                }
                var converted = Convert(value, type, root);
                if (field != null)
                    field.SetValue(target, converted);
                else
                    property.SetValue(target, converted);
                return;
            }
            // Unity skips serialized data whose field no longer exists. Here an unknown name
            // throws.
            throw new ArgumentException("A view sets an unknown member " + name + " of " + target.GetType().Name);
        }

        // A listener's argument: a plain value, or the object an "@A/B" names (its component of the
        // method's parameter type is taken when the event runs).
        private static object Argument(JValue value, GameObject root)
        {
            return value.Value is string text && text.StartsWith("@") ? Resolve(text, typeof(GameObject), root) : value.Value;
        }

        private static object Convert(JToken value, Type type, GameObject root)
        {
            if (value.Type == JTokenType.Null)
                return null;
            if (value.Type == JTokenType.String && typeof(Object).IsAssignableFrom(type))
            {
                var text = (string) value;
                return text.StartsWith("res:") ? Resources.Load(text.Substring(4), type) : Resolve(text, type, root);
            }
            if (value is JArray array && type != typeof(Vector2) && type != typeof(Vector3))
            {
                var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = array.Select(item => Convert(item, elementType, root)).ToArray();
                if (type.IsArray)
                {
                    var result = Array.CreateInstance(elementType, items.Length);
                    Array.Copy(items, result, items.Length);
                    return result;
                }
                var list = (IList) Activator.CreateInstance(type);
                foreach (var item in items)
                    list.Add(item);
                return list;
            }
            if (value is JObject obj && !type.IsValueType && type != typeof(string))
            {
                // As Unity does, a serialized class without a plain constructor is made without one.
                var instance = type.GetConstructor(AllInstance, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                foreach (var field in obj)
                    Set(instance, field.Key, field.Value, root);
                return instance;
            }
            return value.ToObject(type);
        }

        private static Object Resolve(string reference, Type type, GameObject root)
        {
            if (!reference.StartsWith("@"))
                throw new ArgumentException("A view's reference starts with @: " + reference);
            var path = reference.Substring(1).Trim('/');
            var found = path == "" ? root.transform : root.transform.Find(path);
            if (found == null)
                throw new ArgumentException("A view names no object " + reference);
            if (type == typeof(GameObject) || type == typeof(Object))
                return found.gameObject;
            var component = found.gameObject.GetComponent(type);
            if (component == null)
                throw new ArgumentException("A view's object " + reference + " has no " + type.Name);
            return component;
        }
    }
}
