// A plain stand-in for Unity's objects, components, assets and frame loop, not Unity; Host does
// the engine's and the editor's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var component = original as Component;
            var source = component == null ? (GameObject)(Object)original : component.gameObject;
            var clone = source.Clone(position, rotation);
            return (T)(component == null ? (Object)clone : clone.components[source.components.IndexOf(component)]);
        }

        // Carried out at the end of the frame in which t seconds have passed.
        public static void Destroy(Object obj, float t = 0f) => Host.destroyQueue.Add((obj, Time.time + t));

        public static T[] FindObjectsOfType<T>() => Host.scene.SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool inScene;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent<Transform>();
            if (inScene)
                Enter();
        }

        void Enter()
        {
            inScene = true;
            Host.scene.Add(this);
            foreach (var b in components.OfType<Behaviour>())
                b.Awaken();
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.go = this;
            components.Add(c);
            if (inScene && c is Behaviour b)
                b.Awaken();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.name == name);

        // Copies each component with its field values.
        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(name + "(Clone)", false) { tag = tag };
            // Each field is copied shallowly, references included, while Unity's Instantiate
            // copies serialized data and points references within the copied hierarchy at the
            // copy.
            foreach (var c in components.Skip(1))
                clone.Add(c.Copy());
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Enter();
            return clone;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;

        public T GetComponent<T>() => go.GetComponent<T>();

        public bool CompareTag(string tag) => go.CompareTag(tag);

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled)
                    return;
                isEnabled = value;
                if (go.inScene)
                    Host.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        internal void Awaken()
        {
            Host.Send(this, "Awake");
            if (enabled)
                Host.Send(this, "OnEnable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Host.Resume(routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public void LookAt(Vector3 point)
        {
            var d = point - position;
            float pitch = -Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z));
            rotation = Quaternion.Euler(pitch * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public class WaitForSeconds(float seconds)
    {
        internal readonly float seconds = seconds;
    }

    public static class Application
    {
        public static bool quitCalled { get; private set; }

        /// <summary>
        /// Only records the call in quitCalled, which Unity's Application lacks; Unity's Quit
        /// closes the player.
        /// </summary>
        public static void Quit() => quitCalled = true;
    }

    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute(string header) : Attribute
    {
    }

    public static class Host
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly List<GameObject> scene = new();
        internal static readonly List<(Object obj, float time)> destroyQueue = new();
        static readonly List<(IEnumerator routine, float time)> coroutines = new();
        static readonly HashSet<(Collider, Collider)> contacts = new();

        public static void NewScene()
        {
            scene.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            contacts.Clear();
            InputAction.enabledActions.Clear();
            Time.time = Time.deltaTime = 0f;
            SceneManager.active = default;
        }

        // A template that the scene does not hold: no messages reach it and Find does not see it.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        // Sets a field as the scene file would, private [SerializeField] ones too.
        public static void SetField(object target, string field, object value) =>
            target.GetType().GetField(field, Members).SetValue(target, value);

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (int i = (int)MathF.Round(seconds / deltaTime); i > 0; i--)
                Frame(deltaTime);
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var b in behaviours)
                if (b.enabled && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var b in behaviours)
                if (b.enabled)
                    Send(b, "Update");

            // Coroutines here belong to no object and keep running after their behaviour is
            // destroyed; Unity stops them along with the object.
            foreach (var c in coroutines.Where(c => c.time <= Time.time).ToList())
            {
                coroutines.Remove(c);
                Resume(c.routine);
            }

            foreach (var agent in Object.FindObjectsOfType<NavMeshAgent>())
                if (!agent.isStopped && agent.destination.HasValue)
                    agent.transform.position = Vector3.MoveTowards(agent.transform.position, agent.destination.Value, agent.speed * deltaTime);

            // Each side of a contact that has just begun gets its message once.
            var colliders = Object.FindObjectsOfType<Collider>();
            foreach (var a in colliders)
                foreach (var b in colliders)
                {
                    if (a.go == b.go)
                        continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius)
                        contacts.Remove((a, b));
                    else if (contacts.Add((a, b)))
                        foreach (var m in a.go.components.OfType<MonoBehaviour>().ToList())
                            if (a.isTrigger || b.isTrigger)
                                Send(m, "OnTriggerEnter", b);
                            else
                                Send(m, "OnCollisionEnter", new Collision { gameObject = b.go });
                }

            foreach (var d in destroyQueue.Where(d => d.time <= Time.time).ToList())
            {
                destroyQueue.Remove(d);
                d.obj.destroyed = true;
                if (d.obj is GameObject go && scene.Remove(go))
                    go.components.ForEach(c => c.destroyed = true);
            }
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0f)));
        }

        // Messages are found by name, public or private, inherited ones too.
        internal static void Send(object target, string message, params object[] args)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(message, Members);
                if (m != null)
                {
                    // An exception thrown by a message stops the frame here, where Unity logs it
                    // and carries on; the method must also take exactly the sent arguments, while
                    // Unity lets OnCollisionEnter omit its parameter.
                    m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
            }
        }
    }

    // Every collider is a sphere of this radius about its object's position.
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;

        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();

        public Vector3 ClosestPoint(Vector3 point)
        {
            var d = point - transform.position;
            return d.magnitude <= radius ? point : transform.position + d.normalized * radius;
        }
    }

    public class SphereCollider : Collider
    {
    }

    public static class Physics
    {
        // Transforms are the only physics state here.
        public static void SyncTransforms()
        {
        }
    }

    public class Rigidbody : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        // The ground is the plane y = 0, met from above.
        public void Move(Vector3 motion)
        {
            var p = transform.position + motion;
            isGrounded = p.y <= 0 && transform.position.y >= 0;
            if (isGrounded)
                p.y = 0;
            transform.position = p;
        }
    }

    public class Animator : Behaviour
    {
        public string playing;

        public void Play(string stateName) => playing = stateName;
    }

    public class ParticleSystem : Component
    {
        public MainModule main = new MainModule();
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true from then on; in Unity a non-looping system stops once its duration
        /// has passed and its particles are gone.
        /// </summary>
        public void Play() => isPlaying = true;

        public class MainModule
        {
            public float duration = 5f;
            public MinMaxCurve startLifetime = new MinMaxCurve { constantMax = 5f };
        }

        public struct MinMaxCurve
        {
            public float constantMax;
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new();

        public Color GetColor(string name) => colors.GetValueOrDefault(name);

        public void SetColor(string name, Color color) => colors[name] = color;
    }

    public class Texture2D : Object
    {
    }

    public class ScriptableObject : Object
    {
    }
}
