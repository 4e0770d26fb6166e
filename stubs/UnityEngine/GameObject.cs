// Stand-in for the Unity engine: scene objects, components and the lifecycle that Unity runs
// (Awake and OnEnable when an object becomes active in the hierarchy, Start once after that,
// OnDisable when it stops being active), written from what the game's scripts call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Copies the object with its components and children and puts the copy under parent,
        /// where it starts like any object that becomes active there.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = original.Copy();
            copy.transform.parent = parent;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        internal static void Send(Component component, string methodName)
        {
            component.GetType()
                .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)
                ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            if (activeInHierarchy)
            {
                Enable(new List<Component> { component });
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();

        public void SetActive(bool value) => Move(() => activeSelf = value);

        /// <summary>Calls the named method on every component of this object that has one.</summary>
        public void SendMessage(string methodName) => components.ToList().ForEach(c => Send(c, methodName));

        /// <summary>
        /// Runs a change of activeSelf or parent, then the lifecycle of every component whose
        /// object became active or inactive in the hierarchy through it.
        /// </summary>
        internal void Move(System.Action change)
        {
            bool was = activeInHierarchy;
            List<Component> before = was ? ActiveComponents() : null;
            change();
            if (was == activeInHierarchy)
            {
                return;
            }
            if (was)
            {
                before.ForEach(c => Send(c, "OnDisable"));
            }
            else
            {
                Enable(ActiveComponents());
            }
        }

        private List<Component> ActiveComponents() => Tree(false).SelectMany(g => g.components).ToList();

        private static void Enable(List<Component> enabled)
        {
            foreach (Component component in enabled)
            {
                if (!component.awoken)
                {
                    component.awoken = true;
                    Send(component, "Awake");
                }
                Send(component, "OnEnable");
            }
            foreach (Component component in enabled.Where(c => !c.started))
            {
                component.started = true;
                Send(component, "Start");
            }
        }

        private IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                yield break;
            }
            yield return this;
            foreach (Transform child in transform.children.ToList())
            {
                foreach (GameObject gameObject in child.gameObject.Tree(includeInactive))
                {
                    yield return gameObject;
                }
            }
        }

        private T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>An inactive root copy; its children keep their own activeSelf.</summary>
        internal GameObject Copy()
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = false };
            copy.transform.localPosition = transform.localPosition;
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                copy.Attach(component.Copy());
            }
            foreach (Transform child in transform.children)
            {
                GameObject childCopy = child.gameObject.Copy();
                childCopy.activeSelf = child.gameObject.activeSelf;
                childCopy.transform.Link(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public string name { get => gameObject.name; set => gameObject.name = value; }

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        internal Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>The stand-in draws no frames, so the time has passed at once.</summary>
        public void Invoke(string methodName, float time) => Send(this, methodName);
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent
        {
            get => parentTransform;
            set => gameObject.Move(() => Link(value));
        }

        internal void Link(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }
}
