// Stand-in for Unity's Instantiate and the editor's part of the headless engine stand-in: cloning and placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

// Instantiate clones a hierarchy with its serialized fields (references inside the clone remapped to the
// copy); the editor's part gives unassigned references blank placeholders.

namespace UnityEngine.Headless
{
    public static partial class Engine
    {
        static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();

        /// The fields Unity serializes: public or [SerializeField], not static, readonly or [NonSerialized].
        public static FieldInfo[] SerializedFields(Type type)
        {
            if (serialized.TryGetValue(type, out FieldInfo[] found))
                return found;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(CompilerGeneratedAttribute), false))
                        list.Add(f);
            return serialized[type] = list.ToArray();
        }

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            if (!(original is GameObject) && !(original is Component))
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var made = new List<Component>();
            List<Component> outer = pendingAwake;
            pendingAwake = made;
            GameObject clone;
            try
            {
                clone = CloneObject(source, map);
                clone.name = source.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from && !(from is Transform))
                        CopyFields(from, pair.Value, map);
                Transform t = clone.transform;
                if (parent != null)
                    t.SetParent(parent, worldSpace);
                if (position.HasValue)
                {
                    t.position = position.Value;
                    t.rotation = rotation.Value;
                }
            }
            finally
            {
                pendingAwake = outer;
            }
            if (source.isPrefab || clone.activeInHierarchy)
            {
                if (outer != null)
                    outer.AddRange(made.Where(c => c.gameObject.activeInHierarchy));
                else
                    foreach (Component c in made.ToList())
                        Wake(c);
            }
            return map[original];
        }

        static GameObject CloneObject(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.active = source.active;
            go.layer = source.layer;
            go.tag = source.tag;
            map[source] = go;
            Transform st = source.transform, t = go.transform;
            if (st is RectTransform sr)
            {
                RectTransform rt = new RectTransform { sizeDelta = sr.sizeDelta, pivot = sr.pivot, anchorMin = sr.anchorMin, anchorMax = sr.anchorMax };
                rt.gameObject = go;
                go.components[0] = rt;
                t = rt;
            }
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            map[st] = t;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
                if (copy is Behaviour b)
                    b.SetEnabledSilently(((Behaviour)c).enabled);
            }
            foreach (Transform child in st.children)
            {
                GameObject cc = CloneObject(child.gameObject, map);
                cc.transform.SetParentSilently(t);
            }
            foreach (Component c in go.components)
                if (!(c is Transform))
                    pendingAwake.Add(c);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map));
        }

        static object CopyValue(object value, Type type, Dictionary<Object, Object> map)
        {
            if (value == null)
                return null;
            if (value is Object o)
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type vt = value.GetType();
            if (vt.IsPrimitive || vt.IsEnum || value is string || value is decimal)
                return value;
            if (value is Array array)
            {
                Type et = vt.GetElementType();
                Array copy = Array.CreateInstance(et, array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), et, map), i);
                return copy;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = vt.GetGenericArguments()[0];
                IList copy = (IList)Activator.CreateInstance(vt);
                foreach (object item in (IList)value)
                    copy.Add(CopyValue(item, et, map));
                return copy;
            }
            // Structs come back unchanged, so a reference inside a struct to an object in the
            // cloned hierarchy still points at the original, where Unity remaps it to the copy.
            if (vt.IsValueType)
                return value;
            if (vt.IsSerializable || vt.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(vt, true);
                CopyFields(value, copy, map);
                return copy;
            }
            // Any other reference type is shared between the original and the clone, where Unity
            // does not copy a field it does not serialize.
            return value;
        }

        static readonly Type[] artTypes = { typeof(Sprite), typeof(Font), typeof(AudioClip), typeof(Material) };

        /// The editor's part: fills each unassigned serialized reference of the components under root
        /// (a component, GameObject, Transform or art) with a blank placeholder named after the field,
        /// placeholders of the game's own components filled in turn; unset lists, arrays, strings and
        /// serializable classes become empty, as Unity's deserialization leaves them.
        public static void FillPlaceholders(GameObject root)
        {
            FillPlaceholders(root, new HashSet<Type>());
        }

        static void FillPlaceholders(GameObject root, HashSet<Type> path)
        {
            foreach (Component c in root.GetComponentsInChildren<Component>(true))
                if (!(c is Transform))
                    FillComponent(c, path);
        }

        static void FillComponent(Component c, HashSet<Type> path)
        {
            path = new HashSet<Type>(path) { c.GetType() };
            foreach (FieldInfo f in SerializedFields(c.GetType()))
            {
                if (f.GetValue(c) != null)
                    continue;
                object v = Blank(f.FieldType, f.Name, c.transform, path);
                if (v != null)
                    f.SetValue(c, v);
            }
        }

        static object Blank(Type type, string name, Transform owner, HashSet<Type> path)
        {
            if (type == typeof(string))
                return "";
            if (type.IsArray)
                return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return Activator.CreateInstance(type);
            if (artTypes.Any(a => a.IsAssignableFrom(type)) && !type.IsAbstract)
            {
                Object art = (Object)Activator.CreateInstance(type, true);
                art.name = name;
                return art;
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract || path.Contains(type) || path.Count > 6)
                    return null;
                GameObject go = new GameObject(name);
                go.transform.SetParent(owner, false);
                if (type == typeof(GameObject))
                    return go;
                if (type == typeof(Transform))
                    return go.transform;
                if (type == typeof(RectTransform))
                {
                    RectTransform rt = new RectTransform();
                    rt.gameObject = go;
                    go.components[0] = rt;
                    return rt;
                }
                Component added = go.AddComponent(type);
                if (type.Assembly != typeof(Engine).Assembly)
                    FillComponent(added, path);
                return added;
            }
            if (!type.IsValueType && !type.IsAbstract && !type.IsInterface && type.IsDefined(typeof(SerializableAttribute), false)
                && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return null;
        }
    }
}
