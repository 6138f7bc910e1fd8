// Stands in for Unity's assets: Resources (files under src/Resources), TextAsset, textures, prefabs, AssetBundle, and the yield instructions.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using StandIn;

namespace UnityEngine
{
    public class YieldInstruction { }

    /// <summary>A yield that a coroutine waits on while keepWaiting is true.</summary>
    internal interface IWait
    {
        bool keepWaiting { get; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction, IWait
    {
        internal Func<bool> done = () => true;
        public virtual bool isDone => done();
        public virtual float progress => isDone ? 1 : 0;
        /// <summary>
        /// This flag has no effect in this stub, whereas in Unity setting it to false holds
        /// progress at 0.9 and keeps isDone false until it is set back to true.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
        bool IWait.keepWaiting => !isDone;
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; }
        public string text => Encoding.UTF8.GetString(bytes);
        internal TextAsset(byte[] data) { bytes = data; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>A blank texture: the art is not part of the project.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        public Texture2D texture { get; private set; }
        /// <summary>
        /// The pivot and pixelsPerUnit arguments are ignored in this stub, whereas Unity builds the
        /// sprite from both.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { rect = rect, texture = texture, name = texture.name };
    }

    public class AudioClip : Object { }

    public static class Resources
    {
        /// <summary>
        /// Finds the file at path (no extension) under src/Resources. Data files load as TextAsset,
        /// .png/.jpg as a blank Texture2D, .prefab as a GameObject built from the component names it
        /// lists (one a line, an Animator followed by its clips as name:seconds), sound files as AudioClip.
        /// </summary>
        public static Object Load(string path)
        {
            string dir = Path.Combine(Host.ResourcesPath, Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta"));
            if (file == null) return null;
            Object asset;
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".png":
                case ".jpg":
                    asset = new Texture2D(4, 4);
                    break;
                case ".prefab":
                    asset = Prefab(name, File.ReadAllLines(file));
                    break;
                case ".ogg":
                case ".mp3":
                case ".wav":
                    asset = new AudioClip();
                    break;
                default:
                    asset = new TextAsset(File.ReadAllBytes(file));
                    break;
            }
            asset.name = name;
            return asset;
        }

        internal static GameObject Prefab(string name, string[] lines)
        {
            GameObject go = new GameObject(name, true);
            foreach (string line in lines.Where(l => l.Trim().Length > 0))
            {
                string[] parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                Type type = typeof(Object).Assembly.GetType("UnityEngine." + parts[0]) ?? throw new Exception("unknown component " + parts[0] + " in prefab " + name);
                Component c = go.AddComponent(type);
                if (c is Animator animator)
                    animator.runtimeAnimatorController = new RuntimeAnimatorController
                    {
                        animationClips = parts.Skip(1).Select(p => p.Split(':'))
                            .Select(p => new AnimationClip { name = p[0], length = float.Parse(p[1]) }).ToArray()
                    };
            }
            return go;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object o = Load(path);
            // Only the first file with that name is tried, so a same-named file of another type
            // gives null, whereas Unity looks for the asset that matches the type.
            return systemTypeInstance.IsInstanceOfType(o) ? o : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;

        /// <summary>
        /// The load runs at once on the calling thread and the request is already done, unlike
        /// Unity, which loads in the background.
        /// </summary>
        public static ResourceRequest LoadAsync(string path) => new ResourceRequest { asset = Load(path) };

        /// <summary>
        /// Nothing is unloaded in this stub, and the operation it returns is already done.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    /// <summary>A bundle is a zip file whose entries are its assets, loaded as TextAssets.</summary>
    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> assets = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) return null;
            AssetBundle bundle = new AssetBundle { name = Path.GetFileName(path) };
            using (ZipArchive zip = ZipFile.OpenRead(path))
                foreach (ZipArchiveEntry e in zip.Entries)
                    using (MemoryStream ms = new MemoryStream())
                    {
                        e.Open().CopyTo(ms);
                        bundle.assets[Path.GetFileNameWithoutExtension(e.Name)] = ms.ToArray();
                    }
            return bundle;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            if (!assets.TryGetValue(name, out byte[] data)) return null;
            if (typeof(T) == typeof(AssetBundleManifest)) return new AssetBundleManifest(Encoding.UTF8.GetString(data)) as T;
            if (typeof(T) == typeof(GameObject)) return Resources.Prefab(name, Encoding.UTF8.GetString(data).Split('\n')) as T;
            return new TextAsset(data) { name = name } as T;
        }
    }

    /// <summary>Lines "bundle: dependency dependency".</summary>
    public class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> deps = new Dictionary<string, string[]>();

        internal AssetBundleManifest(string text)
        {
            foreach (string line in text.Split('\n').Where(l => l.Contains(':')))
            {
                string[] kv = line.Split(':');
                deps[kv[0].Trim()] = kv[1].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public string[] GetAllDependencies(string assetBundleName) =>
            deps.TryGetValue(assetBundleName, out string[] d) ? d : new string[0];
    }
}
