// Plain stand-in of the Unity engine's objects and components: no renderer and no physics solver,
// only what the scripts, the missing classes, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;
        internal virtual bool Gone => destroyed;

        public static implicit operator bool(Object o) => o != null && !o.Gone;
        public override string ToString() => name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only the name and tag are copied, onto a new object with just a Transform, while
            // Unity's Instantiate clones the whole object with its components and children.
            // Anything that is not a GameObject fails the cast.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // The active objects of the scene (for GameObject), or their components of that type.
        public static Object[] FindObjectsOfType(Type type) =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g =>
                type == typeof(GameObject) ? new Object[] { g } : g.GetComponents(type)).ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];
        internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();
        public Component[] GetComponentsInChildren(Type type) =>
            GetComponents(type).Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren(type))).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        /// <summary>
        /// Matches the exact name only. Unity's Find also accepts a path such as "Parent/Child".
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        // Calls the method of that name, public or not, on each script of this object.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script receives does nothing here. Unity's default SendMessage
            // reports an error when it finds no receiver.
            foreach (MonoBehaviour script in GetComponents(typeof(MonoBehaviour)))
                script.Call(methodName, value);
        }

        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Gone => gameObject.destroyed;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
        public GUITexture guiTexture => gameObject.guiTexture;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(this, routine);
        public static void print(object message) => Console.WriteLine(message);

        internal void Call(string method, object value = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// The position is kept in world space and does not move when the parent moves, unlike
        /// Unity, where a child follows its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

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

        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
    }

    // The host's entry: it names the scenes and builds each one when it loads, then runs the frames.
    public static class PlayerLoop
    {
        static readonly List<(MonoBehaviour owner, IEnumerator body, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        static int frameCount;

        public static void Boot(string[] sceneNames, Action<string> buildScene)
        {
            Application.scenes = sceneNames;
            Application.build = buildScene;
            Application.platform = RuntimePlatform.WindowsPlayer;
            Application.quitRequested = false;
            PlayerPrefs.prefs.Clear();
            Input.buttonHeld = false;
            Input.keysHeld.Clear();
            Input.NextFrame();
            Time.timeScale = 1;
            AudioListener.pause = false;
            Load(0);
        }

        public static void Frame()
        {
            frameCount++;
            Input.NextFrame();
            GUI.drawn.Clear();
            foreach (MonoBehaviour script in Scripts())
                if (!script.started && Live(script)) { script.started = true; script.Call("Start"); }
            // FixedUpdate runs exactly once per frame here. Unity runs it on its own fixed
            // timestep, which can mean zero or several times in a frame.
            Run("FixedUpdate");
            // A press on a GUITexture raises OnMouseDown; Android's first touch is the mouse, iPhone has none.
            if (Input.GetMouseButtonDown(0) && Application.platform != RuntimePlatform.IPhonePlayer)
                foreach (GUITexture hit in Object.FindObjectsOfType(typeof(GUITexture)))
                    if (hit.HitTest(Input.mousePosition)) hit.gameObject.SendMessage("OnMouseDown");
            Run("Update");
            foreach (var routine in routines.ToArray())
                if (routine.frame < frameCount && Time.time >= routine.at && routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                    Resume(routine.owner, routine.body);
                }
            Run("LateUpdate");
            Run("OnGUI");
            Time.time += Time.deltaTime;
            if (Application.pending >= 0) Load(Application.pending);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext())
                routines.Add((owner, body, Time.time + (body.Current is WaitForSeconds wait ? wait.seconds : 0), frameCount));
        }

        static MonoBehaviour[] Scripts() => GameObject.all.SelectMany(g => g.GetComponents(typeof(MonoBehaviour))).Cast<MonoBehaviour>().ToArray();
        static bool Live(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy;

        static void Run(string method)
        {
            foreach (MonoBehaviour script in Scripts())
                if (script.started && Live(script)) script.Call(method);
        }

        // Every object of the old scene goes, then the host builds the new one.
        static void Load(int index)
        {
            Application.pending = -1;
            foreach (GameObject g in GameObject.all) g.destroyed = true;
            GameObject.all.Clear();
            routines.Clear();
            Application.loadedLevel = index;
            Application.loadedLevelName = Application.scenes[index];
            Application.build(Application.loadedLevelName);
        }
    }
}
