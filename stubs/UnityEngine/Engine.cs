// Stand-in for the Unity engine, which these machines lack: input, time, camera, animator, colliders
// and the attributes that this project's scripts use. It is not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyDown(string name) => Host.keys.Contains(name);

        /// <summary>
        /// The held value is returned at once with no smoothing, and GetAxisRaw below matches it;
        /// Unity smooths GetAxis for keyboard keys.
        /// </summary>
        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out var value) ? value : 0f;

        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        public static Vector3 mousePosition => Host.mousePosition;
    }

    public static class Time
    {
        /// <summary>
        /// A fixed sixtieth of a second in this stub, unlike Unity, which gives the time the last
        /// frame took.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public static class Application
    {
        public static bool isEditor => false;

        public static void Quit() => Host.quit = true;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    // An orthographic camera of size 5 over the whole screen.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(
            transform.position.x + (position.x / Screen.width * 2 - 1) * HalfWidth,
            transform.position.y + (position.y / Screen.height * 2 - 1) * orthographicSize,
            transform.position.z + position.z);

        public Vector3 WorldToViewportPoint(Vector3 position) => new Vector3(
            (position.x - transform.position.x) / HalfWidth / 2 + 0.5f,
            (position.y - transform.position.y) / orthographicSize / 2 + 0.5f,
            position.z - transform.position.z);

        public Vector3 ViewportToScreenPoint(Vector3 position) => new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
    }

    public class Animator : Behaviour
    {
        internal readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        internal string state;

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0f;

        public void Play(string stateName) => state = stateName;
    }

    // Trigger circles and spheres of a radius around the object's position.
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here, so nothing is added, whereas Unity adds the required component
        /// along with the script.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName;
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeLoadType loadType;

        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) => this.loadType = loadType;
    }
}
