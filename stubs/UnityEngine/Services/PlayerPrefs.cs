// Stand-in for UnityEngine's PlayerPrefs: int and string keys kept in PlayerPrefs.json under Application.persistentDataPath,
// written on every change (and on Save); read again when that folder changes.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly object s_Lock = new object();
        static Dictionary<string, object> s_Values;
        static string s_File;

        static Dictionary<string, object> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (s_Values == null || s_File != file)
                {
                    s_File = file;
                    s_Values = new Dictionary<string, object>();
                    if (File.Exists(file))
                    {
                        using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file)))
                        {
                            foreach (JsonProperty p in document.RootElement.EnumerateObject())
                            {
                                s_Values[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
                            }
                        }
                    }
                }
                return s_Values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            lock (s_Lock)
            {
                return Values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
            }
        }

        public static string GetString(string key, string defaultValue = "")
        {
            lock (s_Lock)
            {
                return Values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
            }
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        /// <summary>
        /// Private in this stub, unlike Unity's public PlayerPrefs.Save; every Set already writes
        /// the file through here.
        /// </summary>
        static void Save()
        {
            lock (s_Lock)
            {
                Dictionary<string, object> values = Values;
                Directory.CreateDirectory(Path.GetDirectoryName(s_File));
                File.WriteAllText(s_File, JsonSerializer.Serialize(values));
            }
        }

        static void Set(string key, object value)
        {
            lock (s_Lock)
            {
                Values[key] = value;
                Save();
            }
        }
    }
}
