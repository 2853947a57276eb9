// Stand-in for the Unity engine's objects and components (UnityEngine). Unity is a whole engine and
// can't run here, so it is not rebuilt: this holds only the members the game's scripts use, written
// from those callers, so that they run as the engine would call them. Host.cs steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Clones a GameObject (a prefab) into the scene; null is refused as the engine does.</summary>
        public static Object Instantiate(Object original)
        {
            if (!(original is GameObject prefab))
                throw new ArgumentException("The Object you want to instantiate is null.");
            // Only the name and tag are copied; Unity also clones the original's components and
            // children.
            return new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
        }

        /// <summary>The first component of type T on an active object of the scene.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public GameObject(string name) : this(name, true) { }

        /// <summary>An object outside the scene is an asset, such as a prefab that Resources.Load returns.</summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene)
                Host.scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike Unity, which sends them to the object's
        /// scripts when its active state changes.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            // Awake and OnEnable are sent even to a script on an inactive object; Unity waits
            // until the object is first activated.
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            (component as MonoBehaviour)?.Send("OnEnable");
            return component;
        }

        /// <summary>Calls the method of that name on each script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A message that no script receives does nothing here; Unity logs an error.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Send(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                (this as MonoBehaviour)?.Send(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, time, 0); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Schedule(this, methodName, time, repeatRate); }

        /// <summary>Runs the routine up to its first yield now; the host resumes it once a frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Whatever the routine yields, the host resumes it on the next frame; Unity would wait
            // out a WaitForSeconds, for instance.
            if (routine.MoveNext())
                Host.Resume(this, routine);
        }

        public static void print(object message) { Console.WriteLine(message); }

        /// <summary>Calls a method of this script by name, private ones included, as the engine's messages do.</summary>
        internal void Send(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) { return children[index]; }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    public class Avatar : Object { }

    public class Collider : Component { }

    public class CharacterController : Collider
    {
        /// <summary>
        /// The motion is added to the position with no collision, unlike Unity, which stops the
        /// move at colliders.
        /// </summary>
        public void Move(Vector3 motion) { transform.position = transform.position + motion; }
    }

    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Vector4 GetVector(string name) { return vectors.TryGetValue(name, out Vector4 value) ? value : default; }
        public void SetVector(string name, Vector4 value) { vectors[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0; }
        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    public class Shader : Object
    {
        internal static readonly HashSet<string> keywords = new HashSet<string>();
        public static void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public static bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is ignored; Unity adds it to the object when the script is added.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
