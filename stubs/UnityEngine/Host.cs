// Stand-in for the Unity engine, which these machines lack: the player loop that a host program
// starts and steps, frame by frame. It is not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<string> keys = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Action<int> buildScene;
        internal static bool building;
        internal static long frame;
        internal static int scene;
        internal static int? sceneToLoad;

        public static Vector3 mousePosition;
        public static bool quit;

        // Starts the engine anew: runs the BeforeSceneLoad methods of the assemblies that the host's
        // scenes use, then loads the first scene. buildScene creates the objects of scene n.
        public static void Start(Action<int> buildScene, int firstScene)
        {
            foreach (var g in objects)
                Destroy(g);
            objects.Clear();
            coroutines.Clear();
            touching.Clear();
            keys.Clear();
            axes.Clear();
            frame = 0;
            quit = false;
            sceneToLoad = null;
            SceneManager.Reset();
            Host.buildScene = buildScene;
            var host = buildScene.Method.Module.Assembly;
            // Only BeforeSceneLoad methods are run. AfterSceneLoad methods are never called here,
            // unlike Unity, which runs them once the first scene has loaded.
            foreach (var assembly in host.GetReferencedAssemblies().Select(Assembly.Load).Append(host))
                if (assembly.GetReferencedAssemblies().Any(a => a.Name == "UnityEngine"))
                    foreach (var method in assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                        if (method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()?.loadType == RuntimeInitializeLoadType.BeforeSceneLoad)
                            method.Invoke(null, null);
            Load(firstScene);
        }

        // The key counts as pressed down during the next frame.
        public static void Press(string key) => keys.Add(key);

        public static void Hold(string axis, float value) => axes[axis] = value;

        public static void Frame()
        {
            frame++;
            StartBehaviours();
            foreach (var b in Behaviours())
                Call(b, "Update");
            // A coroutine whose object is inactive is only paused here and resumes once the object
            // is active again; Unity stops all coroutines of an object that is deactivated.
            foreach (var c in coroutines.ToList())
                if (!c.done && c.resumeFrame <= frame && !c.owner.destroyed && c.owner.gameObject.activeInHierarchy)
                    c.Step();
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
            foreach (var b in Behaviours())
                Call(b, "LateUpdate");
            // Triggers are found after LateUpdate, by comparing the distance between centres with
            // the sum of the radii, and no Rigidbody is needed. Unity finds them in its physics
            // step, before Update, and needs a Rigidbody on one of the two.
            Triggers<Collider2D>("OnTriggerEnter2D", "OnTriggerExit2D", (a, b) => Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius);
            Triggers<Collider>("OnTriggerEnter", "OnTriggerExit", (a, b) => Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius);
            keys.Clear();
            if (sceneToLoad is int next)
            {
                sceneToLoad = null;
                Load(next);
            }
        }

        // Start comes before a behaviour's first Update, and before the host's input reaches a new scene.
        static void StartBehaviours()
        {
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

        // Each behaviour is checked again when its turn comes, since an earlier one may switch it off.
        static IEnumerable<MonoBehaviour> Behaviours() =>
            Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()
                .Where(b => b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy);

        static void Load(int index)
        {
            foreach (var g in objects.Where(g => !g.Kept).ToList())
            {
                Destroy(g);
                objects.Remove(g);
            }
            int first = objects.Count;
            scene = index;
            building = true;
            buildScene(index);
            building = false;
            foreach (var g in objects.Skip(first).ToList())
                if (g.activeInHierarchy)
                    foreach (var c in g.components.ToList())
                        Wake(c);
            SceneManager.Loaded(new Scene(index));
            StartBehaviours();
        }

        static void Destroy(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components)
                c.destroyed = true;
        }

        // What an object that becomes active gets: Awake the first time, then OnEnable.
        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour b))
                return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled)
                Call(b, "OnEnable");
        }

        static void Triggers<T>(string enter, string exit, Func<T, T, bool> overlap) where T : Component
        {
            var colliders = Active().SelectMany(g => g.components.OfType<T>()).ToList();
            var now = new HashSet<(Component, Component)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && overlap(colliders[i], colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var pair in now.Except(touching).ToList())
                Send(pair, enter);
            foreach (var pair in touching.Where(p => p.Item1 is T && !now.Contains(p)).ToList())
                Send(pair, exit);
            touching.RemoveWhere(p => p.Item1 is T);
            touching.UnionWith(now);
        }

        static void Send((Component a, Component b) pair, string message)
        {
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                if (!self.destroyed)
                    foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Call(b, message, other);
        }

        // Calls a message method, public or private, when the behaviour's class has one; an
        // exception is logged and the loop goes on, as in the engine.
        internal static void Call(object target, string name, params object[] args)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = key.Item1; method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
