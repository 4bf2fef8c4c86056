// Stand-in for the Unity engine (not the engine itself): its object model, Object, GameObject,
// Component, MonoBehaviour, Transform and RectTransform, with only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = string.Empty;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>Takes effect at the end of the frame, as in the engine.</summary>
        public static void Destroy(Object obj)
        {
            FrameDriver.DestroyAtFrameEnd(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // Marks the root of the target's hierarchy as kept, even when the target is not a
            // root. Unity applies this only to root objects and logs a warning otherwise.
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.transform.root.gameObject.kept = true;
        }

        /// <summary>
        /// Copies the object with its children and components; fields that point inside the
        /// copied tree point at the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent = null)
        {
            return FrameDriver.Copy(original, parent);
        }

        public override string ToString()
        {
            // Returns only the name. Unity's ToString adds the type in parentheses.
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        private bool active = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            // Every new object here gets a RectTransform. Unity gives a plain Transform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            FrameDriver.roots.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed)
                {
                    return false;
                }
                Transform parent = transform.parent;
                return parent != null ? parent.gameObject.activeInHierarchy : FrameDriver.roots.Contains(this);
            }
        }

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                FrameDriver.Refresh(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(string type)
        {
            return components.Find(component => component.GetType().Name == type);
        }

        /// <summary>The first active object of that name, kept objects included.</summary>
        public static GameObject Find(string name)
        {
            return FrameDriver.Find(name);
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool enableCalled;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// foreach walks the children as they were when the loop began.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale = Vector3.one;
        public Vector3 position;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get
            {
                Transform top = this;
                while (top.parentTransform != null)
                {
                    top = top.parentTransform;
                }
                return top;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        private List<Transform> Siblings
        {
            get { return parentTransform != null ? parentTransform.children : null; }
        }

        /// <summary>Appends this transform as the new parent's last child.</summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            if (newParent == parentTransform)
            {
                return;
            }
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                FrameDriver.roots.Remove(gameObject);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else
            {
                FrameDriver.roots.Add(gameObject);
            }
            FrameDriver.Refresh(gameObject);
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
            {
                throw new UnityException("Transform child out of bounds");
            }
            return children[index];
        }

        public int GetSiblingIndex()
        {
            return Siblings != null ? Siblings.IndexOf(this) : FrameDriver.roots.IndexOf(gameObject);
        }

        /// <summary>The index is clamped to the sibling range.</summary>
        public void SetSiblingIndex(int index)
        {
            if (Siblings == null)
            {
                return;
            }
            Siblings.Remove(this);
            Siblings.Insert(Math.Max(0, Math.Min(index, Siblings.Count)), this);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        /// <summary>
        /// Empty in this stub, so no size changes. Unity sets the size along the axis.
        /// </summary>
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
        }
    }
}
