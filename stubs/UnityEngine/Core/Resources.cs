// Stand-in for UnityEngine.Resources and TextAsset. Files are read from the "Resources" folder next to the
// running assembly (the build copies src/Resources there): a TextAsset is the first of PATH.txt, .json,
// .bytes, .csv or PATH itself. A GameObject is the template the view table (Views.cs) names for PATH.
// Any other asset type (Sprite, Texture, AudioClip, SpriteAtlas...) is a blank placeholder named after PATH;
// untyped, the path's first folder names that type.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] s_Extensions = { ".txt", ".json", ".bytes", ".csv", "" };
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        internal static string Folder
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        // Untyped: a text file, else a view template, else a placeholder of the asset type that names
        // the path's first folder ("SpriteAtlas/headAtlas" is a SpriteAtlas), else null.
        public static Object Load(string path)
        {
            Object asset = Load(path, typeof(TextAsset)) ?? Load(path, typeof(GameObject));
            int slash = path.IndexOf('/');
            if (asset != null || slash < 0)
                return asset;
            string folder = path.Substring(0, slash);
            foreach (Type type in typeof(Object).Assembly.GetTypes())
            {
                if (type.Name == folder && typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
                    return Load(path, type);
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.FullName + ":" + path;
            if (cache.TryGetValue(key, out Object found))
                return found;
            Object asset;
            if (systemTypeInstance == typeof(TextAsset))
                asset = LoadText(path);
            else if (systemTypeInstance == typeof(GameObject))
                asset = Views.Template(path);
            else
            {
                asset = (Object)Activator.CreateInstance(systemTypeInstance);
                asset.name = Path.GetFileName(path);
            }
            if (asset != null)
                cache[key] = asset;
            return asset;
        }

        static TextAsset LoadText(string path)
        {
            foreach (string extension in s_Extensions)
            {
                string file = Path.Combine(Folder, path + extension);
                if (File.Exists(file))
                {
                    TextAsset text = new TextAsset(File.ReadAllBytes(file));
                    text.name = Path.GetFileName(path);
                    return text;
                }
            }
            return null;
        }

        // Only named assets can be placeholders, so a folder holds none.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            return new T[0];
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation operation = new AsyncOperation();
            operation.Finish();
            return operation;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset() : this(new byte[0])
        {
        }

        public TextAsset(string text) : this(System.Text.Encoding.UTF8.GetBytes(text))
        {
        }

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public byte[] bytes
        {
            get { return m_Bytes; }
        }

        public string text
        {
            get
            {
                using (StreamReader reader = new StreamReader(new MemoryStream(m_Bytes), System.Text.Encoding.UTF8, true))
                    return reader.ReadToEnd();
            }
        }
    }
}
