// Stand-in for UnityEngine's JsonUtility, with Unity's rules: public and [SerializeField] instance fields (not readonly,
// not [NonSerialized]; base class fields first), of primitive, string, enum, [Serializable] class/struct, 1-D array or
// List<T> types; no properties, no dictionaries, no nested collections. Null strings are written as "", null arrays and
// lists as [], null [Serializable] objects as their default values. Parsing hands on to System.Text.Json's JsonDocument.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const int MaxDepth = 10;

        static readonly ConcurrentDictionary<Type, FieldInfo[]> s_Fields = new ConcurrentDictionary<Type, FieldInfo[]>();

        static readonly JsonDocumentOptions s_ReadOptions = new JsonDocumentOptions
        {
            AllowTrailingCommas = true,
            CommentHandling = JsonCommentHandling.Skip,
        };

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            JsonWriterOptions options = new JsonWriterOptions
            {
                Indented = prettyPrint,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            };
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, options))
                {
                    WriteObject(writer, obj, obj.GetType(), 0);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            try
            {
                using (JsonDocument document = JsonDocument.Parse(json, s_ReadOptions))
                {
                    if (document.RootElement.ValueKind != JsonValueKind.Object)
                    {
                        throw new ArgumentException("JSON must represent an object type.");
                    }
                    // Builds the instance through Create even for MonoBehaviour or
                    // ScriptableObject types, which Unity's FromJson refuses to create.
                    object result = Create(type);
                    ReadFields(document.RootElement, result, type);
                    return result;
                }
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }

        // The fields Unity serializes, base class first, in declaration order.
        static FieldInfo[] FieldsOf(Type type)
        {
            return s_Fields.GetOrAdd(type, t =>
            {
                List<FieldInfo> fields = new List<FieldInfo>();
                Stack<Type> chain = new Stack<Type>();
                for (Type c = t; c != null && c != typeof(object) && c != typeof(ValueType); c = c.BaseType)
                {
                    chain.Push(c);
                }
                foreach (Type c in chain)
                {
                    foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                            && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && IsSerializable(f.FieldType, true))
                        {
                            fields.Add(f);
                        }
                    }
                }
                return fields.ToArray();
            });
        }

        static bool IsSerializable(Type type, bool collectionAllowed)
        {
            if (type.IsPrimitive || type == typeof(string) || type.IsEnum)
            {
                return type != typeof(IntPtr) && type != typeof(UIntPtr);
            }
            Type element = ElementOf(type);
            if (element != null)
            {
                return collectionAllowed && IsSerializable(element, false);
            }
            return IsCustom(type);
        }

        static bool IsCustom(Type type)
        {
            return !type.IsAbstract && !type.IsInterface && !type.IsArray && !typeof(Object).IsAssignableFrom(type)
                && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(IEnumerable).IsAssignableFrom(type);
        }

        // Element type of a 1-D array or List<T>; null for anything else.
        static Type ElementOf(Type type)
        {
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 ? type.GetElementType() : null;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return type.GetGenericArguments()[0];
            }
            return null;
        }

        static object Create(Type type)
        {
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return Activator.CreateInstance(type, true);
            }
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        static void WriteObject(Utf8JsonWriter writer, object obj, Type type, int depth)
        {
            writer.WriteStartObject();
            if (depth <= MaxDepth)
            {
                foreach (FieldInfo f in FieldsOf(type))
                {
                    writer.WritePropertyName(f.Name);
                    WriteValue(writer, f.GetValue(obj), f.FieldType, depth);
                }
            }
            writer.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter writer, object value, Type type, int depth)
        {
            if (type == typeof(string))
            {
                writer.WriteStringValue((string)value ?? "");
            }
            else if (type == typeof(bool))
            {
                writer.WriteBooleanValue((bool)value);
            }
            else if (type == typeof(float) || type == typeof(double))
            {
                string text = type == typeof(float)
                    ? ((float)value).ToString("R", CultureInfo.InvariantCulture)
                    : ((double)value).ToString("R", CultureInfo.InvariantCulture);
                if (text.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0)
                {
                    text += ".0";
                }
                writer.WriteRawValue(text, true);
            }
            else if (type.IsEnum || type.IsPrimitive)
            {
                object number = type.IsEnum ? Convert.ChangeType(value, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture)
                    : type == typeof(char) ? (int)(char)value : value;
                writer.WriteRawValue(Convert.ToString(number, CultureInfo.InvariantCulture), true);
            }
            else if (ElementOf(type) is Type element)
            {
                writer.WriteStartArray();
                if (value != null)
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        WriteValue(writer, item, element, depth);
                    }
                }
                writer.WriteEndArray();
            }
            else
            {
                WriteObject(writer, value ?? Create(type), type, depth + 1);
            }
        }

        static void ReadFields(JsonElement json, object target, Type type)
        {
            FieldInfo[] fields = FieldsOf(type);
            foreach (JsonProperty property in json.EnumerateObject())
            {
                foreach (FieldInfo f in fields)
                {
                    if (f.Name == property.Name)
                    {
                        if (TryRead(property.Value, f.FieldType, f.GetValue(target), out object value))
                        {
                            f.SetValue(target, value);
                        }
                        break;
                    }
                }
            }
        }

        // Reads one JSON value as TYPE; false (the field keeps its value) for null or a value of another kind.
        static bool TryRead(JsonElement json, Type type, object current, out object value)
        {
            value = null;
            switch (json.ValueKind)
            {
                case JsonValueKind.String:
                    if (type == typeof(string))
                    {
                        value = json.GetString();
                        return true;
                    }
                    return (type.IsPrimitive || type.IsEnum) && TryNumber(json.GetString(), type, out value);
                case JsonValueKind.Number:
                    if (type == typeof(string))
                    {
                        value = json.GetRawText();
                        return true;
                    }
                    return (type.IsPrimitive || type.IsEnum) && TryNumber(json.GetRawText(), type, out value);
                case JsonValueKind.True:
                case JsonValueKind.False:
                    if (type == typeof(bool))
                    {
                        value = json.ValueKind == JsonValueKind.True;
                        return true;
                    }
                    return false;
                case JsonValueKind.Array:
                    Type element = ElementOf(type);
                    if (element == null)
                    {
                        return false;
                    }
                    IList list = type.IsArray
                        ? Array.CreateInstance(element, json.GetArrayLength())
                        : (IList)Activator.CreateInstance(type);
                    int i = 0;
                    foreach (JsonElement item in json.EnumerateArray())
                    {
                        if (!TryRead(item, element, null, out object itemValue))
                        {
                            itemValue = element == typeof(string) ? "" : element.IsValueType || IsCustom(element) ? Create(element) : null;
                        }
                        if (type.IsArray)
                        {
                            list[i++] = itemValue;
                        }
                        else
                        {
                            list.Add(itemValue);
                        }
                    }
                    value = list;
                    return true;
                case JsonValueKind.Object:
                    if (!IsCustom(type))
                    {
                        return false;
                    }
                    value = current ?? Create(type);
                    ReadFields(json, value, type);
                    return true;
                default:
                    return false;
            }
        }

        static bool TryNumber(string text, Type type, out object value)
        {
            value = null;
            Type target = type.IsEnum ? Enum.GetUnderlyingType(type) : type;
            if (target == typeof(bool))
            {
                return false;
            }
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
            {
                return false;
            }
            try
            {
                if (target == typeof(float) || target == typeof(double))
                {
                    value = Convert.ChangeType(d, target, CultureInfo.InvariantCulture);
                }
                else if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l))
                {
                    value = target == typeof(char) ? (char)l : Convert.ChangeType(l, target, CultureInfo.InvariantCulture);
                }
                else if (ulong.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out ulong u))
                {
                    value = Convert.ChangeType(u, target, CultureInfo.InvariantCulture);
                }
                else
                {
                    value = Convert.ChangeType(Math.Truncate(d), target, CultureInfo.InvariantCulture);
                }
            }
            catch (OverflowException)
            {
                return false;
            }
            if (type.IsEnum)
            {
                value = Enum.ToObject(type, value);
            }
            return true;
        }
    }
}
