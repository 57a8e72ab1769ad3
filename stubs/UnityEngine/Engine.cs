// Stand-in for the Unity engine's player loop (no such public class exists in the engine): the host lays
// out scenes through it and runs frames. It keeps the engine's rules: Awake when a component is added to an
// active object (after the whole scene is laid out, while a scene loads), OnEnable/OnDisable with
// SetActive, Start before the first Update, Invoke and coroutines after Update, coroutines stopped when
// their object goes inactive, Destroy and scene loads at the end of the frame, DontDestroyOnLoad objects
// kept, and exceptions in scripts logged without stopping the loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds of game time that one frame lasts.</summary>
        public static float FrameTime = 0.05f;

        /// <summary>The scenes by build index, each laying out its objects.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int frameCount;
        static bool building;
        static int? sceneRequest;

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float time, repeat;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
            public int resumeFrame;
        }

        /// <summary>The objects of the loaded scenes, roots and children, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed).ToList();

        /// <summary>Runs a scene's layout; Awake and OnEnable then reach the scripts on its active objects in the order they were added.</summary>
        public static void Build(Action layout)
        {
            var before = new HashSet<MonoBehaviour>(behaviours);
            building = true;
            try { layout(); }
            finally { building = false; }
            foreach (var b in behaviours.Where(b => !before.Contains(b)).ToList())
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Awaken(b);
        }

        /// <summary>Replaces the scene's objects, but those kept on load, with those of scene index.</summary>
        public static void LoadScene(int index)
        {
            foreach (var go in objects.Where(o => o.transform.parent == null && !kept.Contains(o)).ToList()) DestroyNow(go);
            Build(Scenes[index]);
            DestroyDoomed();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = FrameTime;
            // Game time goes up by FrameTime each frame, however long the frame really takes;
            // Unity advances it by the real time that passed.
            Time.time += FrameTime;
            foreach (var b in behaviours.ToList())
                if (!b.started && b.awoken && !b.destroyed && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            // Start and Update are the only per-frame calls that reach scripts here; Unity also
            // runs LateUpdate and FixedUpdate, which are never called in this loop.
            foreach (var b in behaviours.ToList())
                if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, "Update");
            foreach (var invocation in invocations.ToList())
            {
                if (invocation.time > Time.time || !invocations.Contains(invocation)) continue;
                if (invocation.repeat > 0) invocation.time += invocation.repeat;
                else invocations.Remove(invocation);
                if (Method(invocation.target.GetType(), invocation.method, 0) == null)
                    Debug.LogError("Trying to Invoke method: " + invocation.target.GetType().Name + "." + invocation.method + " couldn't be called.");
                Call(invocation.target, invocation.method);
            }
            foreach (var routine in routines.ToList())
                if (routines.Contains(routine) && routine.resumeAt <= Time.time && routine.resumeFrame <= frameCount) Step(routine);
            EndOfFrame();
        }

        /// <summary>Sends a message, such as OnApplicationPause, to every script on an active object.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (var b in behaviours.ToList())
                if (b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, message, args);
        }

        internal static void Created(GameObject go) => objects.Add(go);

        internal static void Added(Component component)
        {
            if (!(component is MonoBehaviour b)) return;
            behaviours.Add(b);
            if (!building && b.gameObject.activeInHierarchy) Awaken(b);
        }

        /// <summary>Takes an object out of the scene, as an asset that Resources hands out.</summary>
        internal static void MakeAsset(Object asset)
        {
            if (!(asset is GameObject go)) return;
            foreach (var part in go.GetComponentsInChildren<Transform>(true))
            {
                objects.Remove(part.gameObject);
                behaviours.RemoveAll(b => b.gameObject == part.gameObject);
            }
        }

        static void Awaken(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (building) return;
            foreach (var part in Subtree(go))
                foreach (var b in part.components.OfType<MonoBehaviour>().ToList())
                {
                    if (nowActive)
                    {
                        if (!part.activeInHierarchy) continue;
                        if (!b.awoken) Awaken(b);
                        else if (b.enabled) Call(b, "OnEnable");
                    }
                    else if (b.awoken)
                    {
                        routines.RemoveAll(r => r.owner == b);
                        if (b.enabled) Call(b, "OnDisable");
                    }
                }
        }

        /// <summary>The object and those of its children that are active themselves.</summary>
        static List<GameObject> Subtree(GameObject go)
        {
            var list = new List<GameObject> { go };
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) list.AddRange(Subtree(child.gameObject));
            return list;
        }

        internal static void KeepOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            kept.Add(go);
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !doomed.Contains(obj)) doomed.Add(obj);
        }

        static void EndOfFrame()
        {
            DestroyDoomed();
            if (sceneRequest is int index)
            {
                sceneRequest = null;
                LoadScene(index);
            }
        }

        static void DestroyDoomed()
        {
            foreach (var obj in doomed.ToList()) DestroyNow(obj);
            doomed.Clear();
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var component in go.components.ToList()) DestroyNow(component);
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
                kept.Remove(go);
                go.destroyed = true;
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour b)
                {
                    if (b.awoken && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                    if (b.awoken) Call(b, "OnDestroy");
                    behaviours.Remove(b);
                    invocations.RemoveAll(i => i.target == b);
                    routines.RemoveAll(r => r.owner == b);
                }
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
            else obj.destroyed = true;
        }

        internal static void RequestScene(int index) => sceneRequest = index;

        internal static Object FindObjectOfType(Type type) =>
            objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat) =>
            invocations.Add(new Invocation { target = target, method = method, time = Time.time + time, repeat = repeat });

        internal static void CancelInvokes(MonoBehaviour target, string method = null) =>
            invocations.RemoveAll(i => i.target == target && (method == null || i.method == method));

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        static void Step(Routine routine)
        {
            bool more;
            try { more = routine.body.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { routines.Remove(routine); return; }
            routine.resumeFrame = frameCount + 1;
            // WaitForSeconds is the only value that delays longer than one frame. Any other
            // yielded value, a Coroutine or nested IEnumerator included, resumes the next frame;
            // Unity waits for a yielded coroutine to finish. Example: a WaitForSeconds(0.12f)
            // yielded at time 1.0 sets resumeAt to 1.12, so the routine resumes at the frame where
            // Time.time reaches 1.15 with the default FrameTime.
            routine.resumeAt = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        /// <summary>Calls a method by name, private ones too, as the engine's messages do; a missing one is skipped.</summary>
        internal static object Call(object target, string name, params object[] args)
        {
            var method = Method(target.GetType(), name, args.Length);
            if (method == null) return null;
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }

        static MethodInfo Method(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                methods[key] = method;
            }
            return method;
        }

        /// <summary>Logs an exception of a script, as the engine does, and goes on.</summary>
        public static void LogException(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" +
            string.Join("\n", e.StackTrace.Split('\n').TakeWhile(line => !line.Contains(" System.Reflection.") && !line.Contains("InvokeStub_"))));

        internal static Object Instantiate(Object original)
        {
            var map = new Dictionary<Object, Object>();
            if (original is GameObject go)
            {
                bool wasBuilding = building;
                building = true;
                GameObject copy;
                try { copy = CloneTree(go, map); }
                finally { building = wasBuilding; }
                foreach (var pair in map.ToList()) CopyFields(pair.Key, pair.Value, map);
                if (!building)
                    foreach (var part in copy.GetComponentsInChildren<Transform>())
                        foreach (var b in part.gameObject.components.OfType<MonoBehaviour>().ToList())
                            if (!b.awoken && part.gameObject.activeInHierarchy) Awaken(b);
                return copy;
            }
            // A component is copied on its own, with no GameObject; Unity's Instantiate of a
            // component clones its whole GameObject and returns the copy's component.
            var clone = (Object)Activator.CreateInstance(original.GetType(), true);
            clone.name = original.name + "(Clone)";
            CopyFields(original, clone, map);
            return clone;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name + (source.transform.parent == null ? "(Clone)" : "")) { tag = source.tag };
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components.Where(c => !(c is Transform)))
                map[component] = copy.AddComponent(component.GetType());
            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        /// <summary>Copies what the engine serializes, running the serialization callbacks on both sides.</summary>
        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            if (source is GameObject) return;
            (source as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            if (source is Transform t)
            {
                var to = (Transform)target;
                to.localPosition = t.localPosition;
                to.rotation = t.rotation;
                to.localScale = t.localScale;
            }
            else CopySerialized(source, target, map);
            (target as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        static void CopySerialized(object source, object target, Dictionary<Object, Object> map)
        {
            for (var type = source.GetType(); type != null && type != typeof(Object); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((field.IsPublic && !field.IsDefined(typeof(NonSerializedAttribute)) || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly && Serializable(field.FieldType))
                        field.SetValue(target, CopyValue(field.GetValue(source), field.FieldType, map));
        }

        static bool Serializable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return true;
            if (type.IsArray) return type.GetArrayRank() == 1 && Serializable(type.GetElementType());
            if (type.IsGenericType) return type.GetGenericTypeDefinition() == typeof(List<>) && Serializable(type.GetGenericArguments()[0]);
            if (type.IsValueType) return type.Namespace == "UnityEngine" || type.IsDefined(typeof(SerializableAttribute), false);
            return type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type) && type.Namespace?.StartsWith("System") != true;
        }

        static object CopyValue(object value, Type type, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                // A null field of a serializable plain class stays null in the copy; Unity fills
                // such a field with a new instance.
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _: return value;
                case Array array:
                    var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), type.GetElementType(), map), i);
                    return copy;
                case IList list:
                    var listCopy = (IList)Activator.CreateInstance(type);
                    foreach (var item in list) listCopy.Add(CopyValue(item, type.GetGenericArguments()[0], map));
                    return listCopy;
            }
            if (type.IsPrimitive || type.IsEnum || type.Namespace == "UnityEngine") return value;
            var instance = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            CopySerialized(value, instance, map);
            return instance;
        }
    }
}
