// The host's part of the Unity engine stand-in (not an engine API): the frame loop with the
// scripts' lifecycle, deferred destroys and scene loads, the log, and the pointer and keyboard
// input that the start program and the tests give the scripts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class FrameDriver
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static Action pendingScene;
        internal static InputField focused;
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysForNextFrame = new HashSet<KeyCode>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static readonly List<string> log = new List<string>();
        private static readonly List<Exception> exceptions = new List<Exception>();
        private static int lifecycleHeld;

        public static bool QuitRequested { get; internal set; }

        /// <summary>Where log lines go besides the log itself, as the engine's console.</summary>
        public static TextWriter Console { get; set; }

        /// <summary>Forgets every object and the log, and loads scene 0 in the next frame.</summary>
        public static void Start()
        {
            foreach (GameObject root in roots.ToArray())
            {
                DestroyNow(root);
            }
            toDestroy.Clear();
            keysForNextFrame.Clear();
            QuitRequested = false;
            lock (log)
            {
                log.Clear();
                exceptions.Clear();
            }
            SceneManagement.SceneManager.LoadScene(0);
        }

        /// <summary>
        /// A pending scene load, then Awake/OnEnable of new objects, Start of those not started,
        /// Update, OnGUI, then the frame's destroys, each in hierarchy order.
        /// </summary>
        public static void RunFrame()
        {
            if (pendingScene != null)
            {
                Action build = pendingScene;
                pendingScene = null;
                foreach (GameObject root in roots.ToArray())
                {
                    if (!root.kept)
                    {
                        DestroyNow(root);
                    }
                }
                lifecycleHeld++;
                build();
                lifecycleHeld--;
            }
            heldKeys.Clear();
            heldKeys.UnionWith(keysForNextFrame);
            keysForNextFrame.Clear();

            foreach (GameObject root in roots.ToArray())
            {
                Refresh(root);
            }
            foreach (Component component in ActiveComponents())
            {
                if (!component.started && component.gameObject.activeInHierarchy)
                {
                    component.started = true;
                    Send(component, "Start");
                }
            }
            foreach (string message in new[] { "Update", "OnGUI" })
            {
                foreach (Component component in ActiveComponents())
                {
                    if (component.started && component.gameObject.activeInHierarchy)
                    {
                        Send(component, message);
                    }
                }
            }
            foreach (Object obj in toDestroy.ToArray())
            {
                DestroyNow(obj as GameObject ?? ((Component)obj).gameObject);
            }
            toDestroy.Clear();
            heldKeys.Clear();
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++)
            {
                RunFrame();
            }
        }

        // ---- input, as the pointer and the keyboard give it ----

        /// <summary>Invokes the Button's onClick if it is active and interactable; a Toggle flips.</summary>
        public static bool Click(string objectName)
        {
            GameObject target = Find(objectName);
            Button button = target != null ? target.GetComponent<Button>() : null;
            Toggle toggle = target != null ? target.GetComponent<Toggle>() : null;
            if (button != null && button.interactable)
            {
                Handle(() => button.onClick.Invoke());
                return true;
            }
            if (toggle != null && toggle.interactable)
            {
                Handle(() => toggle.isOn = !toggle.isOn);
                return true;
            }
            return false;
        }

        /// <summary>Focuses the InputField and sets its text.</summary>
        public static bool TypeInto(string objectName, string text)
        {
            GameObject target = Find(objectName);
            InputField field = target != null ? target.GetComponent<InputField>() : null;
            if (field == null)
            {
                return false;
            }
            focused = field;
            field.text = text;
            return true;
        }

        /// <summary>Begin drag, drag, drop on the zone's drop handlers (none: on nothing), end drag.</summary>
        public static bool Drag(string cardName, string zoneName = null)
        {
            GameObject card = Find(cardName);
            GameObject zone = zoneName != null ? Find(zoneName) : null;
            if (card == null || (zoneName != null && zone == null))
            {
                return false;
            }
            PointerEventData eventData = new PointerEventData { pointerDrag = card, position = new Vector2(960, 540) };
            ForEach<IBeginDragHandler>(card, handler => handler.OnBeginDrag(eventData));
            ForEach<IDragHandler>(card, handler => handler.OnDrag(eventData));
            if (zone != null)
            {
                ForEach<IDropHandler>(zone, handler => handler.OnDrop(eventData));
            }
            ForEach<IEndDragHandler>(card, handler => handler.OnEndDrag(eventData));
            return true;
        }

        /// <summary>Holds the key down during the next frame.</summary>
        public static void HoldKey(KeyCode key)
        {
            keysForNextFrame.Add(key);
        }

        internal static bool IsKeyHeld(KeyCode key)
        {
            return heldKeys.Contains(key);
        }

        // ---- the log, written from any thread ----

        public static string[] Log
        {
            get { lock (log) { return log.ToArray(); } }
        }

        public static Exception[] Exceptions
        {
            get { lock (log) { return exceptions.ToArray(); } }
        }

        internal static void WriteLog(string line)
        {
            lock (log)
            {
                log.Add(line);
                Console?.WriteLine(line);
            }
        }

        private static void Report(Exception exception)
        {
            lock (log)
            {
                exceptions.Add(exception);
            }
            WriteLog(exception.ToString());
        }

        // ---- the hierarchy ----

        internal static GameObject Find(string objectName)
        {
            foreach (GameObject gameObject in Walk())
            {
                if (gameObject.name == objectName)
                {
                    return gameObject;
                }
            }
            return null;
        }

        /// <summary>The active objects, depth first in hierarchy order.</summary>
        public static List<GameObject> Walk()
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
            {
                AddActive(root.transform, found);
            }
            return found;
        }

        private static void AddActive(Transform transform, List<GameObject> found)
        {
            if (!transform.gameObject.activeSelf)
            {
                return;
            }
            found.Add(transform.gameObject);
            foreach (Transform child in transform.children)
            {
                AddActive(child, found);
            }
        }

        private static List<Component> ActiveComponents()
        {
            List<Component> found = new List<Component>();
            foreach (GameObject gameObject in Walk())
            {
                found.AddRange(gameObject.components);
            }
            return found;
        }

        /// <summary>Takes the object out of the scene, as an asset that Instantiate copies.</summary>
        internal static GameObject AsPrefab(GameObject gameObject)
        {
            roots.Remove(gameObject);
            return gameObject;
        }

        internal static void DestroyAtFrameEnd(Object obj)
        {
            toDestroy.Add(obj);
        }

        private static void DestroyNow(GameObject gameObject)
        {
            if (gameObject.destroyed)
            {
                return;
            }
            gameObject.destroyed = true;
            Refresh(gameObject);
            Transform transform = gameObject.transform;
            if (transform.parent != null)
            {
                transform.parent.children.Remove(transform);
            }
            roots.Remove(gameObject);
            foreach (Transform child in transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            if (focused != null && focused.gameObject == gameObject)
            {
                focused = null;
            }
        }

        // ---- the lifecycle ----

        /// <summary>
        /// Awake and OnEnable for the components that have become active, OnDisable for those that
        /// no longer are, through the object's whole tree.
        /// </summary>
        internal static void Refresh(GameObject gameObject)
        {
            if (lifecycleHeld > 0)
            {
                return;
            }
            bool active = gameObject.activeInHierarchy;
            foreach (Component component in gameObject.components.ToArray())
            {
                if (active && !component.awoken)
                {
                    component.awoken = true;
                    Send(component, "Awake");
                }
                if (active && !component.enableCalled)
                {
                    component.enableCalled = true;
                    Send(component, "OnEnable");
                }
                else if (!active && component.enableCalled)
                {
                    component.enableCalled = false;
                    Send(component, "OnDisable");
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        /// <summary>
        /// Calls the most derived method of that name, private and inherited ones included; an
        /// exception is logged and the frame goes on.
        /// </summary>
        private static void Send(Component component, string message)
        {
            Type type = component.GetType();
            MethodInfo method;
            lock (messages)
            {
                if (!messages.TryGetValue((type, message), out method))
                {
                    for (Type t = type; method == null && t != null; t = t.BaseType)
                    {
                        method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    }
                    messages[(type, message)] = method;
                }
            }
            if (method != null)
            {
                Handle(() => method.Invoke(component, null));
            }
        }

        private static void Handle(Action action)
        {
            try
            {
                action();
            }
            catch (TargetInvocationException exception)
            {
                Report(exception.InnerException);
            }
            catch (Exception exception)
            {
                Report(exception);
            }
        }

        private static void ForEach<T>(GameObject gameObject, Action<T> call)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is T handler)
                {
                    Handle(() => call(handler));
                }
            }
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            List<Component> copied = new List<Component>();
            lifecycleHeld++;
            GameObject copy = CopyTree(original, parent, copies, copied);
            copy.name = original.name + "(Clone)";
            foreach (Component component in copied)
            {
                Component target = (Component)copies[component];
                for (Type t = component.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value is Object pointed && copies.TryGetValue(pointed, out Object pointedCopy))
                        {
                            value = pointedCopy;
                        }
                        else if (value is Events.UnityEventBase)
                        {
                            value = Activator.CreateInstance(value.GetType());
                        }
                        field.SetValue(target, value);
                    }
                }
            }
            lifecycleHeld--;
            Refresh(copy);
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> copies, List<Component> copied)
        {
            GameObject copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            copy.transform.localScale = original.transform.localScale;
            copy.transform.SetParent(parent);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    copies[component] = copy.AddComponent(component.GetType());
                    copied.Add(component);
                }
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, copies, copied);
            }
            return copy;
        }
    }
}
