// Stand-in for Unity's JsonUtility, on System.Text.Json: public and [SerializeField] fields of
// [Serializable] classes, MonoBehaviours and ScriptableObjects; a reference to an engine Object is
// written {"instanceID":N} and read back as the live object with that id.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine.Host;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            if (obj == null)
                return "";
            var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                WriteFields(writer, obj);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>
        /// Any T is built here, MonoBehaviour and ScriptableObject types included, and then filled
        /// in; Unity's FromJson throws for those types and only accepts them through
        /// FromJsonOverwrite on an existing object.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            var obj = Activator.CreateInstance(typeof(T), true);
            FromJsonOverwrite(json, obj);
            return (T)obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using (var document = JsonDocument.Parse(json))
                ReadFields(document.RootElement, objectToOverwrite);
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                chain.Insert(0, t);
            return chain.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && Supported(f.FieldType));
        }

        static bool Supported(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
                return true;
            if (type.IsArray)
                return type.GetArrayRank() == 1 && Supported(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return Supported(type.GetGenericArguments()[0]);
            return type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract &&
                   type.Assembly != typeof(object).Assembly;
        }

        static void WriteFields(Utf8JsonWriter writer, object obj)
        {
            writer.WriteStartObject();
            foreach (var field in Fields(obj.GetType()))
            {
                writer.WritePropertyName(field.Name);
                WriteValue(writer, field.GetValue(obj), field.FieldType);
            }
            writer.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter writer, object value, Type type)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                writer.WriteStartObject();
                writer.WriteNumber("instanceID", value is Object obj && !obj.destroyed ? obj.id : 0);
                writer.WriteEndObject();
            }
            else if (type == typeof(string))
                writer.WriteStringValue((string)value ?? "");
            else if (type == typeof(bool))
                writer.WriteBooleanValue((bool)value);
            else if (type == typeof(float) || type == typeof(double))
            {
                double number = Convert.ToDouble(value);
                if (type == typeof(float))
                    writer.WriteNumberValue(double.IsFinite(number) ? (float)value : 0f);
                else
                    writer.WriteNumberValue(double.IsFinite(number) ? number : 0);
            }
            else if (type.IsPrimitive || type.IsEnum)
                writer.WriteNumberValue(Convert.ToInt64(value));
            else if (type.IsArray || type.IsGenericType)
            {
                var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                writer.WriteStartArray();
                foreach (var item in (IEnumerable)value ?? Array.Empty<object>())
                    WriteValue(writer, item, element);
                writer.WriteEndArray();
            }
            else
                WriteFields(writer, value ?? Activator.CreateInstance(type, true));
        }

        static void ReadFields(JsonElement element, object obj)
        {
            foreach (var field in Fields(obj.GetType()))
                if (element.TryGetProperty(field.Name, out var value))
                    field.SetValue(obj, ReadValue(value, field.FieldType, field.GetValue(obj)));
        }

        static object ReadValue(JsonElement element, Type type, object existing)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                return element.ValueKind == JsonValueKind.Object &&
                       element.TryGetProperty("instanceID", out var id) &&
                       Engine.objects.TryGetValue(id.GetInt32(), out var obj) && type.IsInstanceOfType(obj)
                    ? obj
                    : null;
            }
            if (type == typeof(string))
                return element.ValueKind == JsonValueKind.String ? element.GetString() : element.ToString();
            if (type == typeof(bool))
                return element.GetBoolean();
            if (type.IsEnum)
                return Enum.ToObject(type, element.GetInt64());
            if (type.IsPrimitive)
                return type == typeof(float) || type == typeof(double)
                    ? Convert.ChangeType(element.GetDouble(), type)
                    : Convert.ChangeType(Math.Round(element.GetDouble()), type);
            if (type.IsArray || type.IsGenericType)
            {
                var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = element.EnumerateArray().Select(e => ReadValue(e, elementType, null)).ToList();
                if (type.IsArray)
                {
                    var array = Array.CreateInstance(elementType, items.Count);
                    for (int i = 0; i < items.Count; i++)
                        array.SetValue(items[i], i);
                    return array;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in items)
                    list.Add(item);
                return list;
            }
            var target = existing ?? Activator.CreateInstance(type, true);
            ReadFields(element, target);
            return target;
        }
    }
}
