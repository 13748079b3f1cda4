// Stand-in for Unity's UnityEngine.Object: destroyed objects compare equal to null; Instantiate clones
// GameObject hierarchies; Destroy runs at the end of the frame.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        private int _id = ++_nextId;
        private string _name;
        internal bool _destroyed;
        internal bool _destroyQueued;

        public virtual string name
        {
            // This stub still returns the name of a destroyed object, while Unity throws a
            // MissingReferenceException for it.
            get { return _name; }
            set { _name = value; }
        }

        public int GetInstanceID()
        {
            return _id;
        }

        public override string ToString()
        {
            return (name ?? "") + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object))
                return false;
            return this == (Object) other;
        }

        public override int GetHashCode()
        {
            return _id;
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o._destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
                return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        internal Object ShallowCopy()
        {
            var copy = (Object) MemberwiseClone();
            copy._id = ++_nextId;
            copy.Cloned();
            return copy;
        }

        // A copy's own state that must not be shared with its original.
        internal virtual void Cloned()
        {
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (IsNull(obj))
                return;
            if (t > 0f)
                EngineHost.DestroyLater(obj, Time.time + t);
            else
                EngineHost.QueueDestroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target is Component c ? c.gameObject : null);
            if (go != null)
                go.transform.root.gameObject._dontDestroyOnLoad = true;
        }

        public static Object Instantiate(Object original)
        {
            return EngineHost.Clone(original, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var clone = EngineHost.Clone(original, null);
            var t = clone is GameObject go ? go.transform : ((Component) clone).transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T) Instantiate((Object) original);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T) EngineHost.SceneObjects(typeof(T)).FirstOrDefault();
        }
    }
}
