// The stand-in's own player loop (Unity runs this inside the engine): the one scene, the lifecycle
// of MonoBehaviours, coroutines, Destroy, Instantiate and the blank placeholders. A host
// (the example, the tests) steps it frame by frame and reads what the screen shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        private const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private const int FillDepth = 5;

        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly List<Object> _destroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<float, Object>> _delayedDestroys = new List<KeyValuePair<float, Object>>();
        private static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
        private static readonly List<KeyValuePair<GameObject, Type>> _adding = new List<KeyValuePair<GameObject, Type>>();

        /// <summary>Builds the start scene; Application.LoadLevel runs it again after clearing the scene.</summary>
        public static Action StartScene { get; set; }

        /// <summary>The device's folder (Application.persistentDataPath: PlayerPrefs, logs); unset, it is
        /// under the user's local application data.</summary>
        public static string DataPath { get; set; }

        /// <summary>Set when the game called Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        #region Host API

        /// <summary>One frame: Start for new components, Update, coroutines, LateUpdate, end of frame, Destroy.</summary>
        public static void Step(float deltaTime = 1f / 30f)
        {
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.UnscaledTime += deltaTime;
            Time.time += Time.deltaTime;
            Time.frameCount++;

            foreach (var mb in _behaviours.ToArray())
                if (mb.isActiveAndEnabled && mb._awoken && !mb._started && !mb._destroyed)
                {
                    mb._started = true;
                    Call(mb, "Start");
                }
            // FixedUpdate runs exactly once per Step whatever deltaTime is; Unity runs it once per
            // fixed timestep, so zero or several times in one frame.
            RunLoop("FixedUpdate");
            RunLoop("Update");
            foreach (var c in _coroutines.ToArray())
                if (!c.EndOfFrame && c.Frame < Time.frameCount && (c.WaitUntil == null || c.WaitUntil()))
                    Resume(c);
            RunLoop("LateUpdate");
            RunLoop("OnRenderObject");
            foreach (var c in _coroutines.ToArray())
                if (c.EndOfFrame)
                    Resume(c);
            foreach (var delayed in _delayedDestroys.ToArray())
                if (delayed.Key <= Time.time)
                {
                    _delayedDestroys.Remove(delayed);
                    QueueDestroy(delayed.Value);
                }
            while (_destroyQueue.Count > 0)
            {
                var obj = _destroyQueue[0];
                _destroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
            _coroutines.RemoveAll(c => c.Done);
        }

        /// <summary>Destroys every object and clears the scene; Time goes back to 0 (PlayerPrefs stay).</summary>
        public static void Reset()
        {
            foreach (var go in _objects.Where(o => o.transform.parent == null).ToArray())
                DestroyNow(go);
            _objects.Clear();
            _behaviours.Clear();
            _coroutines.Clear();
            _destroyQueue.Clear();
            _delayedDestroys.Clear();
            Time.Reset();
            QuitRequested = false;
        }

        /// <summary>A tap on the object, as the scene's input module sends it (or, with none: pointer down,
        /// up and click, each to the nearest object up the hierarchy that handles it). An object in a
        /// canvas group that lets raycasts through (a hidden screen) isn't hit.</summary>
        public static void Click(GameObject target)
        {
            for (var t = target == null ? null : target.transform; t != null; t = t.parent)
                if (t.gameObject._components.Any(c => c is CanvasGroup group && !group.blocksRaycasts))
                    return;
            var module = EventSystem.current == null ? null : EventSystem.current.currentInputModule;
            if (module != null)
            {
                module.ProcessTap(target);
                return;
            }
            var data = new PointerEventData(EventSystem.current);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerClickHandler);
        }

        /// <summary>The active objects in hierarchy order, indented, with their texts and Button/Toggle markers;
        /// what a transparent canvas group (alpha 0) holds isn't drawn.</summary>
        public static string DescribeScreen()
        {
            var sb = new StringBuilder();
            foreach (var go in _objects.Where(o => o.transform.parent == null && o.activeInHierarchy).ToArray())
                Describe(go, 0, sb);
            return sb.ToString();
        }

        private static void Describe(GameObject go, int depth, StringBuilder sb)
        {
            if (go._components.Any(c => c is CanvasGroup group && group.alpha == 0f))
                return;
            sb.Append(' ', depth * 2).Append(go.name);
            foreach (var c in go._components)
            {
                if (c is Text text && text.enabled && !string.IsNullOrEmpty(text.text))
                    sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
                else if (c is Button)
                    sb.Append(" [Button]");
                else if (c is Toggle toggle)
                    sb.Append(toggle.isOn ? " [Toggle on]" : " [Toggle off]");
            }
            sb.AppendLine();
            foreach (var child in go.transform._children.ToArray())
                if (child.gameObject.activeSelf)
                    Describe(child.gameObject, depth + 1, sb);
        }

        #endregion

        #region Scene

        internal static void Register(GameObject go)
        {
            _objects.Add(go);
        }

        internal static IEnumerable<GameObject> SceneGameObjects()
        {
            return _objects.Where(go => !go._destroyed && !go.transform.root.gameObject._isAsset).ToArray();
        }

        internal static IEnumerable<Object> SceneObjects(Type type)
        {
            foreach (var go in SceneGameObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    yield return go;
                foreach (var c in go._components.ToArray())
                    if (type.IsInstanceOfType(c) && !c._destroyed)
                        yield return c;
            }
        }

        /// <summary>Loads a scene from its view file (Resources/Scenes/name.view.json): its children are the
        /// scene's root objects.</summary>
        public static void LoadScene(string name)
        {
            var scene = ViewLoader.Load("Scenes/" + name);
            var map = new Dictionary<object, object>();
            var roots = scene.transform._children.Select(child => CloneTree(child.gameObject, null, map)).ToArray();
            foreach (var pair in map.ToArray())
                if (pair.Value is Component component && !(component is Transform))
                    Remap(component, map);
            foreach (var root in roots)
                Refresh(root);
            DestroyNow(scene);
        }

        internal static void LoadLevel()
        {
            // The scene is destroyed and rebuilt within this call; Unity's LoadLevel takes effect
            // only when the current frame ends.
            foreach (var go in _objects.Where(o => o.transform.parent == null && !o._isAsset && !o._dontDestroyOnLoad).ToArray())
                DestroyNow(go);
            if (StartScene != null)
                StartScene();
        }

        #endregion

        #region Lifecycle

        internal static Component AddComponent(GameObject go, Type type, int depth, bool fill = true)
        {
            if (typeof(Transform).IsAssignableFrom(type))
                return go.transform;
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent asking for invalid type " + type.Name);
                return null;
            }
            // The required components come first; one that is on its way already (requirements that
            // name each other) isn't added again.
            var adding = new KeyValuePair<GameObject, Type>(go, type);
            _adding.Add(adding);
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var required in new[] {require.m_Type0, require.m_Type1, require.m_Type2})
                    if (required != null && !go._components.Any(c => required.IsInstanceOfType(c)) &&
                        !_adding.Any(a => a.Key == (object) go && required.IsAssignableFrom(a.Value)))
                        AddComponent(go, required, depth, fill);
            _adding.Remove(adding);
            var component = (Component) Activator.CreateInstance(type, true);
            component._gameObject = go;
            go._components.Add(component);
            if (component is MonoBehaviour mb)
            {
                _behaviours.Add(mb);
                if (fill)
                    FillBlanks(mb, depth);
            }
            return component;
        }

        // The blank values of what a prefab didn't set, then Awake/OnEnable where the object is active.
        internal static void FillBlanks(MonoBehaviour mb, int depth = 0)
        {
            Fill(mb, mb.GetType(), mb.gameObject, depth, new HashSet<Type> {mb.GetType()});
            Refresh(mb);
        }

        // Awake when first active, OnEnable/OnDisable as the component becomes (in)active; a
        // deactivated object's coroutines stop.
        internal static void Refresh(GameObject root)
        {
            foreach (var mb in Subtree(root).SelectMany(go => go._components.OfType<MonoBehaviour>()).ToArray())
                Refresh(mb);
        }

        private static void Refresh(MonoBehaviour mb)
        {
            if (mb._destroyed || mb._gameObject == null)
                return;
            var active = mb._gameObject.activeInHierarchy;
            if (active && !mb._awoken)
            {
                mb._awoken = true;
                Call(mb, "Awake");
            }
            var now = mb.isActiveAndEnabled && !mb._destroyed;
            if (now && !mb._onEnableCalled)
            {
                mb._onEnableCalled = true;
                Call(mb, "OnEnable");
            }
            else if (!now && mb._onEnableCalled)
            {
                mb._onEnableCalled = false;
                Call(mb, "OnDisable");
            }
            if (!active)
                StopCoroutines(mb, c => true);
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (behaviour is MonoBehaviour mb)
                Refresh(mb);
        }

        private static IEnumerable<GameObject> Subtree(GameObject root)
        {
            yield return root;
            foreach (var child in root.transform._children.ToArray())
                foreach (var go in Subtree(child.gameObject))
                    yield return go;
        }

        private static void RunLoop(string method)
        {
            foreach (var mb in _behaviours.ToArray())
                if (mb._started && !mb._destroyed && mb.isActiveAndEnabled)
                    Call(mb, method);
        }

        private static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            var key = type.FullName + "." + name + "/" + parameters;
            MethodInfo found;
            if (_methods.TryGetValue(key, out found))
                return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(AllInstance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethod);
            _methods[key] = found;
            return found;
        }

        private static void Call(MonoBehaviour mb, string name)
        {
            var method = FindMethod(mb.GetType(), name, 0);
            if (method != null)
                Invoke(mb, method, new object[0]);
        }

        private static void Invoke(MonoBehaviour mb, MethodInfo method, object[] args)
        {
            try
            {
                var result = method.Invoke(mb, args);
                // Any lifecycle method that returns an IEnumerator is started as a coroutine here;
                // Unity does this for Start but not for Awake or Update.
                if (result is IEnumerator routine && mb.gameObject.activeInHierarchy)
                    StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        #endregion

        #region Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("Coroutine couldn't be started: the routine is null");
                return null;
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(owner, routine);
            _coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        private static void Resume(Coroutine coroutine)
        {
            if (coroutine.Done)
                return;
            if (coroutine.Owner._destroyed || !coroutine.Owner.gameObject.activeInHierarchy)
            {
                coroutine.Done = true;
                return;
            }
            coroutine.Frame = Time.frameCount;
            coroutine.Advance();
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in _coroutines)
                if (c.Owner == (object) owner && which(c))
                    c.Done = true;
        }

        #endregion

        #region Destroy

        internal static void QueueDestroy(Object obj)
        {
            if (!obj._destroyQueued)
            {
                obj._destroyQueued = true;
                _destroyQueue.Add(obj);
            }
        }

        internal static void DestroyLater(Object obj, float time)
        {
            _delayedDestroys.Add(new KeyValuePair<float, Object>(time, obj));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj._destroyed)
                return;
            if (obj is GameObject go)
            {
                var objects = Subtree(go).ToArray();
                var behaviours = objects.SelectMany(o => o._components.OfType<MonoBehaviour>()).ToArray();
                foreach (var mb in behaviours)
                    if (mb._onEnableCalled)
                    {
                        mb._onEnableCalled = false;
                        Call(mb, "OnDisable");
                    }
                foreach (var mb in behaviours)
                    if (mb._awoken)
                        Call(mb, "OnDestroy");
                if (go.transform._parent != null)
                    go.transform._parent._children.Remove(go.transform);
                foreach (var o in objects)
                {
                    o._destroyed = true;
                    foreach (var c in o._components)
                        c._destroyed = true;
                    _objects.Remove(o);
                }
                foreach (var mb in behaviours)
                    Forget(mb);
            }
            else if (obj is Transform)
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            else if (obj is Component component)
            {
                if (component is MonoBehaviour mb)
                {
                    if (mb._onEnableCalled)
                        Call(mb, "OnDisable");
                    if (mb._awoken)
                        Call(mb, "OnDestroy");
                    Forget(mb);
                }
                component._destroyed = true;
                component._gameObject._components.Remove(component);
            }
            else
                obj._destroyed = true;
        }

        private static void Forget(MonoBehaviour mb)
        {
            _behaviours.Remove(mb);
            StopCoroutines(mb, c => true);
        }

        #endregion

        #region Instantiate

        internal static Object Clone(Object original, Transform parent)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            if (!(original is GameObject) && !(original is Component))
            {
                var copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var source = original as GameObject ?? ((Component) original).gameObject;
            var map = new Dictionary<object, object>();
            var clone = CloneTree(source, parent, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Value is Component component && !(component is Transform))
                    Remap(component, map);
            Refresh(clone);
            return (Object) map[original];
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name, false);
            go._activeSelf = source._activeSelf;
            go._placeholder = source._placeholder;
            go.layer = source.layer;
            map[source] = go;
            foreach (var original in source._components)
            {
                var c = (Component) original.ShallowCopy();
                c._gameObject = go;
                c._destroyQueued = false;
                map[original] = c;
                go._components.Add(c);
                if (c is Transform t)
                {
                    t._children = new List<Transform>();
                    t._parent = parent;
                    if (parent != null)
                        parent._children.Add(t);
                }
                if (c is MonoBehaviour mb)
                {
                    mb._awoken = mb._started = mb._onEnableCalled = false;
                    _behaviours.Add(mb);
                }
            }
            foreach (var child in source.transform._children.ToArray())
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        // Unity copies what it serializes: the clone's references to the original's objects point at
        // their clones, lists, arrays and [Serializable] objects are copied, events keep their persistent
        // listeners only; the rest of a script's state starts as a new instance has it.
        private static void Remap(Component component, Dictionary<object, object> map)
        {
            var type = component.GetType();
            object fresh = null;
            for (var t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var field in t.GetFields(AllInstance | BindingFlags.DeclaredOnly))
                {
                    if (t.Assembly != typeof(Object).Assembly && !IsSerialized(field))
                    {
                        fresh = fresh ?? Activator.CreateInstance(type, true);
                        field.SetValue(component, field.GetValue(fresh));
                    }
                    else if (!field.FieldType.IsValueType)
                        field.SetValue(component, RemapValue(field.GetValue(component), map, 0));
                }
        }

        private static object RemapValue(object value, Dictionary<object, object> map, int depth)
        {
            object mapped;
            if (value == null || value is string)
                return value;
            if (value is Object)
                return map.TryGetValue(value, out mapped) ? mapped : value;
            if (value is UnityEventBase unityEvent)
            {
                var fresh = (UnityEventBase) Activator.CreateInstance(value.GetType(), true);
                foreach (var call in unityEvent.PersistentCalls)
                    fresh.PersistentCalls.Add(new UnityEventBase.PersistentCall
                    {
                        Holder = (GameObject) RemapValue(call.Holder, map, depth), Component = call.Component, Method = call.Method,
                        HasArgument = call.HasArgument, Argument = RemapValue(call.Argument, map, depth)
                    });
                return fresh;
            }
            if (value is Array array)
            {
                var copy = (Array) array.Clone();
                for (var i = 0; i < copy.Length; i++)
                    copy.SetValue(RemapValue(copy.GetValue(i), map, depth), i);
                return copy;
            }
            var type = value.GetType();
            if (value is IList list && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList) Activator.CreateInstance(type);
                foreach (var item in list)
                    copy.Add(RemapValue(item, map, depth));
                return copy;
            }
            if (!type.IsValueType && IsSerializable(type) && depth < FillDepth * 2)
            {
                var copy = MemberwiseCloneMethod.Invoke(value, null);
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (var field in t.GetFields(AllInstance | BindingFlags.DeclaredOnly))
                        if (!field.FieldType.IsValueType)
                            field.SetValue(copy, RemapValue(field.GetValue(copy), map, depth + 1));
                return copy;
            }
            return value;
        }

        private static readonly MethodInfo MemberwiseCloneMethod =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        // A field Unity serializes: public or [SerializeField], not [NonSerialized] or readonly, of a
        // type Unity can serialize.
        private static bool IsSerialized(FieldInfo field)
        {
            return (field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsNotSerialized &&
                   !field.IsInitOnly && IsSerializableField(field.FieldType);
        }

        private static bool IsSerializableField(Type type)
        {
            if (type.IsArray)
                return IsSerializableField(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializableField(type.GetGenericArguments()[0]);
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type) ||
                   typeof(UnityEventBase).IsAssignableFrom(type) || type.IsValueType && type.Assembly == typeof(Object).Assembly ||
                   IsSerializable(type);
        }

        // A [Serializable] type of the game's or Unity's own (not the framework's).
        private static bool IsSerializable(Type type)
        {
            return type.IsDefined(typeof(SerializableAttribute), false) && !(type.Namespace ?? "").StartsWith("System");
        }

        #endregion

        #region Placeholders

        /// <summary>A blank prefab: an empty GameObject kept out of the scene, named after its path.</summary>
        internal static GameObject Placeholder(string name)
        {
            var go = new GameObject(name);
            go._isAsset = true;
            go._placeholder = true;
            return go;
        }

        // Gives every serialized field that is null the blank value Unity would have read from a prefab.
        private static void Fill(object target, Type type, GameObject go, int depth, HashSet<Type> chain)
        {
            // Unity's own components: the fields they mark [SerializeField] (their prefab sets them).
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var field in t.GetFields(AllInstance | BindingFlags.DeclaredOnly))
                {
                    if (field.FieldType.IsValueType || !IsSerialized(field) || field.GetValue(target) != null ||
                        t.Assembly == typeof(MonoBehaviour).Assembly && !field.IsDefined(typeof(SerializeField), false))
                        continue;
                    var blank = Blank(field.FieldType, field.Name, go, depth, chain);
                    if (blank != null)
                        field.SetValue(target, blank);
                }
        }

        private static object Blank(Type type, string name, GameObject go, int depth, HashSet<Type> chain)
        {
            if (type == typeof(string))
                return "";
            if (type.IsArray)
                return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return Activator.CreateInstance(type);
            if (type.IsAbstract && typeof(Component).IsAssignableFrom(type))
            {
                // The prefab holds one of its concrete kinds: the one the project has.
                var kinds = type.Assembly.GetTypes().Where(t => !t.IsAbstract && type.IsAssignableFrom(t)).Take(2).ToArray();
                type = kinds.Length == 1 ? kinds[0] : type;
            }
            if (type.IsAbstract || type.IsInterface || typeof(Delegate).IsAssignableFrom(type))
                return null;
            // Unity leaves an unassigned GameObject or component reference null; here a new blank
            // object fills it, nested at most FillDepth levels deep and not again for a type
            // already in the chain.
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (depth >= FillDepth || chain.Contains(type))
                    return null;
                var child = new GameObject(name);
                child._placeholder = true;
                // A field named for a prefab holds an asset, which stays out of the scene.
                if (name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0)
                    child._isAsset = true;
                else
                    child.transform.SetParent(go.transform, false);
                if (type == typeof(GameObject))
                    return child;
                chain.Add(type);
                var component = AddComponent(child, type, depth + 1);
                chain.Remove(type);
                return component;
            }
            // Unity also gives an unset event field an empty event, but leaves an unassigned asset
            // reference (a texture, a clip) null where this creates a fresh instance named after
            // the field.
            if (typeof(Object).IsAssignableFrom(type) || typeof(UnityEventBase).IsAssignableFrom(type))
                return Create(type, name);
            if (IsSerializable(type) && !chain.Contains(type))
            {
                var instance = Create(type, name);
                if (instance != null && depth < FillDepth)
                {
                    chain.Add(type);
                    Fill(instance, type, go, depth + 1, chain);
                    chain.Remove(type);
                }
                return instance;
            }
            return null;
        }

        private static object Create(Type type, string name)
        {
            // Unity fills a serialized object without calling a constructor when it has no plain one.
            var instance = type.GetConstructor(AllInstance, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            if (instance is Object obj)
                obj.name = name;
            return instance;
        }

        #endregion
    }
}
