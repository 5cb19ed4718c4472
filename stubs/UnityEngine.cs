// A plain stand-in for the Unity engine, which can't be had here: only the members that src/ and
// example/ call. PlayerLoop plays a frame and delivers a collision, as Unity's loop and physics do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Quaternion = System.Numerics.Quaternion;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public enum KeyCode { P, R }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this / magnitude : this;
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s, where Unity measures each frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    // Holds what the example sets for one frame.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new();
        public static readonly HashSet<KeyCode> keysDown = new();
        public static bool mouseUp;
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The clone is always active, whereas Unity's copy of an inactive object stays
            // inactive.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script) script.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform = new();
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            PlayerLoop.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject Find(string name) => PlayerLoop.scene.FirstOrDefault(g => g.activeSelf && g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => PlayerLoop.scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Identity;

        // Both move about the object's own axes, as Unity does by default.
        public void Translate(Vector3 translation)
        {
            var moved = System.Numerics.Vector3.Transform(new(translation.x, translation.y, translation.z), rotation);
            position += new Vector3(moved.X, moved.Y, moved.Z);
        }

        public void Rotate(Vector3 eulers)
        {
            const float toRadians = MathF.PI / 180;
            rotation *= Quaternion.CreateFromYawPitchRoll(eulers.y * toRadians, eulers.x * toRadians, eulers.z * toRadians);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// There is no mass or gravity: the force acts as on a mass of 1 and nothing falls, unlike
        /// Unity's default Rigidbody.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        internal ContactPoint contact;
        /// <summary>
        /// The index is ignored and the one contact returned, where Unity gives the contact at that
        /// index.
        /// </summary>
        public ContactPoint GetContact(int index) => contact;
    }

    public static class PlayerLoop
    {
        public static readonly List<GameObject> scene = new();

        // Start, the frame's collisions, Update, then each Rigidbody and NavMeshAgent moves.
        public static void Frame(Action collisions)
        {
            foreach (var script in Active<MonoBehaviour>().Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            collisions();
            foreach (var script in Active<MonoBehaviour>())
                Send(script, "Update");
            foreach (var body in Active<Rigidbody>())
                body.transform.position += body.velocity * Time.deltaTime;
            foreach (var agent in Active<AI.NavMeshAgent>())
                agent.Move();
            Input.axes.Clear();
            Input.keysDown.Clear();
            Input.mouseUp = false;
        }

        public static void Collide(GameObject a, GameObject b, Vector3 point)
        {
            // Both objects' scripts are called whatever components they have, where Unity needs
            // colliders and a Rigidbody.
            foreach (var (one, other) in new[] { (a, b), (b, a) })
                foreach (var script in one.components.OfType<MonoBehaviour>().ToList())
                    Send(script, "OnCollisionEnter", new Collision { gameObject = other, contact = { point = point } });
        }

        // Unloads the scene, calling each script's OnDestroy, as Unity does on unload and on quit.
        public static void Unload()
        {
            // Every script gets OnDestroy, even on objects that were never active, which Unity
            // skips.
            foreach (var script in scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                Send(script, "OnDestroy");
            scene.Clear();
        }

        static List<T> Active<T>() => scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();

        static void Send(MonoBehaviour script, string method, params object[] args) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public Vector3 velocity;
        Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;

        // Straight toward the destination at 3.5 units a second, stopping on it.
        internal void Move()
        {
            if (destination is not Vector3 target) return;
            var way = target - transform.position;
            velocity = way.magnitude > 3.5f * Time.deltaTime ? way.normalized * 3.5f : way / Time.deltaTime;
            transform.position += velocity * Time.deltaTime;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
