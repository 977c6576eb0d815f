// Stand-in for the Unity engine, which these machines lack: objects, components and behaviours,
// written from the calls of this project's scripts. It is not Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // An object of an unloaded scene compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object =>
            Host.Active().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        /// <summary>
        /// This copies only the object's own components, each by a shallow MemberwiseClone, and
        /// keeps the original's parent. Unity clones the whole child hierarchy, remaps references
        /// inside it and puts a clone made by this overload at the scene root.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = original.transform.parent;
            foreach (var c in original.components.Where(c => c != original.transform))
                copy.Add(c.Copy());
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool Kept => kept || transform.parent != null && transform.parent.gameObject.Kept;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            if (component is Transform replacement)
            {
                components.Remove(transform);
                replacement.position = transform.position;
                replacement.parent = transform.parent;
                transform = replacement;
            }
            return Add(component);
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (!Host.building && activeInHierarchy)
                Host.Wake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            if (value && !Host.building)
                foreach (var g in Host.objects.Where(g => g.activeInHierarchy && g.Within(this)).ToList())
                    foreach (var c in g.components.ToList())
                        Host.Wake(c);
        }

        bool Within(GameObject ancestor) => this == ancestor || transform.parent != null && transform.parent.gameObject.Within(ancestor);

        public static GameObject FindGameObjectWithTag(string tag) => Host.Active().FirstOrDefault(g => g.tag == tag);

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // The first step runs at once; the rest run in the frames that the player loop runs.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in Host.coroutines.Where(c => c.owner == this))
                c.done = true;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal long resumeFrame;
        internal bool done;

        internal void Step()
        {
            try
            {
                // A WaitForSeconds becomes ceil(seconds / Time.deltaTime - 0.001) frames, at least
                // 1, so 1 s at a deltaTime of 0.25 gives 4. Any other yielded value waits one
                // frame, whereas Unity waits for a yielded coroutine or other yield instruction to
                // finish.
                if (!routine.MoveNext())
                    done = true;
                else
                    resumeFrame = Host.frame + (routine.Current is WaitForSeconds wait ? System.Math.Max(1, (long)System.Math.Ceiling(wait.seconds / Time.deltaTime - 0.001)) : 1);
            }
            catch (System.Exception e)
            {
                done = true;
                Debug.LogException(e);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class Transform : Component
    {
        /// <summary>
        /// Position is kept per object and does not follow the parent, unlike Unity, where a
        /// child's world position moves with its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var forward = worldPosition - position;
            if (forward.sqrMagnitude > 1e-10f)
                rotation = Quaternion.LookRotation(forward, worldUp);
        }

        public void Rotate(Vector3 eulers, Space relativeTo) =>
            rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(eulers) : Quaternion.Euler(eulers) * rotation;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public static class RectTransformUtility
    {
        // A screen-space rectangle centred on its position.
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) =>
            Mathf.Abs(screenPoint.x - rect.position.x) <= rect.sizeDelta.x / 2 && Mathf.Abs(screenPoint.y - rect.position.y) <= rect.sizeDelta.y / 2;
    }

    public enum Space { World, Self }
}
