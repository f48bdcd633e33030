// Stand-in for the Unity engine (not Unity's code): assets, Resources and the few value types that the
// Slime scripts, the example and the tests use, with only the members that they call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        // the game's Resources folder, a setting of the host's
        public static string Folder;
        internal static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

        // the host puts an asset at a path, as a prefab: a GameObject put here is then no part of the scene
        public static void Put(string path, Object asset)
        {
            if (asset is GameObject go) go.m_inScene = false;
            s_assets[path] = asset;
        }

        // the host's asset at that path, else a blank asset named after a file of that path, else null
        public static T Load<T>(string path) where T : Object
        {
            if (s_assets.TryGetValue(path, out var asset)) return asset as T ?? (asset as GameObject)?.GetComponent<T>();
            string file = Files(Path.GetDirectoryName(path)).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
            return file == null ? null : (T)Blank(file, typeof(T));
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance) =>
            Files(path).Select(f => Blank(f, systemTypeInstance)).ToArray();

        static IEnumerable<string> Files(string folder)
        {
            string dir = Path.Combine(Folder ?? "", folder);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta")) : new string[0];
        }

        static Object Blank(string file, Type type)
        {
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }

    public class Sprite : Object
    {
        public Rect textureRect;
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioClip : Object { }

    public class Font : Object { }

    public class Renderer : Component
    {
        /// <summary>
        /// A plain field: unlike Unity's, reading it makes no copy for this renderer, so a change
        /// reaches the shared asset.
        /// </summary>
        public Material material;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
    }

    public class HideInInspector : Attribute { }

    public struct Rect
    {
        public float width, height;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public static class ColorUtility
    {
        // #RRGGBB or #RRGGBBAA
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = default;
            // Only these two forms; Unity's also takes #RGB, #RGBA and color names.
            if (htmlString?.Length is not (7 or 9) || htmlString[0] != '#'
                || !uint.TryParse(htmlString.Substring(1), NumberStyles.HexNumber, null, out uint v)) return false;
            if (htmlString.Length == 7) v = v << 8 | 0xFF;
            color = new Color((v >> 24) / 255f, (v >> 16 & 0xFF) / 255f, (v >> 8 & 0xFF) / 255f, (v & 0xFF) / 255f);
            return true;
        }
    }
}
