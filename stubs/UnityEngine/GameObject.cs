// Stand-in for Unity's UnityEngine.GameObject: components, activation, hierarchy lookups.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _isAsset;
        internal bool _placeholder;
        internal bool _dontDestroyOnLoad;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var type in components)
                AddComponent(type);
        }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            if (withTransform)
            {
                // Every object made here gets a RectTransform, while Unity gives a new GameObject
                // a plain Transform.
                var t = new RectTransform();
                t._gameObject = this;
                _components.Add(t);
            }
            EngineHost.Register(this);
        }

        public Transform transform
        {
            get { return (Transform) _components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public int layer { get; set; }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!_activeSelf || _destroyed)
                    return false;
                var parent = transform.parent;
                return parent == null ? !_isAsset : parent.gameObject.activeInHierarchy;
            }
        }

        // Active up to the root, whether in the scene or in a prefab.
        internal bool ActiveInTree
        {
            get
            {
                var parent = transform.parent;
                return _activeSelf && !_destroyed && (parent == null || parent.gameObject.ActiveInTree);
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
                return;
            _activeSelf = value;
            EngineHost.Refresh(this);
        }

        public Component AddComponent(Type componentType)
        {
            return EngineHost.AddComponent(this, componentType, 0);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T) AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in _components)
                if (type.IsInstanceOfType(c) && !c._destroyed)
                    return c;
            // On a placeholder object a missing concrete component is added and returned, while
            // Unity's GetComponent returns null and adds nothing.
            if (_placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !_destroyed)
                return AddComponent(type);
            return null;
        }

        public T GetComponent<T>()
        {
            return (T) (object) GetComponent(typeof(T));
        }

        public Component[] GetComponents(Type type)
        {
            return _components.Where(c => type.IsInstanceOfType(c) && !c._destroyed).ToArray();
        }

        public T[] GetComponents<T>()
        {
            return GetComponents(typeof(T)).Cast<T>().ToArray();
        }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            var found = GetComponentsInChildren(type, includeInactive).FirstOrDefault();
            // The placeholder fallback goes through GetComponent, so it may add the component to
            // this object, which Unity never does.
            return found == null && _placeholder ? GetComponent(type) : found;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return (T) (object) GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var result = new List<Component>();
            Collect(this, type, includeInactive, result);
            return result.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        private static void Collect(GameObject go, Type type, bool includeInactive, List<Component> result)
        {
            if (!includeInactive && !go.ActiveInTree)
                return;
            result.AddRange(go.GetComponents(type));
            foreach (var child in go.transform._children.ToArray())
                Collect(child.gameObject, type, includeInactive, result);
        }

        public Component GetComponentInParent(Type type)
        {
            // Inactive objects are not skipped in this stub, while Unity's GetComponentInParent
            // returns only components on active objects.
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponents(type).FirstOrDefault();
                if (c != null)
                    return c;
            }
            return null;
        }

        public T GetComponentInParent<T>()
        {
            return (T) (object) GetComponentInParent(typeof(T));
        }

        public static GameObject Find(string name)
        {
            foreach (var go in EngineHost.SceneGameObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (name.Contains("/"))
                {
                    var path = name.TrimStart('/');
                    var first = path.Split('/')[0];
                    if (go.transform.parent == null && go.name == first)
                    {
                        // Only the root is checked for being active, so an inactive object below
                        // it can be returned, while Unity's Find returns only active objects.
                        var found = path == first ? go.transform : go.transform.Find(path.Substring(first.Length + 1));
                        if (found != null)
                            return found.gameObject;
                    }
                }
                else if (go.name == name)
                    return go;
            }
            return null;
        }

        #region Unity 4 shortcuts

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public ParticleSystem particleSystem
        {
            get { return GetComponent<ParticleSystem>(); }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        #endregion
    }
}
