// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): not Unity, only what this project's scripts and their host call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        // Takes effect at the end of the frame.
        public static void Destroy(Object o) => Host.doomed.Add(o);

        // Clones a GameObject with copies of its components' fields, as Unity does with a prefab.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var from = (GameObject)original;
            var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = from.transform.localScale;
            foreach (var c in from.components)
                if (!(c is Transform))
                    copy.Attach((Component)c.MemberwiseClone());
            foreach (var c in copy.components.ToArray())
                Host.Call(c, "Awake");
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Host.scene.Add(this);
        }

        public GameObject gameObject => this;
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

        public static GameObject Find(string name) => Host.scene.Find(o => o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Host.scene.Find(o => o.tag == tag);

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Attach(new T());
            Host.Call(c, "Awake");
            return c;
        }

        internal T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            c.started = false;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    // The host calls Awake, Start, Update and OnGUI by name, as Unity does.
    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.Start(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Host.Start(this, routine);
    }

    // Degrees, y up, left-handed; no parenting, so local values are the world values.
    public sealed class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 localPosition { get => position; set => position = value; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public void Translate(Vector3 v) => position += rotation * v;

        public void RotateAroundLocal(Vector3 axis, float radians) =>
            rotation = rotation * Quaternion.AngleAxis(radians * 180 / (float)Math.PI, axis);

        // Forward toward the point, with world up: a yaw, then a pitch (positive x looks down).
        public void LookAt(Vector3 point)
        {
            Vector3 d = point - position;
            double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
            rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
        }
    }
}
