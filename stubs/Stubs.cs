// Stand-ins for Unity, BepInEx and the game, which can't be had here: only the members that are called.
// A game object is its own transform.
using System.Reflection;
using HarmonyLib;
using UnityEngine;

namespace UnityEngine
{
    public struct Vector3
    {
        public static Vector3 zero, one;
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            var source = original as GameObject;
            // Unlike Unity, which clones field values, the copy gets fresh components of each
            // type, so settings such as a renderer's material or enabled flag are not carried
            // over.
            GameObject copy = new(source.name, source.components.Select(c => c.GetType()).ToArray());
            copy.SetParent(parent, worldPositionStays);
            foreach (var child in source.children)
            {
                Instantiate(child, copy, false);
            }
            return copy as T;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject;

        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new();
        public Transform parent { get; private set; }
        public Vector3 localPosition, localScale;
        public Quaternion localRotation;

        /// <summary>
        /// Only a direct child with exactly this name matches; Unity also follows slash-separated
        /// paths.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

        /// <summary>
        /// The worldPositionStays argument is ignored and no local values change, unlike Unity,
        /// which adjusts them to keep the world pose when it is true.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent.children.Add(this);
        }
    }

    public class GameObject : Transform
    {
        internal readonly List<Component> components = new();
        public string tag;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            gameObject = this;
            foreach (var type in components)
            {
                var component = (Component)Activator.CreateInstance(type);
                component.gameObject = this;
                this.components.Add(component);
                // Only a non-public Awake is called here; Unity calls Awake whatever its access.
                type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
            }
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform rootBone;
    }

    public class Material : Object
    {
    }

    public class AssetBundle
    {
        private string[] lines;

        public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle { lines = File.ReadAllLines(path) } : null;

        public T LoadAsset<T>(string name) where T : Object
        {
            if (!lines.Any(l => l.StartsWith(name)))
            {
                return null;
            }
            string file = Path.GetFileNameWithoutExtension(name);
            if (typeof(T) == typeof(Material))
            {
                return new Material { name = file } as T;
            }
            GameObject asset = new(file);
            foreach (var parts in lines.Where(l => l.StartsWith(name + "/")).Select(l => l[(name.Length + 1)..].Split(' ')))
            {
                new GameObject(parts[0], parts.Skip(1).Select(t => Type.GetType("UnityEngine." + t)).ToArray()).SetParent(asset, false);
            }
            return asset as T;
        }
    }
}

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }

    public class PluginInfo
    {
        public string Location;
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
        protected Logging.ManualLogSource Logger { get; } = new();
        protected PluginInfo Info => new() { Location = GetType().Assembly.Location };
    }

    public static class HarmonyExtensions
    {
        public static void PatchAll(this Harmony harmony, Type type) => harmony.CreateClassProcessor(type).Patch();
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public void LogInfo(object data) => Console.WriteLine($"[Info] {data}");

        public void LogError(object data) => Console.WriteLine($"[Error] {data}");
    }
}

public class DressGirlAI : MonoBehaviour
{
    public MeshRenderer[] meshRenderers = [];
    public SkinnedMeshRenderer[] skinnedMeshRenderers;

    public virtual void Start()
    {
    }

    public static DressGirlAI Spawn()
    {
        GameObject girl = new("DressGirl", typeof(DressGirlAI));
        GameObject model = Child(girl, "DressGirlModel");
        Child(Child(Child(model, "AnimContainer"), "metarig"), "eyes", typeof(MeshRenderer));
        Child(model, "basemesh", typeof(SkinnedMeshRenderer));
        return girl.GetComponent<DressGirlAI>();
    }

    private static GameObject Child(Transform parent, string name, params Type[] components)
    {
        GameObject child = new(name, components);
        child.SetParent(parent, false);
        return child;
    }
}
