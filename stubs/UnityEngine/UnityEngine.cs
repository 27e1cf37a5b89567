// Stand-in for the Unity engine, which can't be had here: only the members that the game's
// scripts and the player call, and the engine's own part that runs scenes, frames and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The engine's own part: the scene in play, its objects, scene loads and frames.
    public static class Engine
    {
        public static string[] Scenes;
        public static string Scene;
        public static Action<string> Build;
        public static bool Quitting;
        public static List<GameObject> Objects = new List<GameObject>();

        public static void Load(string name)
        {
            Objects.Clear();
            Scene = name;
            Build(name);
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var behaviours = Objects.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in behaviours.Where(b => Objects.Contains(b.gameObject)))
            {
                b.Call("Update");
                b.MoveCoroutines(deltaTime);
            }
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Removes a GameObject at once, while Unity defers destruction until after the current
        /// frame's updates. A component passed here is ignored, while Unity would remove just that
        /// component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.Objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform = new RectTransform();
        List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        public bool activeSelf => active;
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// A tag that no object has gives an empty array here, whereas Unity throws when the tag is
        /// not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Objects.Where(g => g.active && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        List<(string name, IEnumerator routine, float wait)> coroutines = new List<(string, IEnumerator, float)>();

        internal object Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        public void StartCoroutine(string methodName) => Resume(methodName, (IEnumerator)Call(methodName));

        public void StopCoroutine(string methodName) => coroutines.RemoveAll(c => c.name == methodName);

        void Resume(string name, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((name, routine, (routine.Current as WaitForSeconds)?.seconds ?? 0));
        }

        internal void MoveCoroutines(float deltaTime)
        {
            var due = coroutines.ToList();
            coroutines.Clear();
            foreach (var c in due)
            {
                if (c.wait - deltaTime > 0.0001f)
                    coroutines.Add((c.name, c.routine, c.wait - deltaTime));
                else
                    Resume(c.name, c.routine);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class RectTransform : Transform { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel => Array.IndexOf(Engine.Scenes, Engine.Scene);
        public static void LoadLevel(int index) => Engine.Load(Engine.Scenes[index]);
        public static void Quit() => Engine.Quitting = true;
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>
        /// Prints the clip's name instead of playing a sound.
        /// </summary>
        public void Play() => Console.WriteLine("Playing " + clip?.name);
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}

namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class PointerEventData
    {
        public RaycastResult pointerCurrentRaycast;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}
