// Stand-in for the Unity engine (UnityEngine), which can't be had here: not the engine, only what the
// scripts, the example and the tests call. Engine.Frame is its own call and plays one engine frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public class GameObject
    {
        public readonly string name;
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// SetActive here only flips the flag: it calls no OnEnable or OnDisable and leaves the
        /// object's coroutines running, where Unity stops them.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, null, routine);
        public void StartCoroutine(string methodName) =>
            Engine.Run(this, methodName, (IEnumerator)Engine.Find(GetType(), methodName).Invoke(this, null));
        public void StopCoroutine(string methodName) =>
            Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : Attribute { }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour
    {
        /// <summary>
        /// Nothing here calls these hooks; Unity calls them as the animator enters and leaves
        /// states.
        /// </summary>
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Component
    {
        // The behaviours that the controller holds; the host fills it.
        public readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1;

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
        /// <summary>
        /// A trigger here is a bool that stays set until ResetTrigger; Unity's animator clears it
        /// when a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => bools[name] = true;
        public void ResetTrigger(string name) => bools[name] = false;
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour => behaviours.OfType<T>().ToArray();

        /// <summary>
        /// This gives string.GetHashCode, which .NET may vary from run to run, while Unity's hash
        /// of a name is fixed.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();
    }

    public class CharacterController : Component { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing is played and nothing ends playback, so isPlaying stays true once a clip was
        /// set, unlike Unity, where it turns false when the clip ends.
        /// </summary>
        public void PlayDelayed(float delay) => isPlaying = clip != null;
    }

    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public int frame;
            public float wait, waited;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static int frameCount;

        /// <summary>One engine frame: time, physics, Start and Update, then the coroutines that are due.</summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // Bodies here only move by velocity times the frame time: no gravity, drag or
            // collisions, unlike Unity's physics.
            foreach (var body in objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
                body.transform.position += body.velocity * deltaTime;
            foreach (var behaviour in objects.ToArray().Where(o => o.activeSelf)
                         .SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()))
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            foreach (var routine in routines.ToArray())
                if (routines.Contains(routine) && frameCount >= routine.frame && (routine.waited += deltaTime) >= routine.wait)
                    Step(routine);
        }

        internal static void Run(MonoBehaviour owner, string name, IEnumerator body)
        {
            var routine = new Routine { owner = owner, name = name, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frameCount + 1;
            routine.waited = 0;
            routine.wait = routine.body.Current is WaitForSeconds wait ? wait.seconds : 0;
        }

        // Unity finds Awake, Start, Update and coroutine methods by name, private ones and those of a base class too.
        internal static MethodInfo Find(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                                  BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null) return method;
            }
            return null;
        }

        internal static void Call(object target, string name) => Find(target.GetType(), name)?.Invoke(target, null);
    }
}
