// Stand-in for Unity's UnityEngine.Resources, TextAsset, ScriptableObject and the art asset types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

// Data comes from the game's Resources folder copied beside the program; art is a blank placeholder.

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        internal static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            MethodInfo awake = Headless.Engine.FindAny(type, "Awake");
            awake?.Invoke(so, null);
            MethodInfo enable = Headless.Engine.FindAny(type, "OnEnable");
            enable?.Invoke(so, null);
            return so;
        }
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip reports one second unless the length is set; Unity's length is read-only and
        /// gives the clip's real duration.
        /// </summary>
        public float length { get; set; } = 1f;
    }

    public class Material : Object
    {
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] textEndings = { ".json", ".txt", ".xml", ".bytes" };

        /// The game's Resources folder: DALNORA_RESOURCES, default Resources/ beside the program.
        public static string Root
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("DALNORA_RESOURCES");
                return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "Resources") : path;
            }
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        internal static Object Load(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            if (loaded.TryGetValue(key, out Object cached))
                return cached;
            Object result = null;
            string basePath = Path.Combine(Root, path);
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (File.Exists(basePath + ".json"))
                {
                    ScriptableObject so = ScriptableObject.CreateInstance(type);
                    Populate(so, JObject.Parse(File.ReadAllText(basePath + ".json")));
                    result = so;
                }
            }
            else if (type == typeof(TextAsset) || type == typeof(Object))
            {
                string file = textEndings.Select(e => basePath + e).FirstOrDefault(File.Exists);
                if (file != null)
                    result = new TextAsset { text = File.ReadAllText(file) };
            }
            else if (Exists(basePath))
                result = (Object)Activator.CreateInstance(type, true);
            if (result == null)
                return null;
            result.name = Path.GetFileName(path);
            loaded[key] = result;
            return result;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir))
                return new T[0];
            return Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta"))
                .Select(f => Path.GetFileNameWithoutExtension(f)).Distinct().OrderBy(n => n, StringComparer.Ordinal)
                .Select(n => Load<T>(path.TrimEnd('/') + "/" + n)).Where(o => o != null).ToArray();
        }

        static bool Exists(string basePath)
        {
            string dir = Path.GetDirectoryName(basePath);
            string name = Path.GetFileName(basePath);
            return Directory.Exists(dir) && Directory.GetFiles(dir).Any(f => Path.GetFileNameWithoutExtension(f) == name);
        }

        /// Fills the serialized fields of target from a JSON object, field by field.
        internal static void Populate(object target, JObject json)
        {
            var serializer = JsonSerializer.Create(new JsonSerializerSettings { Converters = { new Newtonsoft.Json.Converters.StringEnumConverter() } });
            foreach (FieldInfo f in Headless.Engine.SerializedFields(target.GetType()))
                if (json.TryGetValue(f.Name, out JToken token))
                    f.SetValue(target, token.ToObject(f.FieldType, serializer));
        }
    }
}
