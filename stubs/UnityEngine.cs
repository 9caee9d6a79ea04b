// Stand-in for the Unity engine, which is not rebuilt here: a plain tree of named objects with their
// components, and one printed line for what the engine would show or do.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// An object of the scene: a name, an active flag and its components, the first its Transform.
    /// </summary>
    public class GameObject
    {
        private static readonly List<GameObject> _Objects = new List<GameObject>();
        private readonly List<Component> _Components = new List<Component>();

        public string name;
        public bool   active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            _Objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)_Components[0]; }
        }

        private string Path
        {
            get { return transform.parent == null ? name : transform.parent.gameObject.Path + "/" + name; }
        }

        private bool IsWithin(GameObject ancestor)
        {
            return (Path + "/").StartsWith(ancestor.Path + "/");
        }

        /// <summary>
        /// Finds an object by its name or by the slash path of names that ends in it; null when
        /// there is none.
        /// </summary>
        public static GameObject Find(string path)
        {
            foreach (GameObject candidate in _Objects)
                if (candidate.Path == path || candidate.Path.EndsWith("/" + path))
                    return candidate;
            return null;
        }

        public static void Destroy(GameObject target)
        {
            _Objects.RemoveAll(candidate => candidate.IsWithin(target));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            _Components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return _Components.Find(component => type.IsInstanceOfType(component));
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (GameObject candidate in _Objects)
                if (candidate.IsWithin(this))
                    found.AddRange(candidate._Components.FindAll(component => type.IsInstanceOfType(component)));
            return found.ToArray();
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in _Components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    /// <summary>
    /// A part of an object.
    /// </summary>
    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return gameObject.GetComponentsInChildren(type);
        }
    }

    /// <summary>
    /// An object's place in the tree.
    /// </summary>
    public class Transform : Component
    {
        public Transform parent;
        public Vector3   localPosition;
    }

    /// <summary>
    /// A script's component.
    /// </summary>
    public class MonoBehaviour : Component
    {
    }

    /// <summary>
    /// A point on the screen.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// A point in the scene.
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
    }

    public enum TextureFormat
    {
        ARGB32
    }

    /// <summary>
    /// An image, sized from the PNG it loads.
    /// </summary>
    public class Texture2D
    {
        public string name;
        public int    width;
        public int    height;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width  = width;
            this.height = height;
        }

        public bool LoadImage(byte[] data)
        {
            // A PNG's header chunk holds its width and height, big-endian, at bytes 16 and 20.
            width  = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
            height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
            return true;
        }
    }

    /// <summary>
    /// A sound to play.
    /// </summary>
    public class AudioClip
    {
        public string name;
    }

    /// <summary>
    /// Plays sounds.
    /// </summary>
    public class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Debug.Log("Sound played: " + clip.name);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    /// <summary>
    /// The running program: its scenes, its folder, the network, and quitting, which only marks
    /// it as quitting.
    /// </summary>
    public static class Application
    {
        public static int  loadedLevel;
        public static bool isQuitting;

        public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        public static string dataPath
        {
            get { return AppContext.BaseDirectory; }
        }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Debug.Log("Scene loaded: " + index);
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Page opened: " + url);
        }

        public static void Quit()
        {
            isQuitting = true;
            Debug.Log("Quitting");
        }
    }

    /// <summary>
    /// The window.
    /// </summary>
    public static class Screen
    {
        public static bool fullScreen
        {
            set { Debug.Log(value ? "Full screen" : "Windowed"); }
        }
    }

    /// <summary>
    /// The length of the current frame, set by whoever runs the frames.
    /// </summary>
    public static class Time
    {
        public static float deltaTime;
    }

    /// <summary>
    /// Prints the engine's lines.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
