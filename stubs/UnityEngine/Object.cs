// A stand-in for the Unity engine, not the engine: objects, components, messages and the frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        internal bool destroyed;

        /// <summary>
        /// As in the engine, a destroyed Object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public static void Destroy(Object obj)
        {
            if ((object)obj == null)
            {
                return;
            }
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
                Engine.objects.Remove(gameObject);
                Engine.kept.Remove(gameObject);
            }
            // The object is marked destroyed at once, so it compares equal to null straight away.
            // Unity destroys at the end of the frame and also takes a destroyed component off its
            // GameObject, which this stub does not.
            obj.destroyed = true;
        }

        /// <summary>
        /// Every live component of type T in the world.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in Engine.objects)
            {
                foreach (Component component in gameObject.components)
                {
                    // Components on inactive GameObjects are included here, unlike Unity's
                    // FindObjectsOfType, which skips inactive objects by default.
                    if (component is T match)
                    {
                        found.Add(match);
                    }
                }
            }
            return found.ToArray();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // A component passed here throws InvalidCastException in this stub, while Unity
            // accepts a component and keeps its GameObject.
            Engine.kept.Add((GameObject)target);
        }

        /// <summary>
        /// A new GameObject holding a member-wise copy of each of the original's components.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Position and rotation are ignored, and components are shallow copies, so reference
            // fields such as lists are shared with the original. Unity deep-copies serialized data
            // and calls Awake on an active clone during Instantiate, where this stub waits for the
            // next frame.
            GameObject source = ((Component)(Object)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(source.activeSelf);
            Object result = null;
            foreach (Component component in source.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                if (ReferenceEquals(component, original))
                {
                    result = clone;
                }
            }
            return (T)result;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            // worldPositionStays is ignored and the parent keeps no list of children; only the
            // parent reference changes.
            this.parent = parent;
        }
    }

    public class RectTransform : Transform
    {
    }

    public enum SendMessageOptions
    {
        RequireReceiver
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        /// <summary>
        /// The first Transform added is the object's own; one is made when none was added.
        /// </summary>
        public Transform transform { get { return GetComponent<Transform>() ?? AddComponent<Transform>(); } }

        public void SetActive(bool value)
        {
            // Only this flag changes here: no OnEnable or OnDisable is sent, which Unity does.
            active = value;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in Engine.objects)
            {
                if (gameObject.active && gameObject.name == name)
                {
                    return gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// A class with no parameterless constructor is created uninitialized, as the engine does.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            ConstructorInfo constructor = typeof(T).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            T component = constructor != null ? (T)constructor.Invoke(null) : (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
            component.gameObject = this;
            // Awake is not called here, unlike Unity, which calls it during AddComponent on an
            // active object; Engine.RunFrame calls it on the next frame.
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

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Send(methodName, new object[0]);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Send(methodName, new object[] { value });
        }

        private void Send(string methodName, object[] arguments)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour && Engine.Call(behaviour, methodName, arguments))
                {
                    received = true;
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    /// <summary>
    /// The engine's own work, which the host drives: the frame loop, key presses and the world.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<GameObject> kept = new HashSet<GameObject>();
        private static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        private static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static List<Routine> routines = new List<Routine>();
        private static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
        }

        /// <summary>
        /// Destroys every object, kept ones too, so that the next scene starts from nothing.
        /// </summary>
        public static void ClearWorld()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                Object.Destroy(gameObject);
            }
            awoken.Clear();
            started.Clear();
            routines.Clear();
            pressed.Clear();
            keysDown.Clear();
            SceneManagement.SceneManager.Clear();
            Application.quitRequested = false;
        }

        /// <summary>
        /// Makes Input.GetKeyDown(key) true for the next frame only.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            keysDown = pressed;
            pressed = new HashSet<KeyCode>();
            // A coroutine started during this frame starts waiting from the next one.
            Routine[] waiting = routines.ToArray();

            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                if (awoken.Add(behaviour))
                {
                    Call(behaviour, "Awake", new object[0]);
                }
            }
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                if (started.Add(behaviour))
                {
                    Call(behaviour, "Start", new object[0]);
                }
            }
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                Call(behaviour, "Update", new object[0]);
            }

            foreach (Routine routine in waiting)
            {
                routine.wait -= deltaTime;
                if (routine.wait <= 0 && routines.Contains(routine))
                {
                    Advance(routine);
                }
            }

            foreach (GameObject gameObject in objects.ToArray())
            {
                Animator animator = gameObject.GetComponent<Animator>();
                if (gameObject.activeSelf && animator != null)
                {
                    animator.normalizedTime += deltaTime;
                }
            }
            keysDown.Clear();
            SceneManagement.SceneManager.FinishLoad();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        private static void Advance(Routine routine)
        {
            if (routine.owner == null || !routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.wait = wait != null ? wait.seconds : 0;
        }

        private static IEnumerable<MonoBehaviour> ActiveBehaviours()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (gameObject.activeSelf && component is MonoBehaviour behaviour && behaviour != null)
                    {
                        yield return behaviour;
                    }
                }
            }
        }

        /// <summary>
        /// Calls the method of that name, public or private, that takes the given arguments.
        /// </summary>
        internal static bool Call(MonoBehaviour behaviour, string methodName, object[] arguments)
        {
            foreach (MethodInfo method in behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (method.Name == methodName && method.GetParameters().Length == arguments.Length)
                {
                    try
                    {
                        method.Invoke(behaviour, arguments);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
