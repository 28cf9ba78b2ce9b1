// Stands in for Unity's asset types and Resources: textures hold pixels (the screen reads as black) and encode real PNGs;
// sprites are blank placeholders; Resources gives blank prefabs and sprites (see Load).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        Color32[] pixels;
        public Texture2D() : this(2, 2) { }
        public Texture2D(int width, int height) { Resize(width, height); }
        /// <summary>
        /// Format and mip chain are ignored: pixels are always 32-bit RGBA here, where Unity
        /// allocates storage in the given format.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        void Resize(int w, int h) { width = w; height = h; pixels = new Color32[w * h]; }

        // Copies from the screen, which the stand-in has nothing drawn on: opaque black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = destY; y < Math.Min(height, destY + (int)source.height); y++)
                for (int x = destX; x < Math.Min(width, destX + (int)source.width); x++) pixels[y * width + x] = new Color32(0, 0, 0, 255);
        }
        /// <summary>
        /// Does nothing here; Unity's Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }

        // Reads a PNG's size (the pixels stay blank); other data is refused as Unity refuses it.
        public bool LoadImage(byte[] data)
        {
            // Only PNG data passes this check, whereas Unity's LoadImage also decodes JPEG.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            Resize(BigEndian(data, 16), BigEndian(data, 20));
            return true;
        }
        static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++) { var p = pixels[y * width + x]; raw.Write(new[] { p.r, p.g, p.b, p.a }); }
            }
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            Put(header, 0, width); Put(header, 4, height); header[8] = 8; header[9] = 6;
            Chunk(png, "IHDR", header); Chunk(png, "IDAT", packed.ToArray()); Chunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }
        static void Put(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var len = new byte[4]; Put(len, 0, data.Length); s.Write(len);
            var body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (var b in body) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
            var c = new byte[4]; Put(c, 0, (int)~crc); s.Write(c);
        }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        /// <summary>
        /// The pivot argument is dropped, where Unity's sprite keeps it.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, name = texture?.name ?? "" };
    }

    public class Animator : Behaviour
    {
        readonly HashSet<string> triggers = new HashSet<string>();
        /// <summary>
        /// Only records the name; Unity's SetTrigger sets a parameter that drives the animator's
        /// state machine.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        // The prefabs whose script is not named as the prefab is (what the prefab files would say).
        static readonly Dictionary<string, string> prefabScripts = new Dictionary<string, string> { { "Loading", "LoadingDialog" } };

        // A prefab is a blank asset named after the path's last part, carrying the script of that name (any case) if one exists.
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        /// <summary>
        /// Without a type this stub looks for a prefab, where Unity's Resources.Load loads whatever
        /// asset lies at the path.
        /// </summary>
        public static Object Load(string path) => Load(path, typeof(GameObject));
        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue((path, type), out var found) && found) return found;
            string name = path.Split('/').Last();
            Object asset;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var prefab = new GameObject(name, true, true);
                string scriptName = prefabScripts.TryGetValue(name, out var mapped) ? mapped : name;
                var script = ScriptType(scriptName);
                if (script != null) prefab.AddComponent(script);
                asset = type == typeof(GameObject) ? prefab : (Object)prefab.GetComponent(type);
            }
            else if (type == typeof(Object) || type.IsAbstract) return null;
            else asset = (Object)Activator.CreateInstance(type, true);
            if (asset != null) { asset.name = name; cache[(path, type)] = asset; }
            return asset;
        }
        /// <summary>
        /// Always empty here; Unity returns every asset of the type under the folder.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object => Array.Empty<T>();

        internal static Type ScriptType(string name) => ScriptTypes().FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));

        static List<Type> scripts;
        static IEnumerable<Type> ScriptTypes() => scripts ??= AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
            .Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition).ToList();

        internal static void Reset() { cache.Clear(); scripts = null; }
    }
}
