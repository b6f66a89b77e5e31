// Stand-in for the Unity engine, not the engine itself: the player loop that the start (host/) drives,
// since there is no editor scene here. Not part of the engine's API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static string lastLine;

        // Where the renderer prints what a player would see change; null prints nothing.
        public static TextWriter Output;

        // A prefab is an asset: it and its children leave the scene and get no Awake, Start or Update.
        public static void MakeAsset(GameObject prefab)
        {
            scene.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
                MakeAsset(child.gameObject);
        }

        // Loads the scene: Awake for every object in the order the objects were made.
        public static void LoadScene()
        {
            foreach (GameObject go in scene.ToArray())
                foreach (Component c in go.components.ToArray())
                    Send(c, "Awake");
        }

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var due = new List<MonoBehaviour>();
            foreach (GameObject go in scene.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour mb)
                            due.Add(mb);
            foreach (MonoBehaviour mb in due)
                if (!mb.started && mb != null && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            foreach (MonoBehaviour mb in due)
                if (mb.started && mb != null && mb.gameObject.activeInHierarchy)
                    Send(mb, "Update");
            Input.pressed = KeyCode.None;
            while (destroyQueue.Count > 0)
            {
                Object[] queued = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in queued)
                    DestroyNow(o);
            }
        }

        // Ends the scene at once, so that a new one can be built (a restart, or the next test).
        public static void Clear()
        {
            foreach (GameObject go in scene.ToArray())
                if (go.transform.parent == null)
                    DestroyNow(go);
            scene.Clear();
            destroyQueue.Clear();
            Input.pressed = KeyCode.None;
            Application.quitRequested = false;
        }

        public static void PressKey(KeyCode key) { Input.pressed = key; }

        static void DestroyNow(Object o)
        {
            if (o.destroyed)
                return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                foreach (Component c in go.components)
                {
                    Send(c, "OnDestroy");
                    c.destroyed = true;
                }
                go.transform.SetParent(null);
                scene.Remove(go);
            }
            else if (o is Component c)
            {
                Send(c, "OnDestroy");
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        // The engine calls a script's messages by name, private ones included.
        static void Send(Component c, string message)
        {
            if (!(c is MonoBehaviour))
                return;
            var key = (c.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
                return;
            try
            {
                method.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                // As in the engine, an exception in a script is logged and the frame goes on.
                Console.Error.WriteLine(e.InnerException);
            }
        }

        // Instantiate: copies the object with its children and components. The copies keep the
        // field values but not the event subscribers, and references inside the copied hierarchy
        // point to the copy.
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c)
                    CopyFields(c, (Component)pair.Value, map);
            foreach (Object o in map.Values)
                if (o is MonoBehaviour mb)
                {
                    mb.started = false;
                    Send(mb, "Awake");
                }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            foreach (Component c in original.components)
            {
                Component k = c.GetType() == typeof(Transform) ? copy.transform : (Component)Activator.CreateInstance(c.GetType());
                if (k != copy.transform)
                    copy.Attach(k);
                map[c] = k;
            }
            copy.transform.SetParent(parent);
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false))
                        continue;
                    object value = f.GetValue(from);
                    if (value is Delegate)
                        value = null;
                    else if (value is Object o && map.TryGetValue(o, out Object inside))
                        value = inside;
                    f.SetValue(to, value);
                }
        }

        // A line just printed is not printed again (a label and the text inside it say the same).
        internal static void Print(string line)
        {
            if (Output != null && line != lastLine)
                Output.WriteLine("  " + line);
            lastLine = line;
        }
    }
}
