// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, Transform):
// Unity is not here. It keeps the scene's live objects, destroys them, and makes == null true
// for a destroyed object, as the engine does.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        // Every live object, in the order it was made.
        internal static readonly List<Object> live = new List<Object>();
        internal bool destroyed;
        internal bool kept;

        public Object()
        {
            live.Add(this);
        }

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj == null) {
                return;
            }
            // This takes effect at once, while Unity destroys at the end of the current frame.
            obj.OnDestroyed();
            obj.destroyed = true;
            live.Remove(obj);
        }

        internal virtual void OnDestroyed()
        {
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be cloned here; Unity also instantiates a component together
            // with its object.
            return (T)(Object)((GameObject)(Object)original).Clone(null);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return live.OfType<T>().FirstOrDefault(o => !(o is Component c) || c.gameObject.activeInHierarchy);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            while (go.transform.parent != null) {
                go = go.transform.parent.gameObject;
            }
            go.kept = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        public Transform transform { get; }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            // Awake runs here even on an inactive object; Unity waits until the object is active.
            Attach(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public static GameObject Find(string name)
        {
            return live.OfType<GameObject>().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        private void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        internal void Detach(Component component)
        {
            components.Remove(component);
        }

        // A copy of this object, its components and children, as Instantiate makes it.
        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
            copy.active = active;
            // Only the position is copied, not localEulerAngles; Unity copies the whole transform.
            copy.transform.localPosition = transform.localPosition;
            copy.transform.SetParent(parent);
            foreach (Component component in components.Where(c => !(c is Transform))) {
                // Clones get no Awake call here; Unity runs Awake on an active clone.
                Component clone = component.Copy();
                live.Add(clone);
                copy.Attach(clone);
            }
            foreach (Transform child in transform) {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }

        internal override void OnDestroyed()
        {
            foreach (Transform child in transform) {
                Destroy(child.gameObject);
            }
            foreach (Component component in components.ToList()) {
                Destroy(component);
            }
            transform.SetParent(null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }

        internal override void OnDestroyed()
        {
            gameObject.Detach(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Vector3 localEulerAngles { get; set; }

        public Transform parent => parentTransform;

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        // Only local positions are kept here, so worldPositionStays changes nothing.
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        // Finds a child by name, or a descendant by a path such as "a/b".
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/')) {
                found = found?.children.FirstOrDefault(c => c.name == part);
            }
            return found;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }
}
