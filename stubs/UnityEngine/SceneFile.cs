// Stand-in for a Unity scene file: the objects a scene holds, their components, tags and the
// inspector values that matter; what the scene leaves unset is filled as Unity's serializer would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class SceneFile
    {
        readonly List<Component> declared = new List<Component>();
        readonly HashSet<Tuple<Component, string>> unset = new HashSet<Tuple<Component, string>>();

        public string Name { get; private set; }

        internal SceneFile(string name) { Name = name; }

        /// <summary>An object of the scene, under an optional parent.</summary>
        public GameObject Object(string name, Transform parent = null, string tag = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (tag != null) go.tag = tag;
            if (parent != null) go.transform.SetParent(parent);
            go.SetActive(active);
            return go;
        }

        /// <summary>A component of the scene; the scene's fields of its type are wired to it.</summary>
        public T Add<T>(GameObject on = null, string tag = null) where T : Component
        {
            GameObject go = on ?? Object(typeof(T).Name, null, tag);
            T c = go.GetComponent<T>() ?? go.AddComponent<T>();
            declared.Add(c);
            return c;
        }

        /// <summary>A component on its own new object, not wired to other fields (a label, an image...).</summary>
        public T Part<T>(string name, Transform parent = null, bool active = true) where T : Component
        {
            GameObject go = Object(name, parent, null, active);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>Fields the scene leaves empty (null), where a script tests for that.</summary>
        public void Unset(Component script, params string[] fields)
        {
            foreach (string f in fields) unset.Add(Tuple.Create(script, f));
        }

        /// <summary>The scene's declared component of that type, if it holds one.</summary>
        public T Get<T>() where T : Component
        {
            return declared.OfType<T>().FirstOrDefault();
        }

        // Each public field of an Object type left null gets the scene's component of that type where
        // it holds one, else a new active object named after the field (a script made so is then the
        // scene's one of its type); arrays and lists start empty.
        internal void Wire(List<GameObject> built)
        {
            for (int i = 0; i < built.Count; i++)
                foreach (MonoBehaviour script in built[i].components.OfType<MonoBehaviour>().ToList())
                    foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                        if (f.GetValue(script) == null && !unset.Contains(Tuple.Create((Component)script, f.Name)))
                            f.SetValue(script, Fill(f.FieldType, f.Name));
        }

        object Fill(Type type, string name)
        {
            if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType())) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (!typeof(Object).IsAssignableFrom(type)) return null;
            if (type == typeof(GameObject)) return new GameObject(name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                Component match = declared.FirstOrDefault(type.IsInstanceOfType);
                if (match != null) return match;
                GameObject go = new GameObject(name);
                if (type == typeof(Transform)) return go.transform;
                Component c = go.GetComponent(type) ?? go.AddComponent(type);
                if (c is MonoBehaviour) declared.Add(c);
                return c;
            }
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }

    internal static class GameObjectExtensions
    {
        internal static Component GetComponent(this GameObject go, Type type)
        {
            return go.components.FirstOrDefault(type.IsInstanceOfType);
        }
    }
}
